/*
 * Slides a panel left or right in 480-unit steps: Update records where a press starts and ends in
 * world space, a horizontal drag of at least 1 unit calls Next or Back, and each tween blocks
 * input through checkMouse until CheckMouse clears it on completion.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UiNext : MonoBehaviour {
    private Vector3 savePos;
    private Vector3 endPos;
    private bool check; // check vị trí nhấn trước đúng
    private bool checkMouse; // check trước đó kiểm tra xem co auto cung 1 luc khong
	void Start () {
	
	}
	
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !checkMouse)
        {
            savePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Only presses at or below y -2.4 can start a swipe.
            if (savePos.y > -2.4) check = false;
            else check = true;
        }
        if (Input.GetMouseButtonUp(0) && check && !checkMouse)
        {
            endPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (endPos.x + 1 <= savePos.x) Next();
            if (endPos.x - 1 >= savePos.x) Back();
        }
    }
    void Next()
    {
        Vector3 t = transform.localPosition;
        t.x -= 480;
        // Stops at the last page: starting from 0, a step from -1440 would reach -1920, past the
        // bound.
        if (t.x < -1800) return;
        checkMouse = true;
        TweenParms p = new TweenParms().Prop("localPosition", t).Ease(EaseType.EaseInOutQuint);
        HOTween.To(transform, 0.5f, p).ApplyCallback(CallbackType.OnComplete, CheckMouse);
    }

    void Back()
    {
        Vector3 t = transform.localPosition;
        t.x += 480;
        if (t.x > 1800) return;
        checkMouse = true;
        TweenParms p = new TweenParms().Prop("localPosition", t).Ease(EaseType.EaseInOutQuint);
        HOTween.To(transform, 0.5f, p).ApplyCallback(CallbackType.OnComplete, CheckMouse);
    }
    void CheckMouse()
    {
        checkMouse = false;
    }

}
