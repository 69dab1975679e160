// Stand-in for HOTween: starts tweens and, as a hidden object kept across scenes, advances them each frame.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public class HOTween : MonoBehaviour
	{
		static HOTween runner;
		static readonly List<Tweener> tweens = new List<Tweener>();

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			if (runner == null)
			{
				tweens.Clear();
				GameObject go = new GameObject("HOTween");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<HOTween>();
			}
			Tweener tweener = new Tweener(p_target, p_duration, p_parms);
			tweens.Add(tweener);
			return tweener;
		}

		/// <summary>
		/// A finished tween is taken out before its callback runs, so the callback may start new
		/// ones; tweens whose target was destroyed stop.
		/// </summary>
		void Update()
		{
			foreach (Tweener tweener in tweens.ToArray())
			{
				if (tweener.isTargetDestroyed)
				{
					tweens.Remove(tweener);
				}
				else if (tweener.Step(Time.deltaTime))
				{
					tweens.Remove(tweener);
					if (tweener.tweenParms.onStepComplete != null)
					{
						tweener.tweenParms.onStepComplete();
					}
				}
			}
		}
	}
}
