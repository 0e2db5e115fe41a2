/*
 * Replaces this object's sprite with a new centred sprite built from the whole texture of render's
 * sprite.
 */
using UnityEngine;

public class Draw : MonoBehaviour {

	public SpriteRenderer render;

	void Start () 
	{
		GetComponent<SpriteRenderer> ().sprite = Sprite.Create(render.sprite.texture, new Rect(0,0,render.sprite.texture.width, render.sprite.texture.height), new Vector2(0.5f, 0.5f));
	}

	void Update () 
	{
	
	}
}
