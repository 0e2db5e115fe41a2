/*
 * Swims back and forth: each leg tweens to the mirrored x and a random y within ±y over 3–8
 * seconds, then Quay turns the fish 180° about y and starts the next leg.
 */
using UnityEngine;
using Holoville.HOTween;

public class Fish : MonoBehaviour {

	public float y;

	private bool check;

	void Start () {
	
	}

	void Update () 
	{
		if (!check) 
		{
			check = true;
			Swim();
		}
	}
	
	private void Swim()
	{
		Vector3 pos = transform.position;
		pos.x = -1 * pos.x;
		pos.y = Random.Range (-1*y, y);

		TweenParms parms = new TweenParms().Prop ("localPosition", pos).Ease (EaseType.Linear);
		HOTween.To (transform, Random.Range(3f,8f), parms).ApplyCallback(CallbackType.OnComplete, Quay);
	}
	private void Quay()
	{
		Vector3 rota = transform.rotation.eulerAngles;
		rota.y += 180;
		transform.rotation = Quaternion.Euler (rota);
		Swim ();
	}

	private void OnDisable()
	{
		// Clearing the flag makes the next enable restart swimming from Update.
		check = false;
	}
}
