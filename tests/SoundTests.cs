/*
 * Checks the sound and music toggles, the background music that follows them, and random clip
 * playback. State is carried through the PlayerPrefs keys Sound and Music, so later steps depend
 * on what earlier clicks stored.
 */
using UnityEngine;
using Xunit;

public class SoundTests : Scene
{
	/// <summary>
	/// on and off are separate sprites, so the test can tell which one the toggle shows.
	/// </summary>
	static SoundController1 Toggle(bool music)
	{
		SoundController1 t = Ob("toggle").AddComponent<SoundController1>();
		t.music = music;
		t.on = Sp(Tex(1, 1, Color.white));
		t.off = Sp(Tex(1, 1, Color.white));
		Show(t.gameObject);
		return t;
	}

	[Fact]
	public void TogglesKeepSoundAndMusicAndTheBackgroundMusicFollowsBoth()
	{
		GameObject bg = Ob("music");
		AudioSource song = bg.AddComponent<AudioSource>();
		bg.AddComponent<SoundBackground>().source = song;
		SoundController1 sound = Toggle(false), music = Toggle(true);
		Host.Frame(0.02f);
		Assert.True(song.isPlaying);
		Click(music);
		Host.Frame(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Same(music.off, music.GetComponent<SpriteRenderer>().sprite);
		Assert.False(song.isPlaying);
		Click(music);
		Host.Frame(0.02f);
		Assert.True(song.isPlaying);
		Click(sound);
		Host.Frame(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(song.isPlaying);
		// After Home is loaded, the music object must survive while the toggle is gone.
		Application.LoadLevel("Home");
		Host.Frame(0.02f);
		Assert.False(bg == null);
		Assert.True(music == null);

		SoundController old = Ob("old").AddComponent<SoundController>();
		Show(old.gameObject);
		old.on = Sp(Tex(1, 1, Color.white));
		Host.Frame(0.02f);
		// Sound is still 1 from the click above, so one click on the older controller turns it
		// back to 0 and shows on.
		Click(old);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Same(old.on, old.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void SoundListPlaysAboutOneTimeInThreeAndNeverWithSoundOff()
	{
		Random.seed = 7;
		SoundList list = Ob("list").AddComponent<SoundList>();
		AudioSource source = list.gameObject.AddComponent<AudioSource>();
		list.clips = new[] { Host.Clip(1), Host.Clip(2) };
		Host.Frame(0.02f);
		int played = 0;
		for (int i = 0; i < 300; i++)
		{
			// Pausing first means isPlaying reflects only this call. With seed 7, about 100 of the
			// 300 calls should play.
			source.Pause();
			list.PlayRandom();
			played += source.isPlaying ? 1 : 0;
		}
		Assert.InRange(played, 70, 130);
		Assert.Contains(source.clip, list.clips);
		PlayerPrefs.SetInt("Sound", 1);
		source.Pause();
		for (int i = 0; i < 30; i++)
			list.PlayRandom();
		Assert.False(source.isPlaying);
	}
}
