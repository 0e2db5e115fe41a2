using UnityEngine;

/// <summary>
/// Scratching: paints while the pointer is held, and shows obNext once the picture is filled or
/// cleared.
/// </summary>
public class EraseController : CanEraseable
{
	public GameObject obNext;

	public override void Before_Drawn()
	{
	}

	public override bool Check_bool()
	{
		// Each press starts its stroke where the pointer is.
		if (Input.GetMouseButtonDown(0))
			setCanClear(canClear);
		return Input.GetMouseButton(0);
	}

	public override void Finish_Fill()
	{
		obNext.SetActive(true);
	}

	public override void Finish_Clear()
	{
		obNext.SetActive(true);
	}
}
