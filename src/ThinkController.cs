/*
 * Each time the object is re-enabled, it scales to full size over one second and then shows a
 * random pick from 0 to 6 through UseImageControl and UseSubGameobject. This repeats until the
 * static cout reaches three; after that it sends IsHelp to obNext and deactivates itself.
 */
using UnityEngine;
using Holoville.HOTween;
public class ThinkController : MonoBehaviour {
	public GameObject objectPick;
	public GameObject objectShow;
	public static int index = -1;
	public static int cout = 0;
	public bool check=false;
	private int[] checks = new int[]{-1,-1,-1};
	private bool status=false;
	public GameObject obNext;
	// Use this for initialization
	void Start () {
	}
	void Run()
	{
		if (cout >=3)
		{
			obNext.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
			gameObject.SetActive(false);
				return;
			}
		TweenParms parms = new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseInOutQuint);
		HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, MakeThink);
	}
	// Update is called once per frame
	void Update () {
		if (status)
		{
			Run();
			status= false;
		}
	}
	void OnDisable()
	{
		// Update does not run while the object is disabled, so Run starts on the first frame after
		// the object is re-enabled.
		status=true;
	}
	void MakeThink()
	{
		if (!gameObject.activeSelf)
			return;
		cout ++;
		int IndexShow = UnityEngine.Random.Range(0, 7);
		
		if (check == true)
		{
			for (; checks[0] == IndexShow || checks[1] == IndexShow; IndexShow = UnityEngine.Random.Range(0, 7)) ;
			checks[cout-1] = IndexShow;
		}
		
		objectShow.GetComponent<UseImageControl>().Show(IndexShow);
		objectPick.GetComponent<UseSubGameobject>().ShowThink(IndexShow);
	}
}
