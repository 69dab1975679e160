// Stand-in for NGUI: the base of the drawn widgets; it keeps colour and depth, nothing is drawn.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	int mDepth;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public virtual void MakePixelPerfect()
	{
	}

	public void MarkAsChangedLite()
	{
	}
}
