// Stand-in for UnityEngine.Random: pseudo-random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Rng = new System.Random();

		public static int Range(int min, int max)
		{
			return max <= min ? min : s_Rng.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// Never returns max; Unity's float Range can.
			return min + (float)s_Rng.NextDouble() * (max - min);
		}

		public static float value
		{
			get { return (float)s_Rng.NextDouble(); }
		}
	}
}
