using UnityEngine;

public class intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Audio starts after 1.5 seconds; Home loads 5 seconds after Start.
		AudioSource myAudio = (AudioSource)GetComponent (typeof(AudioSource));
		myAudio.PlayDelayed (1.5f);
		Invoke ("NextScene", 5);
	}

	void NextScene(){


		Application.LoadLevel("Home");
	}
	
	// Update is called once per frame
	void Update () {

	}

}
