/*
 * Repeatedly sends charater out and back: after delayTime and a random wait near time, waring
 * pulses, charater tweens to end, stays two seconds with wondering shown, then returns to its
 * saved position and the cycle restarts. While it is out GameController.checkFriend is true, and
 * arriving while GameController.kiss is set, before complete or timeOut, sets GameController.fail.
 */
using Holoville.HOTween;
using UnityEngine;

public class Char : MonoBehaviour
{
    public Vector3 end;
    public GameObject charater;
    public GameObject waring;
    public GameObject wondering;
    public float time;
    private Vector3 savePos;
    public float delayTime;
    // Use this for initialization
    void Start()
    {
        Invoke("Begin", delayTime);
        savePos = charater.transform.localPosition;
    }
    void Begin()
    {
        // Random wait between time - 1 and time + 2 seconds; time 5 gives 4 to 7.
        Invoke("Action", Random.Range(time - 1, time + 2));
    }
    // Update is called once per frame
    void Update()
    {

    }

    void Action()
    {
        waring.SetActive(true);
        // Four yoyo loops of 0.2 s pulse waring for 0.8 s before ShowChar.
        TweenParms tp = new TweenParms().Prop("localScale", new Vector3(0.9f,0.9f,1f)).Ease(EaseType.Linear).Loops(4, LoopType.Yoyo);

        HOTween.To(waring.transform, 0.2f, tp).ApplyCallback(CallbackType.OnComplete, ShowChar);
    }

    void ShowChar()
    {
        
        waring.SetActive(false);
        TweenParms tp = new TweenParms().Prop("localPosition", end).Ease(EaseType.Linear);
        HOTween.To(charater.transform, 0.5f, tp).ApplyCallback(CallbackType.OnComplete, ShowWondering);
        

    }

    void ShowWondering()
    {
        GetComponent<AudioSource>().Play();
        wondering.SetActive(true);
        GameController.checkFriend = true;
        if(GameController.kiss && !GameController.complete && !GameController.timeOut)
        {
            GameController.fail = true;
        }
        Invoke("EndMove", 2);
    }

    void EndMove()
    {
        wondering.SetActive(false);
        TweenParms tp = new TweenParms().Prop("localPosition", savePos).Ease(EaseType.Linear);
        HOTween.To(charater.transform, 0.5f, tp);
        GameController.checkFriend = false;
        Invoke("Action", Random.Range(time - 1, time + 2));
    }
}
