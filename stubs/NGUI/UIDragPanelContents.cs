// Stand-in for NGUI: marks an object whose drags move a UIDraggablePanel; only its enabled state is used.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
}
