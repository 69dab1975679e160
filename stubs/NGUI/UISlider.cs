// Stand-in for NGUI: a slider that keeps its value between 0 and 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
