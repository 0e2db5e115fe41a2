/*
 * Plays an entrance move delayedTime seconds after each enable. A dialog mirrors one local axis
 * and yoyos back, and anything else slides to local y 0 in 0.2 seconds and then records that spot.
 * OnDisable restores the start position and re-arms the move.
 */
using UnityEngine;
using Holoville.HOTween;

public class EffectBegin : MonoBehaviour {

	private bool check;
	public bool hoz;
	public float delayTime;
	private Vector3 savePos;
	public bool dialog;

	void Start () 
	{
		savePos = transform.localPosition;
	}

	void Update () 
	{
		if (!check) 
		{
			// The move is scheduled once per enable; OnDisable clears the flag.
			check = true;
			Invoke("Move",delayTime);
		}
	}

	private void OnDisable()
	{
		transform.localPosition = savePos;
		check = false;
	}

	private void Move()
	{
		Vector3 pos = transform.localPosition;
		if (dialog) 
		{
			if (hoz)
				pos.x *= -1; else
				pos.y *= -1;
			TweenParms parms = new TweenParms().Prop ("localPosition", pos).Ease (EaseType.EaseInOutQuint).Loops (2, LoopType.Yoyo);
			HOTween.To (transform, 1f, parms);

		} 
		else 
		{
			pos.y = 0;
			TweenParms parms = new TweenParms().Prop ("localPosition", pos).Ease (EaseType.Linear);
			HOTween.To (transform, .2f, parms).ApplyCallback(CallbackType.OnComplete, EndMove);
		}
	}
	private void EndMove()
	{
		// Components with SavePosition, such as the drag scripts, take the landed spot as their
		// home.
		gameObject.SendMessage ("SavePosition", SendMessageOptions.DontRequireReceiver);
	}
}
