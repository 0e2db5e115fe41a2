/*
 * Freezes game time and pauses audio on the first Update after activation, and restores both when
 * the object is disabled.
 */
using UnityEngine;

public class StartDialog : MonoBehaviour {
	public GameObject sub;
	/// <summary>
	/// Static, so one pause is shared by every StartDialog instance; OnDisable clears it.
	/// </summary>
	private static bool check = false; 
	public GameObject yes;
	public GameObject no;
	public bool checkbanner=false;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(check==false)
		{
			check = true;
			Move();
		}
	}
	void OnDisable()
	{
		check = false;
		Time.timeScale = 1;	
		AudioListener.pause = false;
	}
	void Move()
	{
		Time.timeScale = 0;	
		AudioListener.pause = true;
	}
	void EnableBox()
	{

	}
}
