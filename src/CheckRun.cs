using UnityEngine;

public class CheckRun : MonoBehaviour {
	public GameObject intro;

	// Use this for initialization
	void Start () {

		// A nonzero CheckTermsOfUse skips the intro; zero or unset shows it.
		if(PlayerPrefs.GetInt("CheckTermsOfUse",0)!=0)
		{

			intro.SetActive(false);
		}
		else
		{

			gameObject.SetActive(false);
			intro.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

}
