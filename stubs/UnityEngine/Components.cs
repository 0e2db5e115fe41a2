// Stand-ins for Unity's built-in components (renderers, 2D physics, animator, audio, camera, UI
// image). No renderer, physics or sound output is rebuilt: each keeps the plain state that the
// scripts and the host read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public int sortingLayerID;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider2D : Behaviour { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// A force acts for one physics step of 0.02 s on a body of mass 1.
		public void AddForce(Vector2 force)
		{
			velocity = velocity + 0.02f * force;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		float from;

		public bool isPlaying { get { return playing && Time.time >= from; } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay)
		{
			playing = true;
			from = Time.time + delay;
		}
		public void Pause() { playing = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public static class Screen
	{
		public const int width = 800, height = 480;
	}

	// Orthographic: orthographicSize is half the screen's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = (float)Screen.width / Screen.height;
		public Color backgroundColor;
		public RenderTexture targetTexture;

		public static Camera main
		{
			get { return Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}

		// The renderer is not rebuilt: rendering fills the target with the background colour.
		public void Render()
		{
			for (int i = 0; i < targetTexture.pixels.Length; i++)
				targetTexture.pixels[i] = backgroundColor;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}
}
