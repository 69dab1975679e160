// Stand-in for HOTween: the callback types of TweenParms.
namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}
