// Stand-in for HOTween: moves a Vector3 along a path of points, at an even speed.
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Path : ABSTweenPlugin
	{
		readonly Vector3[] path;
		readonly PathType pathType;
		readonly float[] lengths;
		readonly float totLength;

		public PlugVector3Path(Vector3[] p_path, PathType p_type)
		{
			path = p_path;
			pathType = p_type;
			lengths = new float[path.Length - 1];
			for (int i = 0; i < lengths.Length; i++)
			{
				lengths[i] = Vector3.Distance(path[i], path[i + 1]);
				totLength += lengths[i];
			}
		}

		/// <summary>
		/// Finds the segment holding that share of the path length; a curved path runs a
		/// Catmull-Rom spline through the points, the end points standing in for the missing ones.
		/// </summary>
		internal override object Evaluate(float p_factor)
		{
			if (lengths.Length == 0)
			{
				return path[0];
			}
			float dist = p_factor * totLength;
			int seg = 0;
			while (seg < lengths.Length - 1 && dist > lengths[seg])
			{
				dist -= lengths[seg];
				seg++;
			}
			float t = lengths[seg] > 0 ? Mathf.Clamp01(dist / lengths[seg]) : 1;
			Vector3 p1 = path[seg];
			Vector3 p2 = path[seg + 1];
			if (pathType == PathType.Linear)
			{
				return p1 + (p2 - p1) * t;
			}
			Vector3 p0 = path[seg > 0 ? seg - 1 : seg];
			Vector3 p3 = path[seg + 2 < path.Length ? seg + 2 : seg + 1];
			float t2 = t * t;
			float t3 = t2 * t;
			return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t2 + (3 * p1 - p0 - 3 * p2 + p3) * t3);
		}
	}
}
