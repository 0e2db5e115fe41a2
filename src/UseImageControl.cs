using UnityEngine;

/// <summary>
/// Shows picture number i of its own list on the object's SpriteRenderer.
/// </summary>
public class UseImageControl : MonoBehaviour
{
	public Sprite[] images;

	public void Show(int i)
	{
		GetComponent<SpriteRenderer>().sprite = images[i];
	}
}
