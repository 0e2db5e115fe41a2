/*
 * Starts a shake tween on every object in list, each using a 1080-degree z rotation relative to
 * its current rotation, then swaps obOff for next.
 */
using UnityEngine;

public class HShake : MonoBehaviour {
	public GameObject[] list;
	public GameObject next;
	public GameObject obOff;
	// Use this for initialization
	void Start () {
		var parms = new Holoville.HOTween.TweenParms();
		parms.Prop("rotation", new Vector3(0f, 0f, 1080f), true);
		for (int i = 0; i < list.Length; i++) {
			Holoville.HOTween.HOTween.Shake (list[i].transform, 5f, parms, 50f, 5f);
		}
        // Five seconds matches the shake duration passed above.
        Invoke("Next", 5);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void Next()
    {
        obOff.SetActive(false);
        next.SetActive(true);
    }
}
