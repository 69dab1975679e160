// Stand-in for UnityEngine.Time: the fixed clock the host steps.
namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time;
		internal static long s_Frame;

		public static float deltaTime
		{
			get { return Engine.FrameStep; }
		}

		public static float time
		{
			get { return (float)s_Time; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)s_Time; }
		}
	}
}
