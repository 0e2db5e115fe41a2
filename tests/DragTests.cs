/*
 * Tests the drag-and-drop item and the drag animation, where the mess values Coinage, ShowTrigger,
 * ChangePos and Eat choose what a drop on the tagged target does. Item wires an item to a target
 * tagged Target and steps one frame, and Drop replays one drag. Each test checks positions,
 * collider and renderer switches, helper objects and sounds.
 */
using UnityEngine;
using Xunit;

public class DragTests : Scene
{
	static DrapController Item(string mess, GameObject target)
	{
		Cam();
		DrapController d = Ob("item").AddComponent<DrapController>();
		d.gameObject.AddComponent<SpriteRenderer>();
		d.box1 = d.gameObject.AddComponent<Collider2D>();
		d.box2 = d.gameObject.AddComponent<Collider2D>();
		d.mess = mess;
		d.checkTag = "Target";
		target.tag = "Target";
		target.AddComponent<Collider2D>();
		d.obHelp = Ob("help");
		d.obHelpTarget = Ob("helpTarget");
		d.obNext = Ob("next");
		d.obNext.SetActive(false);
		d.effect = Ob("effect");
		d.source = d.gameObject.AddComponent<AudioSource>();
		Host.Frame(0.02f);
		return d;
	}

	/// <summary>
	/// Press, contact with the target's collider and release are sent in this order, so the release
	/// comes while the target is touched.
	/// </summary>
	static void Drop(DrapController d, GameObject target)
	{
		Send(d, "OnMouseDown");
		Send(d, "OnTriggerEnter2D", target.GetComponent<Collider2D>());
		Send(d, "OnMouseUp");
	}

	[Fact]
	public void DraggingFollowsThePointerAndACoinLandsInItsPlace()
	{
		GameObject bank = Ob("bank");
		bank.transform.position = new Vector3(4, 0, 0);
		bank.AddComponent<UseSubGameobject>();
		Ob("coin1", bank).SetActive(false);
		DrapController d = Item("Coinage", bank);
		// After one frame of dragging, the item sits at the pointer (2, 1, 0) with box1 off; a
		// release away from any target sends it back to the origin and turns box1 on.
		PointAt(2, 1);
		Send(d, "OnMouseDown");
		Host.Frame(0.02f);
		Assert.True(new Vector3(2, 1, 0) == d.transform.position);
		Assert.False(d.box1.enabled);
		Send(d, "OnMouseUp");
		Assert.True(Vector3.zero == d.transform.position);
		Assert.True(d.box1.enabled);

		Drop(d, bank);
		// A coin drop counts one into cout, activates the bank's first child and hides the item;
		// with cout preset to 6, a drop keeps the item active but turns its renderer off.
		Assert.Equal(1, bank.GetComponent<UseSubGameobject>().cout);
		Assert.True(bank.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(d.gameObject.activeSelf);
		bank.GetComponent<UseSubGameobject>().cout = 6;
		d = Item("Coinage", bank);
		Drop(d, bank);
		Assert.True(d.gameObject.activeSelf);
		Assert.False(d.renderer.enabled);
	}

	[Fact]
	public void EveryThirdTriggerShowsTheTargetImage()
	{
		GameObject target = Ob("target");
		target.AddComponent<SpriteRenderer>();
		Sprite[] images = { Sp(Tex(1, 1, Color.white)), Sp(Tex(1, 1, Color.white)) };
		target.AddComponent<UseImageControl>().images = images;
		DrapController d = Item("ShowTrigger", target);
		// coutTrigger is static, so its count is shared by all items: only the third drop puts
		// images[index] on the target, and it resets the count to 0.
		d.index = 1;
		Drop(d, target);
		Drop(d, target);
		Assert.Null(target.GetComponent<SpriteRenderer>().sprite);
		Drop(d, target);
		Assert.Same(images[1], target.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(0, DrapController.coutTrigger);
	}

	[Fact]
	public void ChangePosPlacesTheItemAndHandsHelpOnInTurn()
	{
		GameObject target = Ob("target");
		target.transform.position = new Vector3(1, 2, 0);
		DrapController d = Item("ChangePos", target);
		d.obTT = Ob("tt");
		d.obTT.SetActive(false);
		// The first ChangePos drop snaps the item onto the target and shows next in place of
		// helpTarget; the second hides help and shows obTT.
		Drop(d, target);
		Assert.True(target.transform.position == d.transform.position);
		Assert.False(d.obHelpTarget.activeSelf);
		Assert.True(d.obNext.activeSelf);
		Drop(d, target);
		Assert.False(d.obHelp.activeSelf);
		Assert.True(d.obTT.activeSelf);
	}

	[Fact]
	public void EatShrinksTheItemAndMoveToSaveBringsItBack()
	{
		GameObject target = Ob("target");
		target.transform.position = new Vector3(1, 2, 0);
		DrapController d = Item("Eat", target);
		d.gameObject.AddComponent<Animator>().SetInteger("state", 1);
		// An Eat drop plays the sound and shows next at once, and the item reaches zero scale
		// within 1.1 s; MoveToSave resets the animator state and brings the item back to the
		// origin within another 1.1 s.
		Drop(d, target);
		Assert.True(d.source.isPlaying && d.obNext.activeSelf);
		Run(1.1f);
		Assert.True(Vector3.zero == d.transform.localScale);
		d.obNext.SetActive(false);
		Send(d, "MoveToSave");
		Assert.Equal(0, d.GetComponent<Animator>().GetInteger("state"));
		Run(1.1f);
		Assert.True(Vector3.zero == d.transform.position);
		Assert.True(d.obNext.activeSelf);
		d.mess = "Dont";
		Drop(d, target);
		Assert.True(Vector3.zero == d.transform.position);
	}

	[Fact]
	public void DrapAniPlaysStateOneWhereItTouchesTheTarget()
	{
		Cam();
		GameObject target = Ob("target");
		target.tag = "Target";
		DrapAni a = Ob("ani").AddComponent<DrapAni>();
		a.gameObject.AddComponent<Animator>();
		a.checkTag = "Target";
		a.col1 = a.gameObject.AddComponent<Collider2D>();
		a.col2 = a.gameObject.AddComponent<Collider2D>();
		a.source = a.gameObject.AddComponent<AudioSource>();
		Host.Frame(0.02f);
		PointAt(3, 1);
		Send(a, "OnMouseDown");
		Host.Frame(0.02f);
		Send(a, "OnTriggerEnter2D", target.AddComponent<Collider2D>());
		Send(a, "OnMouseUp");
		// A drop on the target sets animator state 1 and plays the sound, and the item stays where
		// it was dragged.
		Assert.Equal(1, a.GetComponent<Animator>().GetInteger("state"));
		Assert.True(new Vector3(3, 1, 0) == a.transform.position);
		Assert.True(a.source.isPlaying);
	}
}
