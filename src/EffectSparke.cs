/*
 * Bobs the object forever: it tweens 0.07 units down and back over time seconds per leg, and
 * restarts when both legs finish.
 */
using UnityEngine;
using Holoville.HOTween;

public class EffectSparke : MonoBehaviour {

	private Vector3 pos;
	public float time;

	void Start () 
	{
		pos = transform.localPosition;
		pos.y -= .07f;

		Move ();
	}

	void Update () {
	
	}

	private void Move()
	{
		TweenParms parms = new TweenParms().Prop ("localPosition", pos).Ease (EaseType.Linear).Loops (2, LoopType.Yoyo);
		HOTween.To (transform, time, parms).ApplyCallback(CallbackType.OnComplete, Move);
	}
}
