/*
 * Tests the kissing game, where holding the pointer kisses while a bar fills and a clock runs
 * down. GameController keeps kiss, complete, timeOut, checkFriend and fail as static flags, which
 * the tests read after each step. Play builds every piece and steps one frame, leaving them in the
 * fields for the asserts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KissTests : Scene
{
	GameController game;
	Friendly friendly;
	TimeCheck clock;
	EmotionController face;

	// The kiss game: the bar fills in a second of kissing, the clock runs out in clockTime.
	void Play(float clockTime)
	{
		game = Ob("game").AddComponent<GameController>();
		game.boy = Ob("boy");
		game.girl = Ob("girl");
		game.effectKiss = Ob("kiss");
		friendly = Ob("bar").AddComponent<Friendly>();
		friendly.render = friendly.gameObject.AddComponent<Image>();
		friendly.render.fillAmount = 0;
		friendly.time = 1;
		clock = Ob("clock").AddComponent<TimeCheck>();
		clock.kim = Ob("needle").transform;
		clock.xanh = clock.gameObject.AddComponent<Image>();
		clock.xanh.fillAmount = 0;
		clock.time = clockTime;
		face = Ob("face").AddComponent<EmotionController>();
		face.gameObject.AddComponent<SpriteRenderer>();
		face.shy = Sp(Tex(1, 1, Color.white));
		face.unhappy = Sp(Tex(1, 1, Color.white));
		Host.Frame(0.02f);
	}

	[Fact]
	public void HoldingKissesUntilTheBarFills()
	{
		Play(10);
		Host.Press(0);
		Host.Frame(0.02f);
		Assert.True(GameController.kiss && game.effectKiss.activeSelf);
		Assert.False(game.boy.activeSelf);
		// Releasing after half a second ends the kiss and shows the shy face; another half second
		// of holding fills the bar to 1 and completes the game.
		Run(0.5f);
		Host.Release(0);
		Host.Frame(0.02f);
		Assert.False(GameController.kiss);
		Assert.Same(face.shy, face.GetComponent<SpriteRenderer>().sprite);
		Host.Press(0);
		Run(0.5f);
		Assert.True(GameController.complete);
		Assert.Equal(1, friendly.render.fillAmount);
		Host.Release(0);
		Host.Frame(0.02f);
		Assert.True(GameController.kiss);
		// After completion the kiss stays on and the clock fill holds near a tenth, about the 1.06
		// s of frames run so far on the 10 s clock, even after one more second.
		Assert.InRange(clock.xanh.fillAmount, 0.1f, 0.12f);
		Run(1);
		Assert.InRange(clock.xanh.fillAmount, 0.1f, 0.12f);
	}

	[Fact]
	public void TheClockRunsOutAndNoKissThen()
	{
		Play(1);
		Run(1);
		Assert.True(GameController.timeOut);
		Assert.InRange(clock.kim.eulerAngles.z, 340, 360);
		Host.Press(0);
		Host.Frame(0.02f);
		Assert.False(GameController.kiss);
		Assert.Same(face.unhappy, face.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void TheFriendSeeingAKissFailsIt()
	{
		Play(100);
		friendly.time = 100;
		Char friend = Ob("friend").AddComponent<Char>();
		friend.charater = Ob("character");
		friend.waring = Ob("warning");
		friend.wondering = Ob("wondering");
		friend.end = new Vector3(2, 0, 0);
		friend.time = 1;
		AudioSource voice = friend.gameObject.AddComponent<AudioSource>();
		Host.Press(0);
		// Up to 300 frames, 6 s, run until checkFriend is set; then the kiss has failed, the
		// character stands at end with the sign shown, and 2.6 s later both are reset.
		for (int i = 0; i < 300 && !GameController.checkFriend; i++)
			Host.Frame(0.02f);
		Assert.True(GameController.fail && voice.isPlaying && friend.wondering.activeSelf);
		Assert.True(friend.end == friend.charater.transform.localPosition);
		Host.Frame(0.02f);
		Assert.False(GameController.kiss);
		Assert.Same(face.unhappy, face.GetComponent<SpriteRenderer>().sprite);
		Run(2.6f);
		Assert.False(GameController.checkFriend || friend.wondering.activeSelf);
		Assert.True(Vector3.zero == friend.charater.transform.localPosition);
	}
}
