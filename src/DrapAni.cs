/*
 * Lets the player drag this object with the pointer and sends it back to its saved position on
 * release, unless a trigger with the matching tag ended the drag first. During a drag col2
 * replaces col1 as the active collider, and the press and release handlers swap them back.
 */
using UnityEngine;

public class DrapAni : MonoBehaviour {

	public string checkTag;
	public GameObject effect;
	public GameObject obNext;
	public AudioSource source;

	public Collider2D col1;
	public Collider2D col2;

	private bool checkDrap;
	private Vector3 savePos;
	private float checkTime;
	private Animator ani;

	void Start () 
	{
		// The home position is the spot the object starts at; SavePosition can later replace it.
		savePos = transform.position;
		ani = GetComponent<Animator>();
	}

	void Update () 
	{
		if (checkDrap)
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// ScreenToWorldPoint returns the camera's depth, so the object's own z is kept to stay
			// on its plane.
			pos.z = transform.position.z;
			transform.position = pos;
		}
	}

	private void OnMouseEnter()
	{
	}

	private void OnMouseExit()
	{		
		transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	private void OnMouseDown()
	{
		checkDrap = true;
		col1.enabled = false;
		col2.enabled = true;
	}

	private void OnMouseUp() 
	{
		col2.enabled = false;
		col1.enabled = true;
		// checkDrap is already false when OnTriggerEnter2D matched checkTag, so a successful drop
		// stays put instead of snapping home.
		if (checkDrap) 
		{
			checkDrap = false;
			transform.position = savePos;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == checkTag) 
		{
			ani.SetInteger("state", 1);
			checkDrap = false;
			// A "Sound" value of 0 means sound is on; PlayerPrefs.GetInt returns 0 for a missing
			// key, so sound plays by default.
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				source.Play();
			}
		}
	}

	private void SetDefault()
	{
		ani.SetInteger ("state", 0);
		// This resumes pointer-following even though no mouse press started it.
		checkDrap = true;
	}

	private void Des()
	{
		Destroy(gameObject);
	}

	public void SavePosition()
	{
		savePos = transform.position;
	}

	private void PlaySource()
	{
		if(PlayerPrefs.GetInt("Sound") == 0 && source != null)
		{
			source.Play();
		}
	}
}
