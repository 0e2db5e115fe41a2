using UnityEngine;

/// <summary>
/// Works on the object's children: switches their colliders, shows them one by one or by number.
/// </summary>
public class UseSubGameobject : MonoBehaviour
{
	/// <summary>
	/// How many times ActiveP2P was called.
	/// </summary>
	public int cout;

	public void EnableBoxAll()
	{
		SetBoxAll(true);
	}

	public void DisableBoxAll()
	{
		SetBoxAll(false);
	}

	void SetBoxAll(bool on)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Collider2D box = transform.GetChild(i).GetComponent<Collider2D>();
			if (box != null)
			{
				box.enabled = on;
			}
		}
	}

	/// <summary>
	/// Counts one more placement and shows the first hidden child.
	/// </summary>
	public void ActiveP2P()
	{
		cout++;
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if (!child.activeSelf)
			{
				child.SetActive(true);
				return;
			}
		}
	}

	public void ShowThink(int i)
	{
		transform.GetChild(i).gameObject.SetActive(true);
	}
}
