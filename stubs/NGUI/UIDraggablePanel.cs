// Stand-in for NGUI: a scrolled panel; nothing is dragged here, it holds its scroll bar and callback.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragFinished();

	public UIScrollBar verticalScrollBar;

	public OnDragFinished onDragFinished;
}
