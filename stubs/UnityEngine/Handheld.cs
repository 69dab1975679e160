// Stand-in for UnityEngine.Handheld: vibrating does nothing here.
namespace UnityEngine
{
	public static class Handheld
	{
		public static void Vibrate()
		{
		}
	}
}
