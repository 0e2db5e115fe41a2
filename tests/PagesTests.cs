/*
 * Tests page swiping, the promo picture fed from an XML list of apps, and the loading screen.
 * Swipe presses at one x, steps a frame, releases at another and waits 0.6 s for the move.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PagesTests : Scene
{
	static void Swipe(float fromX, float toX, float y)
	{
		PointAt(fromX, y);
		Host.Press(0);
		Host.Frame(0.02f);
		PointAt(toX, y);
		Host.Release(0);
		Run(0.6f);
	}

	[Fact]
	public void SwipesFromTheBottomBandTurnAtMostThreePagesEachWay()
	{
		Cam();
		UiNext pages = Ob("pages").AddComponent<UiNext>();
		// A swipe at y 0 turns nothing; from y -3 each left swipe moves the pages by -480,
		// stopping at -1440, and seven right swipes end at 1440.
		Swipe(2, 0, 0);
		Assert.Equal(0, pages.transform.position.x);
		for (int i = 1; i <= 4; i++)
		{
			Swipe(2, 0, -3);
			Assert.Equal(-480 * System.Math.Min(i, 3), pages.transform.position.x, 2);
		}
		for (int i = 1; i <= 7; i++)
			Swipe(0, 2, -3);
		Assert.Equal(1440, pages.transform.position.x, 2);
	}

	static GameObject Promo(string url, bool first)
	{
		GameObject app = Ob("LoadAdsApp");
		app.AddComponent<TestConnect>().url = url;
		app.AddComponent<LoadXmlImage>().url = url;
		Run(0.1f);
		Application.LoadLevel("Home");
		Host.Frame(0.02f);
		// The promo is kept inactive while XmlImage's fields are set and switched on last, so what
		// it does on activation sees isFirst and myXmlImage.
		GameObject promo = Ob("promo");
		promo.SetActive(false);
		XmlImage image = promo.AddComponent<XmlImage>();
		image.isFirst = first;
		image.myXmlImage = promo.AddComponent<SpriteRenderer>();
		promo.SetActive(true);
		return promo;
	}

	[Fact]
	public void PromoShowsTheAppPictureWhenConnectedAndOpensItsStorePage()
	{
		string dir = System.AppContext.BaseDirectory;
		// Climbs parent directories from the test binary until one holds a stubs folder, where the
		// sample apps.xml lives.
		while (!Directory.Exists(Path.Combine(dir, "stubs")))
			dir = Path.GetDirectoryName(dir);
		GameObject promo = Promo("file://" + Path.Combine(dir, "stubs/promo/apps.xml"), true);
		Assert.True(promo.activeSelf);
		Assert.Equal(new Color(1, 0, 0, 1), promo.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(1, 1));
		Send(promo.transform, "gotoLink");
		Host.Frame(0.02f);
		Assert.Equal("market://details?id=com.example.firstgame", Host.openedURL);
		Assert.True(promo == null);
	}

	[Fact]
	public void PromoHidesWhenTheServerDoesNotAnswer()
	{
		Assert.False(Promo("http://127.0.0.1:9/apps.xml", false).activeSelf);
	}

	[Fact]
	public void LoadingLetsTheSavedSceneInAfterThreeSecondsAndConfigCharLasts()
	{
		PlayerPrefs.SetInt("Scene", 4);
		Ob("demo").AddComponent<Demo>();
		GameObject config = Ob("config");
		config.AddComponent<ConfigChar>();
		Run(2.9f);
		Assert.Equal("", Application.loadedLevelName);
		Run(0.2f);
		// The saved Scene 4 loads Man4 between 2.9 and 3.1 s; demo is gone after the load while
		// config survives it.
		Assert.Equal("Man4", Application.loadedLevelName);
		Assert.True(GameObject.Find("demo") == null);
		Assert.False(config == null);
	}
}
