using UnityEngine;

/// <summary>
/// The older win-line display: one pay line that blinks alone or with its details. Only
/// SlotsWinLineMgr's unused ShowAllRewardLine and ShowRewardBox drive it.
/// </summary>
public class ShowRewardRule_pre : ViewBase
{
	public UISprite LineSpr;
	public GameObject DetailedInfo;

	public void F_OnlyShowLine(bool IfShow)
	{
		LineSpr.enabled = IfShow;
		DetailedInfo.SetActive(false);
	}

	public void F_ShowDetailedInfo(bool IfShow)
	{
		LineSpr.enabled = IfShow;
		DetailedInfo.SetActive(IfShow);
	}

	public void F_Close()
	{
		LineSpr.enabled = false;
		DetailedInfo.SetActive(false);
	}
}
