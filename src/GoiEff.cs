using UnityEngine;

public class GoiEff : MonoBehaviour {
	bool check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if (check == false) {
			// Sideways force is a random integer from -100 to 99; upward force always 50; ignored
			// until KP clears check after one second.
			this.rigidbody2D.AddForce (new Vector2 (Random.Range (-100, 100), 50));
			check = true;
			Invoke ("KP", 1);
		}
	}
	void KP(){
		check = false;
	}
}
