// Stand-in for NGUI: steps the sprite on its object through its atlas's sprites, in name order, 30 a second.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public bool loop = true;

	UISprite mSprite;
	List<string> mSpriteNames = new List<string>();
	float mDelta;
	int mIndex;
	bool mActive = true;

	void Start()
	{
		mSprite = GetComponent<UISprite>();
		if (mSprite != null && mSprite.atlas != null)
		{
			mSpriteNames.AddRange(mSprite.atlas.GetListOfSprites());
			mSpriteNames.Sort();
		}
	}

	/// <summary>
	/// One frame each 1/30 seconds; when the last frame is passed the animation
	/// starts over, or stops if it does not loop.
	/// </summary>
	void Update()
	{
		if (mActive && mSpriteNames.Count > 1)
		{
			mDelta += Time.deltaTime;
			float rate = 1f / 30f;
			if (rate < mDelta)
			{
				mDelta -= rate;
				if (++mIndex >= mSpriteNames.Count)
				{
					mIndex = 0;
					mActive = loop;
				}
				if (mActive)
				{
					mSprite.spriteName = mSpriteNames[mIndex];
					mSprite.MakePixelPerfect();
				}
			}
		}
	}
}
