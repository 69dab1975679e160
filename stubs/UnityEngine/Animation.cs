// Stand-in for UnityEngine.Animation: plays nothing; keeps whether it was told to play.
namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		bool m_Playing;

		public bool Play()
		{
			m_Playing = true;
			return true;
		}
	}
}
