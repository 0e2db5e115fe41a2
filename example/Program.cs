// The game's opening, with this program in the engine's part: it builds each level's objects as
// its scene would, runs frames, sends the clicks, and prints what the scripts did.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		// The first level: CheckRun, and its terms panel with the ok button and the link button.
		CheckRun checkRun = new GameObject("CheckRun").AddComponent<CheckRun>();
		checkRun.intro = new GameObject("TermsPanel");
		checkRun.intro.SetActive(false);
		TermsOfUse ok = Button<TermsOfUse>("Ok", checkRun.intro);
		ok.ok = true;
		Button<TermsOfUse>("Link", checkRun.intro).url = "http://127.0.0.1/terms";
		Host.Frame(0.1f);
		Console.WriteLine("Terms of use shown: " + checkRun.intro.activeSelf);
		ok.gameObject.SendMessage("OnMouseUpAsButton");
		Until("Intro");
		Console.WriteLine("Terms accepted: " + PlayerPrefs.GetInt("CheckTermsOfUse"));

		// Intro: plays its sound, then loads Home.
		GameObject introOb = new GameObject("intro");
		AudioSource voice = introOb.AddComponent<AudioSource>();
		voice.clip = Host.Clip(3);
		introOb.AddComponent<intro>();
		while (!voice.isPlaying)
			Host.Frame(0.1f);
		Console.WriteLine("Intro sound playing at " + Time.time.ToString("F1") + " s");
		Until("Home");

		// Home: the background music, a sound toggle and the StartGame button with its click sound.
		GameObject music = new GameObject("SoundBackground");
		music.AddComponent<SoundBackground>().source = music.AddComponent<AudioSource>();
		SoundController1 toggle = Button<SoundController1>("Sound", null);
		toggle.on = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		toggle.off = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		ButtonController start = Button<ButtonController>("StartGame", null);
		start.curentState = ButtonController.State.StartGame;
		start.level = 2;
		start.source = start.gameObject.AddComponent<AudioSource>();
		start.source.clip = Host.Clip(0.5f);
		Host.Frame(0.1f);
		Console.WriteLine("Music playing: " + music.GetComponent<AudioSource>().isPlaying + ", sound toggle on: " + (toggle.GetComponent<SpriteRenderer>().sprite == toggle.on));
		start.gameObject.SendMessage("OnMouseUpAsButton");
		Console.WriteLine("StartGame click sound playing: " + start.source.isPlaying);
		Until("ChoseLevel");
		Console.WriteLine("IndexChar: " + PlayerPrefs.GetInt("IndexChar") + ", music still playing: " + music.GetComponent<AudioSource>().isPlaying);
	}

	static T Button<T>(string name, GameObject parent) where T : MonoBehaviour, new()
	{
		GameObject g = new GameObject(name);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Collider2D>();
		g.transform.parent = parent == null ? null : parent.transform;
		return g.AddComponent<T>();
	}

	static void Until(string level)
	{
		while (Application.loadedLevelName != level)
			Host.Frame(0.1f);
		Console.WriteLine("Level loaded: " + level + " at " + Time.time.ToString("F1") + " s");
	}
}
