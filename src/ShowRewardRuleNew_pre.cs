using UnityEngine;

/// <summary>
/// One win shown over the reels after a spin: a pay line, drawn by the sprite named after its id,
/// or a special win on its own cells. SlotsWinLineMgr keeps a pool of these, fills one per win and
/// reads back the line id and line bonus for its line label; it lights the cells' boxes itself.
/// </summary>
public class ShowRewardRuleNew_pre : ViewBase
{
	public UISprite LineSpr;

	private int m_LineId;
	private string m_LineBonus = "0";

	public void F_InitSpecReward(int LineId, string LinePos, int IconId)
	{
		m_LineId = LineId;
		m_LineBonus = "0";
	}

	public void F_InitNewReward(int LineId, int IconNum, string LineIdList, string LineBonus)
	{
		m_LineId = LineId;
		m_LineBonus = LineBonus;
	}

	/// <summary>
	/// Line 0 is a win by position: it has no line to draw.
	/// </summary>
	public void F_ShowAllAnim()
	{
		if (m_LineId > 0)
		{
			LineSpr.spriteName = m_LineId.ToString();
			LineSpr.enabled = true;
		}
	}

	public void F_Close()
	{
		LineSpr.enabled = false;
	}

	public string F_GetLineBonus()
	{
		return m_LineBonus;
	}

	public string F_GetLineId()
	{
		return m_LineId.ToString();
	}
}
