/*
 * Checks that ThinkController, each time it is enabled, picks one of seven images not shown
 * before, shows it and reveals the matching child of objectPick. After three showings it must hand
 * help to obNext and turn itself off. Switching the object off and on is what starts each showing.
 */
using UnityEngine;
using Xunit;

public class ThinkTests : Scene
{
	[Fact]
	public void EachShowingPicksAnImageAndAfterThreeTheNextGetsHelp()
	{
		Random.seed = 3;
		ThinkController think = Ob("think").AddComponent<ThinkController>();
		think.check = true;
		think.objectPick = Ob("pick");
		think.objectPick.AddComponent<UseSubGameobject>();
		think.objectShow = Ob("show");
		SpriteRenderer shown = think.objectShow.AddComponent<SpriteRenderer>();
		UseImageControl images = think.objectShow.AddComponent<UseImageControl>();
		images.images = new Sprite[7];
		for (int i = 0; i < 7; i++)
		{
			images.images[i] = Sp(Tex(1, 1, Color.white));
			Ob("child", think.objectPick).SetActive(false);
		}
		ButtonController next = Ob("next").AddComponent<ButtonController>();
		think.obNext = next.gameObject;
		Host.Frame(0.02f);
		for (int shown_ = 1; shown_ <= 3; shown_++)
		{
			think.gameObject.SetActive(false);
			think.gameObject.SetActive(true);
			Run(1.1f);
			// The shown sprite's index must match the child made active. The count of active
			// children must equal the showings so far, so no image repeats.
			int picked = System.Array.IndexOf(images.images, shown.sprite);
			Assert.True(think.objectPick.transform.GetChild(picked).gameObject.activeSelf);
			Assert.Equal(shown_, ThinkController.cout);
			int active = 0;
			for (int i = 0; i < 7; i++)
				active += think.objectPick.transform.GetChild(i).gameObject.activeSelf ? 1 : 0;
			Assert.Equal(shown_, active);
		}
		Assert.False(next.help);
		think.gameObject.SetActive(false);
		think.gameObject.SetActive(true);
		// On the fourth enabling, one frame is enough for help to pass to obNext.
		Host.Frame(0.02f);
		Assert.True(next.help);
		Assert.False(think.gameObject.activeSelf);
	}
}
