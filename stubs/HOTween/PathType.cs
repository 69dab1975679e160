// Stand-in for HOTween: how a PlugVector3Path runs through its points.
namespace Holoville.HOTween
{
	public enum PathType
	{
		Linear,
		Curved,
	}
}
