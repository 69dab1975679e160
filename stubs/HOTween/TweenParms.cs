// Stand-in for HOTween: the settings of one tween, built by chained calls.
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal EaseType easeType = EaseType.EaseOutQuad;
		internal TweenDelegate.TweenCallback onStepComplete;

		/// <summary>
		/// p_endValOrPlugin is the end value (float, int, Vector3 or Color) or a plugin such as
		/// PlugVector3Path.
		/// </summary>
		public TweenParms Prop(string p_propName, object p_endValOrPlugin)
		{
			props.Add(new KeyValuePair<string, object>(p_propName, p_endValOrPlugin));
			return this;
		}

		public TweenParms Ease(EaseType p_easeType)
		{
			easeType = p_easeType;
			return this;
		}

		public TweenParms OnStepComplete(TweenDelegate.TweenCallback p_function)
		{
			onStepComplete = p_function;
			return this;
		}
	}
}
