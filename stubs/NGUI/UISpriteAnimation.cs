// Stand-in for NGUI: steps the sprite on its object through the atlas sprites named namePrefix..., in name order.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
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
			foreach (string name in mSprite.atlas.GetListOfSprites())
			{
				if (string.IsNullOrEmpty(namePrefix) || name.StartsWith(namePrefix))
				{
					mSpriteNames.Add(name);
				}
			}
			mSpriteNames.Sort();
		}
	}

	/// <summary>
	/// One frame each 1/framesPerSecond seconds; when the last frame is passed the animation
	/// starts over, or stops if it does not loop.
	/// </summary>
	void Update()
	{
		if (mActive && mSpriteNames.Count > 1 && framesPerSecond > 0)
		{
			mDelta += Time.deltaTime;
			float rate = 1f / framesPerSecond;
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
