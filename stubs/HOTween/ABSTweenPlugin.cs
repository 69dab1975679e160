// Stand-in for HOTween: the base of the plugins that compute a tweened value themselves.
namespace Holoville.HOTween.Plugins.Core
{
	public abstract class ABSTweenPlugin
	{
		/// <summary>
		/// The value at p_factor, 0 at the start and 1 at the end (already eased).
		/// </summary>
		internal abstract object Evaluate(float p_factor);
	}
}
