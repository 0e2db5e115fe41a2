/*
 * Holds static round flags that Start resets and drives kiss from the left button each frame.
 * complete forces kiss on, timeOut and fail force it off, and the final kiss value swaps the boy
 * and girl for the kiss effect.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public static bool kiss;

	public GameObject boy;
	public GameObject girl;
	public GameObject effectKiss;

	public static bool complete;
	public static bool fail;
	public static bool timeOut;
	public static bool checkFriend;

	void Start () {
		kiss = false;
		complete = false;
		fail = false;
		timeOut = false;
		checkFriend = false;
	}

	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			kiss = true;
			EmotionController.check = true;
			// A press while checkFriend is set, before a timeout and before completion, fails the
			// round.
			if(checkFriend && !timeOut && !complete)
			{
				fail = true;
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			kiss = false;
		}
		if(complete)
		{
			kiss = true;
		}
		if(timeOut)
		{
			kiss = false;
		}
		if(fail)
		{
			kiss = false;
		}
		if(kiss)
		{
			boy.SetActive(false);
			girl.SetActive(false);
			effectKiss.SetActive(true);
		}
		else
		{
			boy.SetActive(true);
			girl.SetActive(true);
			effectKiss.SetActive(false);
		}
	}
}
