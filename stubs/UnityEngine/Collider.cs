// Stand-in for UnityEngine.Collider: a switchable collider (state only, no physics).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
}
