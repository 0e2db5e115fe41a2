/*
 * Drives ButtonController through its panel states by sending clicks, then checks which objects
 * end up active, where they move and which help flags they leave. Each test builds fresh buttons
 * with the Button helper, and timed effects are advanced with Run or Host.Frame before the
 * asserts.
 */
using UnityEngine;
using Xunit;

public class PanelTests : Scene
{
	/// <summary>
	/// Builds a button with its state and its close, open and next targets. The Collider2D is added
	/// so the Back test can see it switched off while the panel slides.
	/// </summary>
	static ButtonController Button(ButtonController.State state, GameObject close, GameObject open, GameObject next)
	{
		ButtonController b = Ob("button").AddComponent<ButtonController>();
		b.gameObject.AddComponent<Collider2D>();
		b.curentState = state;
		b.obClose = close;
		b.obOpen = open;
		b.nextButton = next;
		return b;
	}

	[Fact]
	public void PanelButtonsSwapPanelsAndHandOnTheHelp()
	{
		GameObject close = Ob("close"), open = Ob("open"), next = Ob("next");
		open.SetActive(false);
		next.SetActive(false);
		ButtonController b = Button(ButtonController.State.NextState, close, open, next);
		Click(b);
		Assert.False(close.activeSelf || b.gameObject.activeSelf);
		Assert.True(open.activeSelf && next.activeSelf);

		ButtonController help = Button(ButtonController.State.Home, null, null, null);
		b = Button(ButtonController.State.Close, open, close, null);
		b.nextHelp = help.gameObject;
		Click(b);
		Assert.True(close.activeSelf && help.help);
		Assert.False(open.activeSelf);

		help.help = false;
		b = Button(ButtonController.State.ShowOb, close, open, help.gameObject);
		Click(b);
		Assert.True(open.activeSelf && help.help);
		Assert.False(close.activeSelf || b.gameObject.activeSelf);
		// least starts above and most below any expected scale, so the first frame replaces both.
		// 100 frames of 0.02 s cover two seconds, and across them the pulse must swing from about
		// 1 up to about 1.15.
		float least = 2, most = 0;
		for (int i = 0; i < 100; i++)
		{
			Host.Frame(0.02f);
			least = Mathf.Min(least, help.transform.localScale.y);
			most = Mathf.Max(most, help.transform.localScale.y);
		}
		Assert.InRange(least, 0.99f, 1.01f);
		Assert.InRange(most, 1.14f, 1.16f);
	}

	[Fact]
	public void BackSlidesByFiveWithinTwelveAndContinueCloses()
	{
		GameObject close = Ob("close"), open = Ob("open");
		open.transform.position = new Vector3(3, 0, 0);
		ButtonController b = Button(ButtonController.State.Back, close, open, null);
		// The slide runs for 45 frames (0.9 / 0.02). In that time the panel moves from x 3 to x 8,
		// and the collider, off while it moves, comes back on.
		Click(b);
		Assert.False(b.GetComponent<Collider2D>().enabled);
		Run(0.9f);
		Assert.Equal(8, open.transform.position.x, 3);
		Assert.True(b.GetComponent<Collider2D>().enabled && b.gameObject.activeSelf);
		// A second slide of five would reach x 13, but the test expects the panel to stop at 12
		// and the button to hide.
		Click(b);
		Run(0.9f);
		Assert.Equal(12, open.transform.position.x, 3);
		Assert.False(b.gameObject.activeSelf);

		b = Button(ButtonController.State.Continue, close, open, null);
		b.level = 2;
		Click(b);
		Assert.False(close.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("IndexChar"));
	}

	[Fact]
	public void EndGameBringsTheCakeThenShowsNext()
	{
		GameObject banh = Ob("banh"), next = Ob("next");
		banh.tag = "Banh";
		GameObject cam = Ob("cam");
		cam.tag = "Cam";
		cam.SetActive(false);
		next.SetActive(false);
		ButtonController b = Button(ButtonController.State.EndGame, Ob("close"), Ob("open"), next);
		b.gameObject.AddComponent<SpriteRenderer>();
		b.source = Sound(b.gameObject);
		Click(b);
		Assert.True(b.source.isPlaying);
		Assert.False(b.renderer.enabled);
		// After 95 frames (1.9 s) next must still be hidden. After 10 more (2.1 s in all), next
		// and the Cam object must be shown and Banh must stand at y -0.94.
		Run(1.9f);
		Assert.False(next.activeSelf);
		Run(0.2f);
		Assert.True(next.activeSelf && cam.activeSelf);
		Assert.Equal(-0.94f, banh.transform.position.y, 3);
	}
}
