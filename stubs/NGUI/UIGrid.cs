// Stand-in for NGUI's grid: holds the relayout flag the code sets (no layout here: nothing reads where the children sit).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
}
