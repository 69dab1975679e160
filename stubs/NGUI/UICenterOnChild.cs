// Stand-in for NGUI: centres a draggable panel on one of its children; the project's copy adds F_SetShowGroupIndex.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	/// <summary>
	/// Centres on the group at index; nothing is dragged or drawn here, so nothing moves.
	/// </summary>
	public void F_SetShowGroupIndex(int index, bool instant)
	{
	}
}
