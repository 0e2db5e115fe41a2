/*
 * Handles one button of a yes/no dialog. Hovering enlarges it to 1.2 scale. A click quits the
 * application when yes is set, and otherwise deactivates the button's grandparent object.
 */
using UnityEngine;

public class YesNoController : MonoBehaviour {
	public bool yes;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseEnter()
	{
		transform.localScale = new Vector3(1.2f,1.2f,1);
	}
	void OnMouseExit()
	{
		transform.localScale = new Vector3(1,1,1);
	}
	void OnMouseUpAsButton()
	{
		if (yes) {
			Yes();
		} else {
						No ();
				} 
		transform.localScale = new Vector3(1,1,1);
	}
	void Yes()
	{
		Application.Quit();


	}
	void No()
	{
		transform.parent.parent.gameObject.SetActive(false);
	}
}
