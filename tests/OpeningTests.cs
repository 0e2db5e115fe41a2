/*
 * Tests the first-run terms screen and the intro: the terms show on the first run and not again
 * once Ok has been clicked, and the intro plays its sound, then loads Home.
 */
using UnityEngine;
using Xunit;

public class OpeningTests : Scene
{
	static CheckRun FirstLevel()
	{
		CheckRun check = Ob("CheckRun").AddComponent<CheckRun>();
		check.intro = Ob("Terms");
		check.intro.SetActive(false);
		return check;
	}

	[Fact]
	public void TermsShowOnceThenIntroPlaysItsSoundAndLoadsHome()
	{
		CheckRun check = FirstLevel();
		TermsOfUse ok = Ob("Ok", check.intro).AddComponent<TermsOfUse>();
		ok.ok = true;
		TermsOfUse link = Ob("Link", check.intro).AddComponent<TermsOfUse>();
		link.url = "http://127.0.0.1/terms";
		Host.Frame(0.02f);
		Assert.True(check.intro.activeSelf);
		Assert.False(check.gameObject.activeSelf);
		Click(link);
		Assert.Equal(link.url, Host.openedURL);
		Click(ok);
		Host.Frame(0.02f);
		Assert.Equal("Intro", Application.loadedLevelName);

		check = FirstLevel();
		Host.Frame(0.02f);
		Assert.False(check.intro.activeSelf);
		Assert.True(check.gameObject.activeSelf);

		GameObject intro = Ob("intro");
		AudioSource voice = Sound(intro, 3);
		intro.AddComponent<intro>();
		// The 3 s sound starts between 1.4 and 1.6 s, and Home loads between 4.9 and 5.1 s.
		Run(1.4f);
		Assert.False(voice.isPlaying);
		Run(0.2f);
		Assert.True(voice.isPlaying);
		Run(3.3f);
		Assert.Equal("Intro", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Home", Application.loadedLevelName);
	}
}
