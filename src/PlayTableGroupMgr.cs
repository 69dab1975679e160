using UnityEngine;

/// <summary>
/// The row of paytable pages (PlayTablePanel_pre.ChildRoot). A page's arrows send ChangeNextGroup /
/// ChangeUpGroup here: the pages' controls go off (ScenceTouchStop), then the panel is told the way
/// the row moves and the page centred before the move (MissionGroupMove: 1 or -1, index), and the
/// next or the previous page, wrapping at the ends, is the centred one. The row opens on page 0.
/// </summary>
public class PlayTableGroupMgr : ViewBase
{
	private int m_NowIndex = 0;

	void OnEnable()
	{
		m_NowIndex = 0;
	}

	void ChangeNextGroup()
	{
		F_MoveGroup(1);
	}

	void ChangeUpGroup()
	{
		F_MoveGroup(-1);
	}

	private void F_MoveGroup(int Direction)
	{
		safeUseDB();
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ScenceTouchStop, null, null);
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.MissionGroupMove, Direction, m_NowIndex);
		m_NowIndex = (m_NowIndex + Direction + transform.childCount) % transform.childCount;
	}
}
