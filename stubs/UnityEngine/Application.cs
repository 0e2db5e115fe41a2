// Stand-ins for Unity's Application, AsyncOperation, PlayerPrefs, Time, Input and WWW. Levels are
// not scene files: a load destroys the objects not kept, and the host builds the next level.
// OpenURL and Quit only record and print what was asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum KeyCode { Escape }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static NetworkReachability internetReachability
		{
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		// The level loads at the end of the frame.
		public static void LoadLevel(string name) { Host.level = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Host.loading = new AsyncOperation { level = name };
		}

		public static void OpenURL(string url)
		{
			Host.openedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			Host.quit = true;
			Console.WriteLine("Quit");
		}
	}

	// Holds at 0.9 until allowSceneActivation; the level then loads at the end of a frame.
	public class AsyncOperation
	{
		internal string level;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1 : 0.9f; } }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	// Buttons pressed or released count only in the next frame; GetMouseButton holds until release.
	public static class Input
	{
		internal static readonly bool[] down = new bool[3], up = new bool[3], held = new bool[3];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	// Fetches at once, over http or from a file:// address.
	public class WWW
	{
		public readonly byte[] bytes;
		public readonly string error;

		public WWW(string url)
		{
			try
			{
				var uri = new Uri(url);
				bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : new HttpClient().GetByteArrayAsync(uri).Result;
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
		}

		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return bytes == null ? null : Texture2D.FromPNG(bytes); } }
	}
}
