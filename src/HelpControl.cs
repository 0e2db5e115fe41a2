/*
 * Animates the object to draw attention: with drap set it tweens linearly to a point offset by x
 * and back, repeating on each completion; otherwise Update pulses its x and y scale between 1 and
 * 1.15.
 */
using UnityEngine;
using Holoville.HOTween;

public class HelpControl : MonoBehaviour {
	int a;
	public bool drap;
	public bool hoz;
	public float x;
	Vector3 save;
	Vector3 end;
    // Use this for initialization
    void Start()
    {
        a = 1;
		save = this.transform.position;
		end = save;
		if (hoz) {
			end.y += x;
		}else{
			end.x += x;
		}
		if (drap) {
			HelpDrap ();
		}
    }
	
	// Update is called once per frame
	void Update () {
		if (!drap) {
			var n = this.transform.localScale;
			if (n.y >= 1.15f) {
				a = -1;
			}
			if (n.y <= 1) {
				a = 1;
			}
			// At a third of a unit per second, one grow or shrink pass of 0.15 takes about 0.45
			// seconds.
			n.y += a * Time.deltaTime / 3f;
			n.x += a * Time.deltaTime / 3f;
			this.transform.localScale = n;
		}
	}
	void HelpDrap(){
		TweenParms parms = new TweenParms().Prop("position",end).Ease(EaseType.Linear).Loops(2, LoopType.Yoyo);
		HOTween.To(this.transform, 0.75f, parms).ApplyCallback(CallbackType.OnComplete,HelpDrap);
	}
}
