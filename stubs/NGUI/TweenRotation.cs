// Stand-in for NGUI: tweens the object's local rotation, given as Euler angles.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localEulerAngles = from * (1f - factor) + to * factor;
	}
}
