/*
 * Sets the face sprite each frame: shy after a press once kiss is off, and unhappy on timeout or
 * fail, which overrides shy.
 */
using UnityEngine;

public class EmotionController : MonoBehaviour {

	public Sprite happy;
	public Sprite shy;
	public Sprite unhappy;

	private SpriteRenderer render;

	public static bool check;

	void Start () 
	{
		render = GetComponent<SpriteRenderer>();
		check = false;
	}

	void Update () 
	{
		if (!GameController.kiss && check) 
		{
			render.sprite = shy;
		}
		if (GameController.timeOut || GameController.fail)
		{
			render.sprite = unhappy;
		}
	}
}
