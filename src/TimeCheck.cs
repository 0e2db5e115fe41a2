/*
 * Runs a timer of time seconds: each frame kim turns and xanh fills, and a full fill sets
 * GameController.timeOut.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCheck : MonoBehaviour {
    public Transform kim;
    public Image xanh;
    public float time;
    private Vector3 angles;

    void Start ()
    {
        angles = kim.eulerAngles;
    }

	void Update ()
	{
	    if (GameController.complete || GameController.timeOut || GameController.fail) return;
        
        // With time 10, angles.z drops 36 degrees a second, one full turn in total.
        kim.rotation = Quaternion.Euler(0, 0, angles.z -= Time.deltaTime*360/time);
        
        xanh.fillAmount += Time.deltaTime/time;
        if (xanh.fillAmount == 1) GameController.timeOut = true;
	}
}
