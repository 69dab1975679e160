// Stand-in for NGUI: a scroll bar that keeps its value between 0 and 1.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	float mScroll;

	public float scrollValue
	{
		get { return mScroll; }
		set { mScroll = Mathf.Clamp01(value); }
	}
}
