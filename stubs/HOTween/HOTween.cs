// Stand-in for the HOTween tween library: To and Shake tween Vector3 properties or fields (a
// Quaternion one by its Euler angles) over scaled game time, advanced once a frame by an updater
// object that HOTween makes for itself and keeps across level loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseInQuint, EaseOutSine, EaseInOutQuint }

	public enum LoopType { Yoyo }

	public enum CallbackType { OnComplete }

	public class TweenParms
	{
		internal readonly List<Tuple<string, Vector3, bool>> props = new List<Tuple<string, Vector3, bool>>();
		internal EaseType ease;
		internal int loops = 1;

		public TweenParms Prop(string propName, object endVal) { return Prop(propName, endVal, false); }

		// With isRelative the end value is the start plus endVal.
		public TweenParms Prop(string propName, object endVal, bool isRelative)
		{
			props.Add(Tuple.Create(propName, (Vector3)endVal, isRelative));
			return this;
		}

		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }

		// Yoyo loops run forward, then back; duration is each loop's.
		public TweenParms Loops(int count, LoopType loopType) { loops = count; return this; }
	}

	public class Tweener
	{
		internal object target;
		internal TweenParms parms;
		internal float duration, elapsed, shake;
		internal readonly List<Tuple<MemberInfo, Vector3, Vector3>> starts = new List<Tuple<MemberInfo, Vector3, Vector3>>();
		internal TweenDelegate.TweenCallback onComplete;

		public Tweener ApplyCallback(CallbackType callbackType, TweenDelegate.TweenCallback callback)
		{
			onComplete = callback;
			return this;
		}

		// Moves each property to where the tween is after dt more seconds; true once it ends.
		internal bool Step(float dt)
		{
			float total = duration * parms.loops;
			elapsed = Math.Min(elapsed + dt, total);
			float p = total > 0 ? elapsed / total : 1, e;
			if (shake > 0)
				e = (float)Math.Sin(2 * Math.PI * p * shake) * (1 - p);
			else
			{
				float t = p * parms.loops;
				int loop = Math.Min((int)t, parms.loops - 1);
				t -= loop;
				e = Ease(parms.ease, loop % 2 == 1 ? 1 - t : t);
			}
			foreach (var s in starts)
				Set(s.Item1, s.Item2 + s.Item3 * e);
			return elapsed >= total;
		}

		static float Ease(EaseType type, float t)
		{
			switch (type)
			{
				case EaseType.EaseInQuint: return t * t * t * t * t;
				case EaseType.EaseOutSine: return (float)Math.Sin(t * Math.PI / 2);
				case EaseType.EaseInOutQuint: return t < 0.5f ? 16 * t * t * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 5) / 2;
				default: return t;
			}
		}

		internal Vector3 Get(MemberInfo m)
		{
			object v = m is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)m).GetValue(target);
			return v is Quaternion q ? q.eulerAngles : (Vector3)v;
		}

		void Set(MemberInfo m, Vector3 v)
		{
			Type type = m is PropertyInfo p ? p.PropertyType : ((FieldInfo)m).FieldType;
			object value = type == typeof(Quaternion) ? (object)Quaternion.Euler(v) : v;
			if (m is PropertyInfo prop)
				prop.SetValue(target, value);
			else
				((FieldInfo)m).SetValue(target, value);
		}
	}

	public class HOTween
	{
		static HOTweenComponent updater;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			return Start(target, duration, parms, 0);
		}

		// Shakes each property around its value by up to the given amount, amplitude / period times
		// over the duration, dying away to end where it began.
		public static Tweener Shake(object target, float duration, TweenParms parms, float amplitude, float period)
		{
			return Start(target, duration, parms, amplitude / period);
		}

		static Tweener Start(object target, float duration, TweenParms parms, float shake)
		{
			var t = new Tweener { target = target, duration = duration, parms = parms, shake = shake };
			foreach (var prop in parms.props)
			{
				MemberInfo m = (MemberInfo)target.GetType().GetProperty(prop.Item1) ?? target.GetType().GetField(prop.Item1);
				Vector3 from = t.Get(m);
				t.starts.Add(Tuple.Create(m, from, prop.Item3 || shake > 0 ? prop.Item2 : prop.Item2 - from));
			}
			if (updater == null)
			{
				var g = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(g);
				updater = g.AddComponent<HOTweenComponent>();
			}
			updater.tweens.Add(t);
			return t;
		}
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	// Advances every tween once a frame; a tween whose target was destroyed stops.
	public class HOTweenComponent : MonoBehaviour
	{
		internal readonly List<Tweener> tweens = new List<Tweener>();

		void Update()
		{
			foreach (Tweener t in tweens.ToList())
			{
				if (t.target is UnityEngine.Object o && o == null)
					tweens.Remove(t);
				else if (t.Step(Time.deltaTime))
				{
					tweens.Remove(t);
					if (t.onComplete != null)
						t.onComplete();
				}
			}
		}
	}
}
