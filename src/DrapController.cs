/*
 * Drags a game piece and settles the drop through named handlers: a trigger with checkTag stores
 * the touched object in obTrigger, then SendMessage(mess) runs whichever handler mess names
 * (ShowTrigger, Eat, Coinage, ChangePos, Dont and so on), and that handler reads obTrigger. A
 * release with no settled drop tweens nothing and simply snaps the piece home. Hint objects
 * (obHelp, obHelpTarget, obTT, obNext) are switched by demClick and by NextHelp, which passes the
 * hint on to the next piece. coutTrigger is static and shared across all instances.
 */
using UnityEngine;
using Holoville.HOTween;

public class DrapController : MonoBehaviour {

	public GameObject obHelp;
	public string mess;
	public string checkTag;
	public GameObject obHelpTarget;
	public GameObject effect;
	public GameObject obNext;
	public bool noScale;
	public GameObject obTT;
	public AudioSource source;
	public int index;

	public Collider2D box1;
	public Collider2D box2;
	/// <summary>
	/// Shared by every DrapController; ShowTrigger counts hits here and resets it on the third.
	/// </summary>
	public static int coutTrigger;
	/// <summary>
	/// Set by Coinage and ChangePos; once true, OnMouseUp returns at once, so a placed piece is
	/// never sent home.
	/// </summary>
	private bool checkTrigger;
	private GameObject obTrigger;
	private bool checkDrap;
	private Vector3 savePos;
	/// <summary>
	/// Incremented only at the end of ChangePos, so it counts placements; the value 1 selects the
	/// second-placement hint branches.
	/// </summary>
	private int demClick;
	public bool drapChar;
	private int coutGold;

	void Start () 
	{
		savePos = transform.position;
	}

	void Update () 
	{
		if(checkDrap)
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pos.z = transform.position.z;
			transform.position = pos;
		}
	}

	private void OnMouseEnter()
	{
		if(!noScale)
		{
			// Hover enlarges x and y to 1.2 while z stays 1; noScale turns this off.
			transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
		}
	}

	private void OnMouseExit()
	{		
		if(!noScale)
		{
			transform.localScale = new Vector3 (1f, 1f, 1f);
		}
	}

	private void OnMouseDown()
	{
		checkDrap = true;
		box1.enabled = false;
		box2.enabled = true;
		// After one placement the general hint obHelp is shown and the target hint hidden;
		// otherwise the target hint is shown.
		if (demClick == 1) 
		{
			if(obHelp != null)
				obHelp.SetActive(true);
			if(obHelpTarget != null)
				obHelpTarget.SetActive(false);
		}
	else
		{
			if(obHelp != null)
				obHelp.SetActive(false);
			if(obHelpTarget != null)
				obHelpTarget.SetActive(true);
		}
	}
	
	private void OnMouseUp() 
	{
		if (checkTrigger)
			return;
		// With drapChar the piece stays where it was dropped, and box2 stays enabled because the
		// swap below is skipped.
		if (drapChar) 
		{
			checkDrap = false;
			return;
		}
		checkDrap = false;
		transform.position = savePos;
                if (demClick == 1) 
                {
			if(obHelpTarget != null)
				obHelpTarget.SetActive(true);
		} 
                else 
                {
			if(obHelpTarget != null)
				obHelpTarget.SetActive(false);
		}
		box2.enabled = false;
		box1.enabled = true;		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == checkTag)
		{
			obTrigger = other.gameObject;
			// mess names a method called on every component of this object; with
			// DontRequireReceiver a name nobody implements does nothing. obTrigger is assigned
			// first because the handlers read it.
			gameObject.SendMessage(mess, SendMessageOptions.DontRequireReceiver);
		}
	}	

	private void ShowTrigger()
	{
		obHelpTarget.SetActive(false);
		Instantiate(effect, obTrigger.transform.position, Quaternion.identity);
		++coutTrigger;
		source.Play ();
		// Example: the first and second hits only spawn the effect and play the sound; the third
		// resets the counter to 0, returns this piece home and calls Show(index) on the touched
		// object.
		if (coutTrigger == 3) 
		{
			coutTrigger = 0;
			checkDrap = false;
			transform.position = savePos;
			// The touched object must carry a UseImageControl.
			obTrigger.GetComponent<UseImageControl>().Show(index);
			box1.enabled = true;
			box2.enabled = false;
		}
	}
	
	private void Des()
	{
		Destroy(gameObject);
	}

	public void IsHelp()
	{
		if (demClick == 1) 
		{
			obHelpTarget.SetActive(true);
		}
		else
		{
			obHelp.SetActive(true);
		}
		// Re-enables this object's Collider2D so it can be pressed again.
		collider2D.enabled = true;
	}

	public void NextHelp()
	{
		if (obNext != null) 
		{
			// An already active obNext is asked to show its hint; an inactive one is just
			// activated.
			if(obNext.activeSelf)
			{
				obNext.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
			}else
			{				
				obNext.SetActive(true);				
			}
		}
		if (effect != null) 
		{			
			Instantiate(effect, transform.position, Quaternion.identity);			
		}
	}

	public void SavePosition()
	{
		savePos = transform.position;
	}

	private void MoveToSave()
	{
		GetComponent<Animator>().SetInteger ("state", 0);
		TweenParms parms = new TweenParms ().Prop ("position", savePos).Ease (EaseType.Linear);
		// Tweens back home linearly over 1 second and calls NextHelp when it finishes; MoveToSave2
		// is the same without the callback.
		HOTween.To (transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, NextHelp);
	}

	private void MoveToSave2()
	{
		GetComponent<Animator>().SetInteger ("state", 0);
		TweenParms parms = new TweenParms ().Prop ("position", savePos).Ease (EaseType.Linear);
		HOTween.To (transform, 1f, parms);
	}

	private void MoveToSaveTT()
	{
		obTT.SendMessage("MoveToSave2", SendMessageOptions.DontRequireReceiver);
	}

	private void PlaySource()
	{
		if(PlayerPrefs.GetInt("Sound") == 0 && source != null)
		{
			source.Play();
		}
	}

	private void Eat()
	{
		checkDrap = false;
		// Needs obTrigger, which is set only by a prior checkTag trigger.
		transform.position = obTrigger.transform.position;
		// Shrinks the piece to zero scale over 1 second after moving it onto the target.
		TweenParms parms = new TweenParms ().Prop ("localScale", Vector3.zero).Ease (EaseType.Linear);
		HOTween.To (transform, 1f, parms);
		source.Play ();
		NextHelp ();
	}

	private void Coinage()
	{
		checkDrap = false;
		transform.position = obTrigger.transform.position;
		transform.localScale = obTrigger.transform.localScale;
		checkTrigger = true;
		box1.enabled = false;
		box2.enabled = false;
		if (effect != null) 
		{
			Instantiate(effect, transform.position, Quaternion.identity);
		}
		obTrigger.GetComponent<UseSubGameobject>().ActiveP2P();
		// cout is read after ActiveP2P; at 7 or more only the renderer is hidden and the object
		// stays active, below that the whole object is deactivated.
		if (obTrigger.GetComponent<UseSubGameobject> ().cout >= 7)
		{
			gameObject.renderer.enabled = false;
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	private void ChangePos()
	{
		checkDrap = false;
		transform.position = obTrigger.transform.position;
		transform.localScale = obTrigger.transform.localScale;
		if (obTrigger.renderer != null) 
		{
			// Copies the sorting order and layer so the placed piece draws at the same depth as
			// its target.
			renderer.sortingOrder = obTrigger.renderer.sortingOrder;
			renderer.sortingLayerID = obTrigger.renderer.sortingLayerID;
		}
		checkTrigger = true;
		box1.enabled = false;
		box2.enabled = false;
		// Trace: the first call sees demClick 0, hides obHelpTarget and runs NextHelp; the second
		// sees 1, hides obHelp and brings up obTT plus the effect; later calls take the first path
		// again.
		if (demClick == 1) 
		{
			obHelp.SetActive(false);
		}
		else
		{
			obHelpTarget.SetActive(false);
		}
		if (demClick == 1) 
		{
			if(obTT.activeSelf)
			{
				obTT.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
			}else
			{				
				obTT.SetActive(true);
			}
			if (effect != null) 
			{			
				Instantiate(effect, transform.position, Quaternion.identity);		
			}
		}
		else
		{
			NextHelp();
		}
		demClick ++;
	}

	private void Dont()
	{
		// Rejects the drop by returning the piece home at once and stopping the drag.
		transform.position = savePos;
		checkDrap = false;
	}

	private void SaveCoin()
	{
		// Makes the current position the new home and re-enables the collider.
		SavePosition ();
		collider2D.enabled = true;
	}
}
