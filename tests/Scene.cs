// Plays the engine's part for the tests: a fresh engine for each test, objects built as a scene
// would build them, frames run and events sent as the engine sends them.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	/// <summary>
	/// xUnit creates a new instance for each test, so this constructor resets the host and the
	/// static counters that components share, keeping one test's counts out of the next. The
	/// assembly attribute above stops tests from running at the same time for the same reason.
	/// </summary>
	protected Scene()
	{
		Host.Reset();
		MyAdsManager.numAdsShow = 0;
		ThinkController.cout = 0;
		DrapController.coutTrigger = 0;
	}

	protected static GameObject Ob(string name = "ob", GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	protected static void Run(float seconds)
	{
		// Rounds to whole 0.02 s frames: Run(0.9f) runs 45 frames and Run(4.1f) runs 205, while
		// anything under 0.01 s runs none.
		for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
			Host.Frame(0.02f);
	}

	protected static void Send(Component c, string message, object value = null)
	{
		c.gameObject.SendMessage(message, value);
	}

	/// <summary>
	/// Sends the message the engine sends when a collider is pressed and released over it.
	/// </summary>
	protected static void Click(Component c)
	{
		Send(c, "OnMouseUpAsButton");
	}

	protected static AudioSource Sound(GameObject g, float length = 0.5f)
	{
		AudioSource s = g.AddComponent<AudioSource>();
		s.clip = Host.Clip(length);
		return s;
	}

	protected static Camera Cam()
	{
		// The MainCamera tag lets Camera.main find this camera, which PointAt depends on. At z -10
		// it looks at objects lying on the z 0 plane.
		Camera c = Ob("Main Camera").AddComponent<Camera>();
		c.tag = "MainCamera";
		c.transform.position = new Vector3(0, 0, -10);
		return c;
	}

	protected static void PointAt(float x, float y)
	{
		Host.Point(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)));
	}

	protected static Texture2D Tex(int w, int h, Color c)
	{
		Texture2D t = new Texture2D(w, h);
		// ConvertAll maps each default entry of the new array to c, so every pixel gets that
		// colour.
		t.SetPixels(Array.ConvertAll(new Color[w * h], x => c));
		return t;
	}

	protected static Sprite Sp(Texture2D t)
	{
		return Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
	}

	protected static SpriteRenderer Show(GameObject g)
	{
		SpriteRenderer r = g.AddComponent<SpriteRenderer>();
		r.sprite = Sp(Tex(1, 1, Color.white));
		return r;
	}
}
