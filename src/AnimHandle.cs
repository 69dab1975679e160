using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A frame animation over an atlas: shows its sprites in name order on one UISprite, AnimPlaySpeed
/// frames a second, as its owner calls F_Update each frame. When the index passes the last frame
/// the callback is called by name (AnimPlayIndex then equals the frame count, so the callback may
/// move it); a looping animation then starts over, another stops on its last frame.
/// </summary>
public class AnimHandle
{
	private List<string> m_FrameList = new List<string>();
	private UISprite m_AnimSprite;
	private int m_PlayIndex;
	private float m_PassTime;
	private bool m_IfLoop;
	private GameObject m_CallBackObj;
	private string m_CallBackFun = string.Empty;

	public int AnimPlaySpeed = 10;

	public bool IsPlayingAnim { get; private set; }

	public int AnimPlayIndex
	{
		get { return m_PlayIndex; }
		set
		{
			m_PlayIndex = value;
			ShowFrame();
		}
	}

	/// <summary>
	/// Takes the atlas's sprites, sorted by name ("01", "02", ...), as the frames.
	/// </summary>
	public void F_AddAnimAtlas(UIAtlas Atlas)
	{
		m_FrameList.Clear();
		if (Atlas != null)
		{
			m_FrameList.AddRange(Atlas.GetListOfSprites());
			m_FrameList.Sort(string.CompareOrdinal);
		}
	}

	public void F_SetPlayAnimObj(UISprite AnimSprite)
	{
		m_AnimSprite = AnimSprite;
	}

	/// <summary>
	/// Plays from the first frame (IfRestart) or from the current one.
	/// </summary>
	public void F_StartPlayAnim(bool IfRestart, bool IfLoop = false, GameObject CallBackObj = null, string CallBackFun = "")
	{
		if (IfRestart)
		{
			m_PlayIndex = 0;
		}
		m_IfLoop = IfLoop;
		m_CallBackObj = CallBackObj;
		m_CallBackFun = CallBackFun;
		m_PassTime = 0f;
		IsPlayingAnim = true;
		ShowFrame();
	}

	public void F_StopPlayAnim()
	{
		IsPlayingAnim = false;
	}

	public void F_Update()
	{
		if (!IsPlayingAnim || AnimPlaySpeed <= 0)
		{
			return;
		}
		m_PassTime += Time.deltaTime;
		float frameTime = 1f / AnimPlaySpeed;
		while (IsPlayingAnim && m_PassTime >= frameTime)
		{
			m_PassTime -= frameTime;
			NextFrame();
		}
	}

	private void NextFrame()
	{
		// An atlas without sprites still runs as one frame, so its callbacks come as for a cycle.
		int frameNum = Mathf.Max(m_FrameList.Count, 1);
		m_PlayIndex++;
		if (m_PlayIndex >= frameNum)
		{
			if (m_CallBackObj != null && !string.IsNullOrEmpty(m_CallBackFun))
			{
				m_CallBackObj.SendMessage(m_CallBackFun, SendMessageOptions.DontRequireReceiver);
			}
			if (m_PlayIndex >= frameNum)
			{
				if (m_IfLoop)
				{
					m_PlayIndex = 0;
				}
				else
				{
					m_PlayIndex = frameNum - 1;
					IsPlayingAnim = false;
				}
			}
		}
		ShowFrame();
	}

	private void ShowFrame()
	{
		if (m_AnimSprite != null && m_FrameList.Count > 0)
		{
			m_AnimSprite.spriteName = m_FrameList[Mathf.Clamp(m_PlayIndex, 0, m_FrameList.Count - 1)];
		}
	}
}
