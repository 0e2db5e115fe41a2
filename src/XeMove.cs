/*
 * Moves the object through points one 1.3-second tween at a time. Each tween's completion advances
 * index and calls Move again. Indices listed in cua first turn the object's yaw by 180 degrees.
 */
using UnityEngine;
using Holoville.HOTween;
public class XeMove : MonoBehaviour {
	public GameObject[] points;
	public int index;
	public int finish;
	public int[] cua;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void Move()
	{

		// With index 0 and finish 2, the object visits points 0, 1 and 2, and then Loading loads.
		if (index > finish)
		{
			Application.LoadLevel("Loading");	
			return;
		}
		for (int i = 0; i < cua.Length; i++ )
		{
			if (index == cua[i])
			{
				transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y + 180, 0));
			}
		}
		TweenParms parms;
		if (index == finish)
		{
			parms = new TweenParms().Prop("position", points[index].transform.position).Ease(EaseType.EaseOutSine);
		}
		else
		{
			parms = new TweenParms().Prop("position", points[index].transform.position).Ease(EaseType.Linear);
		}
		HOTween.To(transform, 1.3f, parms).ApplyCallback(CallbackType.OnComplete, MoveTemp);
	}
	void MoveTemp()
	{
		index ++;
		Move();
	}
}
