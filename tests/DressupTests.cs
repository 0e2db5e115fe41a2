/*
 * Tests the dressup button in its CreatePre, Show, CreateNumPre and ChangeImage states. Button
 * builds a button with a collider, a help object and a hidden next object, under a parent when one
 * is given. Clicks are faked and time is stepped to check the copies made, the sprites shown and
 * when helpers appear.
 */
using UnityEngine;
using Xunit;

public class DressupTests : Scene
{
	static ButtonDressup Button(ButtonDressup.State state, GameObject parent = null)
	{
		ButtonDressup b = Ob("button", parent).AddComponent<ButtonDressup>();
		b.gameObject.AddComponent<Collider2D>();
		b.curentState = state;
		b.obHelp = Ob("help");
		b.obNext = Ob("next");
		b.obNext.SetActive(false);
		return b;
	}

	[Fact]
	public void CreatePreMakesTheItemWhileTheRowWaitsAndShowPlaysTheNextSound()
	{
		GameObject row = Ob("row");
		row.AddComponent<UseSubGameobject>();
		Collider2D sibling = Ob("sibling", row).AddComponent<Collider2D>();
		ButtonDressup b = Button(ButtonDressup.State.CreatePre, row);
		b.transform.position = new Vector3(2, 1, 0);
		b.level = 1;
		b.preItem = Ob("pre");
		b.preItem.AddComponent<SpriteRenderer>();
		Sprite[] looks = { Sp(Tex(1, 1, Color.white)), Sp(Tex(1, 1, Color.white)) };
		b.preItem.AddComponent<UseImageControl>().images = looks;
		// With level 1 the clone of preItem shows looks[1] at the button's x; the sibling's
		// collider and help are off, and the collider is back on by 2.1 s.
		Click(b);
		GameObject copy = GameObject.Find("pre(Clone)");
		Assert.Same(looks[1], copy.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(2, copy.transform.position.x);
		Assert.False(sibling.enabled || b.obHelp.activeSelf);
		Run(2.1f);
		Assert.True(sibling.enabled);

		b = Button(ButtonDressup.State.Show);
		b.obNext.SetActive(true);
		AudioSource voice = Sound(b.obNext);
		b.obNext.AddComponent<PlaySoundController>();
		Click(b);
		Assert.True(voice.isPlaying);
	}

	[Fact]
	public void CreateNumPreMakesThreeCopiesThenHandsOnAndChangeImageAlternates()
	{
		ButtonDressup b = Button(ButtonDressup.State.CreateNumPre);
		b.preItem = Ob("pre");
		b.preItem.transform.position = new Vector3(1, 1, 0);
		for (int i = 0; i < 3; i++)
		{
			Click(b);
			Send(b, "IsHelp");
		}
		// Three clicks leave three copies under the button, laid out from preItem at (1, 1): the
		// second at x 0.8, the third at y 1.1. Help and the collider are then off, and next shows
		// between 2.9 and 3.1 s later.
		Assert.Equal(3, b.transform.childCount);
		Assert.Equal(0.8f, b.transform.GetChild(1).position.x, 3);
		Assert.Equal(1.1f, b.transform.GetChild(2).position.y, 3);
		Assert.False(b.obHelp.activeSelf || b.GetComponent<Collider2D>().enabled);
		Run(2.9f);
		Assert.False(b.obNext.activeSelf);
		Run(0.2f);
		Assert.True(b.obNext.activeSelf);

		b = Button(ButtonDressup.State.ChangeImage);
		b.gameObject.AddComponent<SpriteRenderer>();
		b.x2 = new[] { Sp(Tex(1, 1, Color.white)), Sp(Tex(1, 1, Color.white)) };
		b.preItem = Ob("pre");
		ButtonController preHelp = b.preItem.AddComponent<ButtonController>();
		// ChangeImage alternates between x2[0] and x2[1], and the second click turns on help in
		// preItem's ButtonController.
		Click(b);
		Assert.Same(b.x2[0], b.GetComponent<SpriteRenderer>().sprite);
		Assert.True(b.obNext.activeSelf);
		Click(b);
		Assert.Same(b.x2[1], b.GetComponent<SpriteRenderer>().sprite);
		Assert.True(preHelp.help);
	}
}
