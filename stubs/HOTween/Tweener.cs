// Stand-in for HOTween: one running tween, which sets its target's properties or fields by reflection.
using System;
using System.Reflection;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public class Tweener
	{
		readonly object target;
		readonly float duration;
		readonly TweenParms parms;
		readonly object[] startVals;
		float elapsed;

		internal Tweener(object p_target, float p_duration, TweenParms p_parms)
		{
			target = p_target;
			duration = p_duration;
			parms = p_parms;
			startVals = new object[parms.props.Count];
			for (int i = 0; i < startVals.Length; i++)
			{
				startVals[i] = GetValue(parms.props[i].Key);
			}
		}

		internal bool isTargetDestroyed
		{
			get
			{
				UnityEngine.Object obj = target as UnityEngine.Object;
				return ReferenceEquals(target, null) || (!ReferenceEquals(obj, null) && obj == null);
			}
		}

		internal TweenParms tweenParms
		{
			get { return parms; }
		}

		/// <summary>
		/// Advances the clock and sets every property; true once the end is reached.
		/// </summary>
		internal bool Step(float p_deltaTime)
		{
			elapsed += p_deltaTime;
			float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
			float f = Ease(parms.easeType, t);
			for (int i = 0; i < startVals.Length; i++)
			{
				object end = parms.props[i].Value;
				ABSTweenPlugin plugin = end as ABSTweenPlugin;
				SetValue(parms.props[i].Key, plugin != null ? plugin.Evaluate(f) : Lerp(startVals[i], end, f));
			}
			return t >= 1;
		}

		/// <summary>
		/// Only float, int, Vector3 and Color are handled here, and any other end value is cast to
		/// Color, unlike HOTween, which has plugins for more types.
		/// </summary>
		static object Lerp(object p_from, object p_to, float p_factor)
		{
			if (p_to is float)
			{
				return (float)p_from + ((float)p_to - (float)p_from) * p_factor;
			}
			if (p_to is int)
			{
				return (int)Math.Round((int)p_from + ((int)p_to - (int)p_from) * p_factor);
			}
			if (p_to is Vector3)
			{
				return (Vector3)p_from + ((Vector3)p_to - (Vector3)p_from) * p_factor;
			}
			return (Color)p_from + ((Color)p_to - (Color)p_from) * p_factor;
		}

		object GetValue(string p_name)
		{
			PropertyInfo prop = target.GetType().GetProperty(p_name);
			return prop != null ? prop.GetValue(target) : target.GetType().GetField(p_name).GetValue(target);
		}

		void SetValue(string p_name, object p_value)
		{
			PropertyInfo prop = target.GetType().GetProperty(p_name);
			if (prop != null)
			{
				prop.SetValue(target, p_value);
			}
			else
			{
				target.GetType().GetField(p_name).SetValue(target, p_value);
			}
		}

		/// <summary>
		/// Each In/Out/InOut triple shares one "in" curve: Out mirrors it, InOut joins both halves.
		/// </summary>
		static float Ease(EaseType p_type, float t)
		{
			// Here the AnimationCurve ease runs linearly, unlike HOTween, which follows the curve
			// given to Ease.
			if (p_type == EaseType.Linear || p_type == EaseType.AnimationCurve)
			{
				return t;
			}
			int family = ((int)p_type - 1) / 3;
			switch (((int)p_type - 1) % 3)
			{
				case 0:
					return EaseIn(family, t);
				case 1:
					return 1 - EaseIn(family, 1 - t);
				default:
					return t < 0.5f ? EaseIn(family, 2 * t) / 2 : 1 - EaseIn(family, 2 - 2 * t) / 2;
			}
		}

		static float EaseIn(int p_family, float t)
		{
			switch (p_family)
			{
				case 0:
					return 1 - Mathf.Cos(t * Mathf.PI / 2);
				case 1:
				case 2:
				case 3:
				case 4:
					return Mathf.Pow(t, p_family + 1);
				case 5:
					return t == 0 ? 0 : Mathf.Pow(2, 10 * (t - 1));
				case 6:
					return 1 - Mathf.Sqrt(1 - t * t);
				case 7:
					return t == 0 || t == 1 ? t : -Mathf.Pow(2, 10 * (t - 1)) * Mathf.Sin((t - 1.075f) * 2 * Mathf.PI / 0.3f);
				case 8:
					return t * t * (2.70158f * t - 1.70158f);
				default:
					return 1 - BounceOut(1 - t);
			}
		}

		static float BounceOut(float t)
		{
			if (t < 1 / 2.75f)
			{
				return 7.5625f * t * t;
			}
			if (t < 2 / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}
}
