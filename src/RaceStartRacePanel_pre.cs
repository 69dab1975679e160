/*
 * Holds three RacePlayer_pre rows and the race participant count. Normally the rows show near-rank
 * indices 0, 1 and 2. When V_IsOnlyShowSelf is set, effects are hidden on all three rows and only
 * the first row is filled, with the player's own index. F_SelfRacePlayerInfo refreshes that first
 * row alone.
 */
using UnityEngine;
using LitJson;
using Facebook;

//显示比赛有进度的面板

public class RaceStartRacePanel_pre : ViewBase 
{
	public RacePlayer_pre PlayerInfo_1;
	public RacePlayer_pre PlayerInfo_2;
	public RacePlayer_pre PlayerInfo_3;
	
	public UILabel Lab_RaceNum;
	public bool V_IsOnlyShowSelf;			//是否只显示自己
	
	public void F_InitRacePlayerInfo()
	{
		safeUseDB();
		SetInfo();
	}
	
	//设置基本信息
	private void SetInfo()
	{
		// Expects V_GetRaceInfo to be non-null; m_PopNum is shown with group separators.
		Lab_RaceNum.text = m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceInfo.m_PopNum.ToString("n0");
		
		if(!V_IsOnlyShowSelf)
		{
			PlayerInfo_1.F_InitRacePlayer(0);
			PlayerInfo_2.F_InitRacePlayer(1);
			PlayerInfo_3.F_InitRacePlayer(2);
		}
		else
		{
			// In self-only mode, the effects of all three rows are cleared before the first row is
			// reused.
			F_SelfRacePlayerInfoHide();
			
			int selfIndex = m_ControlMgr.m_DBMgr.m_RaceDB.F_GetSelfRankIndex();
			PlayerInfo_1.F_InitRacePlayer(selfIndex);
		}
	}
	
	//刷新自己的界面
	public void F_SelfRacePlayerInfo()
	{
		int selfIndex = m_ControlMgr.m_DBMgr.m_RaceDB.F_GetSelfRankIndex();
		PlayerInfo_1.F_InitRacePlayer(selfIndex);
	}
	
	//隐藏排名特效
	public void F_SelfRacePlayerInfoHide()
	{
		PlayerInfo_1.F_HideEff();
		PlayerInfo_2.F_HideEff();
		PlayerInfo_3.F_HideEff();
	}
}
