/*
 * Tests the menu buttons, which save progress in PlayerPrefs and load levels by name.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	static ButtonController Button(ButtonController.State state, int level, bool sound = true)
	{
		ButtonController b = Ob("button").AddComponent<ButtonController>();
		b.curentState = state;
		b.level = level;
		b.source = sound ? Sound(b.gameObject) : null;
		return b;
	}

	[Fact]
	public void MenuButtonsLoadTheirLevelsAfterTheClickSound()
	{
		// With a click sound the load waits between 0.4 and 0.6 s; StartGame stores the button's
		// level as IndexChar.
		Click(Button(ButtonController.State.StartGame, 3));
		Run(0.4f);
		Assert.Equal("", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("ChoseLevel", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("IndexChar"));

		Click(Button(ButtonController.State.Next, 3));
		Run(0.6f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal(4, PlayerPrefs.GetInt("Scene"));
		// With numAdsShow at 4 and no sound, Next from level 4 loads Man5 within one frame instead
		// of Loading.
		MyAdsManager.numAdsShow = 4;
		Click(Button(ButtonController.State.Next, 4, false));
		Host.Frame(0.02f);
		Assert.Equal("Man5", Application.loadedLevelName);

		Click(Button(ButtonController.State.Home, 0));
		Host.Frame(0.02f);
		Assert.Equal("Home", Application.loadedLevelName);
		Click(Button(ButtonController.State.RePlay, 2));
		Host.Frame(0.02f);
		Assert.Equal("Man2", Application.loadedLevelName);
		Click(Button(ButtonController.State.MoreGame, 0));
		Assert.Equal(MyAdsManager.moreGameUrl, Host.openedURL);
	}

	[Fact]
	public void NextNeverLowersTheLevelReached()
	{
		// Level keeps the higher of the saved 9 and the next level 4, while Scene is set to 4.
		PlayerPrefs.SetInt("Level", 9);
		Click(Button(ButtonController.State.Next, 3, false));
		Assert.Equal(9, PlayerPrefs.GetInt("Level"));
		Assert.Equal(4, PlayerPrefs.GetInt("Scene"));
	}
}
