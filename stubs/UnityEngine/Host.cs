// Stand-in for the Unity engine's frame loop, and the few members with which the example and the
// tests play the engine's part: Frame, Press, Release, Point, Clip and Reset, and what OpenURL and
// Quit recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer
		{
			public MonoBehaviour target;
			public string method;
			public float due, rate;
			public IEnumerator routine;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static string level;
		internal static AsyncOperation loading;
		static int frames;

		/// <summary>The last address that Application.OpenURL was asked to open.</summary>
		public static string openedURL;
		/// <summary>Whether Application.Quit was called.</summary>
		public static bool quit;

		/// <summary>Runs one frame of the given length: Start, Update, timers, coroutines, then the
		/// frame's end (destroyed objects go, a level load happens, the pressed buttons are let go).</summary>
		public static void Frame(float seconds)
		{
			frames++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live)
				if (Runs(b) && !b.started)
				{
					b.started = true;
					b.Call("Start", null);
				}
			foreach (MonoBehaviour b in live)
				if (Runs(b) && b.started)
					b.Call("Update", null);
			foreach (Timer t in invokes.ToList())
			{
				if (t.target == null || t.routine != null && !t.target.gameObject.activeInHierarchy)
					invokes.Remove(t);
				else if (t.routine != null)
				{
					if (t.frame < frames && Time.time >= t.due)
						Step(t);
				}
				else if (Time.time >= t.due)
				{
					if (t.rate > 0)
						t.due += t.rate;
					else
						invokes.Remove(t);
					t.target.Call(t.method, null);
				}
			}
			foreach (GameObject g in destroying.ToList())
				DestroyNow(g);
			destroying.Clear();
			if (level == null && loading != null && loading.allowSceneActivation && !loading.isDone)
			{
				level = loading.level;
				loading.isDone = true;
			}
			if (level != null)
			{
				foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
					DestroyNow(g);
				Application.loadedLevelName = level;
				level = null;
			}
			Array.Clear(Input.down);
			Array.Clear(Input.up);
			Input.keys.Clear();
		}

		static bool Runs(MonoBehaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		/// <summary>Presses a mouse button (0 the left) for the next frame; it stays held until Release.</summary>
		public static void Press(int button)
		{
			Input.down[button] = Input.held[button] = true;
		}

		public static void Release(int button)
		{
			Input.up[button] = true;
			Input.held[button] = false;
		}

		/// <summary>Presses a key for the next frame.</summary>
		public static void Press(KeyCode key)
		{
			Input.keys.Add(key);
		}

		/// <summary>Moves the pointer to a point on the screen.</summary>
		public static void Point(Vector3 screen)
		{
			Input.mousePosition = screen;
		}

		/// <summary>Makes an audio clip that lasts the given seconds.</summary>
		public static AudioClip Clip(float length)
		{
			return new AudioClip { length = length };
		}

		/// <summary>Starts the engine afresh: no objects, timers, input, saved prefs, time or sound state.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList())
				Gone(g);
			destroying.Clear();
			invokes.Clear();
			level = openedURL = null;
			loading = null;
			quit = false;
			Application.loadedLevelName = "";
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.mousePosition = Vector3.zero;
			Array.Clear(Input.held);
			Input.keys.Clear();
			PlayerPrefs.DeleteAll();
			AudioListener.volume = 1;
			AudioListener.pause = false;
			RenderTexture.active = null;
		}

		internal static void Step(Timer t)
		{
			t.frame = frames;
			if (!t.routine.MoveNext())
				invokes.Remove(t);
			else
				t.due = Time.time + (t.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		// Calls each of the object's and its active children's behaviours by name.
		static void Walk(GameObject g, Action<MonoBehaviour> act)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				act(b);
			foreach (Transform child in g.transform.children.ToList())
				if (child.gameObject.activeSelf)
					Walk(child.gameObject, act);
		}

		internal static void Activate(GameObject g)
		{
			Walk(g, b => b.Wake());
		}

		internal static void Disable(GameObject g)
		{
			Walk(g, b =>
			{
				if (b.awake && b.enabled)
					b.Call("OnDisable", null);
			});
		}

		static void DestroyNow(GameObject g)
		{
			if (g.destroyed)
				return;
			if (g.activeInHierarchy)
				Disable(g);
			g.transform.parent = null;
			Gone(g);
		}

		static void Gone(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (Component k in g.components)
				k.destroyed = true;
			foreach (Transform child in g.transform.children)
				Gone(child.gameObject);
		}
	}
}
