using UnityEngine;

/// <summary>
/// Shows a given sprite, such as a capture, on the object's SpriteRenderer.
/// </summary>
public class ImageControl : MonoBehaviour
{
	public void Show(Sprite sp)
	{
		GetComponent<SpriteRenderer>().sprite = sp;
	}
}
