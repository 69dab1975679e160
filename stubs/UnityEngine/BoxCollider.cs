// Stand-in for UnityEngine.BoxCollider: a box collider's size and centre (state only).
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}
}
