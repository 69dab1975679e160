// Stand-in for UnityEngine.AudioClip: a named sound with no samples (length 1 s).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length
		{
			get { return 1f; }
		}
	}
}
