/*
 * Sets the main camera's aspect to scalesize, 5/3 by default, and when checkcam is set pans the
 * camera to x = 24 over three seconds and back to the origin over two, z staying at -20. Escape
 * toggles the action object on and off.
 */
using Holoville.HOTween;
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public float scalesize = 5.0f / 3.0f;
    public GameObject action;
    private bool checkPlay;
    public bool showbanner;
    public bool checkcam;
	// Use this for initialization
	void Start ()
    {
        Camera.main.aspect = scalesize;
        if (checkcam)
        {
            // MoveDown starts only from this tween's completion callback.
            TweenParms tp = new TweenParms().Prop("position", new Vector3(24, 0, -20)).Ease(EaseType.Linear);
            HOTween.To(transform, 3f, tp).ApplyCallback(CallbackType.OnComplete, MoveDown);
        }
    }

    void MoveDown()
    {
        TweenParms tp = new TweenParms().Prop("position", new Vector3(0, 0, -20)).Ease(EaseType.Linear);
        HOTween.To(transform, 2f, tp);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (action != null)
            {
                if (action.activeSelf)
                {
                    action.SetActive(false);
                }
                else
                {
                    action.SetActive(true);
                }
            }
        }
	}
}
