/*
 * Shows the race panel and its details drawer. When a RaceOpenValue event arrives while a race is
 * open, the panel requests the race info. When a RaceInfoChange event arrives, it switches between
 * the no-race panel and the progress panels. A click toggles the drawer, which has three tabs:
 * history, reward and rank. The first tab chosen after opening only records the choice and plays
 * the MoreInfoOpen tween; MoreInfoPlayEnd then shows that tab. m_StartClose is set when a close
 * starts and is cleared only in MoreInfoPlayEnd, so tab clicks are ignored from a close request
 * until that method runs.
 */
using UnityEngine;
using System;
using LitJson;

// RaceMoreView---------更多比赛信息界面
public class RaceMorePanel_pre : ViewBase,EventHandler
{
	public UISprite Img_RewardBtnFont;
	public UISprite Img_RankBtnFont;
	public UISprite Img_HistoryBtnFont;
	public TweenPosition OpenCloseAnim;
	public TweenPosition MoreInfoOpen;		//Export to unity
	/// <summary>
	/// True from a close request until MoreInfoPlayEnd runs; every tab click handler returns early
	/// while it is set.
	/// </summary>
	private bool m_StartClose = false;
	
	//比赛更多信息UI
	public RaceHistory_pre HistoryInfo;
	public RaceReward_pre RewardInfo;
	public RaceRank_pre RankInfo;

	public GameObject Img_BackPanel;
	/// <summary>
	/// Selected tab; None means no list is shown. Every F_SetMorePanel call resets it to None.
	/// </summary>
	private EM_ShowRaceInfo m_MoreType = EM_ShowRaceInfo.None;

	public GameObject Race2XEff;			//2倍比赛ui特效

	// the race progress panels
	public RaceNoRacePanel_pre NoRacePanel;
	public RaceNoFBLoginPanel_pre NoFBLoginPanel;
	public RaceStartRacePanel_pre StartRacePanel;
	/// <summary>
	/// Open state flipped by OnClickMore and passed on to F_SetMorePanel.
	/// </summary>
	private bool m_IsShowMore = false;
	// Use this for initialization
	void Start () 
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.RaceOpenValue, this);
		RegisterEventHandle(EM_GAMEEVENT.RaceInfoChange, this);
	}
	
	/// <summary>
	/// A race that opens is fetched ("tournament"); its info starts the countdown panel (the race's
	/// only countdown, so every player sees it) and, for a Facebook player, the rows of the near
	/// ranks. Otherwise the no-race panel shows.
	/// </summary>
	public void HandleEventMsg(EM_GAMEEVENT EventId,System.Object Parameter1,System.Object Parameter2)
	{
		// A RaceOpenValue event with the race open only requests info; panel visibility is left as
		// is until RaceInfoChange. Any event while V_IsOpenRace is false takes the else branch.
		if(EventId == EM_GAMEEVENT.RaceOpenValue && m_ControlMgr.m_DBMgr.m_RaceDB.V_IsOpenRace)
		{
			m_ControlMgr.m_DBMgr.m_RaceDB.F_GetRaceInfo();
		}
		else if(EventId == EM_GAMEEVENT.RaceInfoChange && m_ControlMgr.m_DBMgr.m_RaceDB.V_IsOpenRace)
		{
			NoRacePanel.gameObject.SetActive(false);
			NoFBLoginPanel.gameObject.SetActive(true);
			NoFBLoginPanel.InitRaceBegin();
			if(m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
			{
				StartRacePanel.gameObject.SetActive(true);
				StartRacePanel.F_InitRacePlayerInfo();
			}
		}
		else
		{
			NoRacePanel.gameObject.SetActive(true);
			NoFBLoginPanel.gameObject.SetActive(false);
			StartRacePanel.gameObject.SetActive(false);
		}
	}

	// a click on the race panel opens or closes its details
	void OnClickMore()
	{
		m_IsShowMore = !m_IsShowMore;
		F_SetMorePanel(m_IsShowMore);
	}
	
	public void F_SetMorePanel(bool isShow)
	{
		// Because the tab is reset first, the ShowMoreInfo call in the open branch hides all three
		// lists and enables all three button fonts.
		m_MoreType = EM_ShowRaceInfo.None;
		if (!isShow)
		{
			m_StartClose = true;
			MoreInfoOpen.Play(false);
			HistoryInfo.gameObject.SetActive(isShow);
			RewardInfo.gameObject.SetActive(isShow);
			RankInfo.gameObject.SetActive(isShow);
			
		}
		else
		{
			// Opening requests fresh detail data and clears the history objects and their
			// "raceHistory" atlas resources before any tab is chosen.
			m_ControlMgr.m_DBMgr.m_RaceDB.F_GetRaceMore();
			ShowMoreInfo();
			HistoryInfo.CleamAllHistoryObj();
			m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("raceHistory",true);
		}
		OpenCloseAnim.Play(isShow);
		
		// The 2x effect is hidden on every toggle; MoreInfoPlayEnd and MoreInfoPlayEnd2 turn it
		// back on.
		Race2XEff.SetActive(false);
	}
	
	/// <summary>
	/// Resets first: every button font is enabled and every list hidden. Then only the selected
	/// tab's list is shown and rebuilt, and that tab's font sprite is hidden. With None, everything
	/// stays hidden.
	/// </summary>
	private void ShowMoreInfo()
	{
		Img_RewardBtnFont.enabled = true;
		Img_RankBtnFont.enabled = true;
		Img_HistoryBtnFont.enabled = true;
		HistoryInfo.gameObject.SetActive(false);
		RankInfo.gameObject.SetActive(false);
		RewardInfo.gameObject.SetActive(false);
		if(m_MoreType == EM_ShowRaceInfo.History)
		{
			Img_HistoryBtnFont.enabled = false;
			HistoryInfo.gameObject.SetActive(true);
			HistoryInfo.F_InitAllHistory();
		}
		else if(m_MoreType == EM_ShowRaceInfo.Reward)
		{
			Img_RewardBtnFont.enabled = false;
			RewardInfo.gameObject.SetActive(true);
			RewardInfo.F_InitAllReward();
		}
		else if(m_MoreType == EM_ShowRaceInfo.Rank)
		{
			Img_RankBtnFont.enabled = false;
			RankInfo.gameObject.SetActive(true);
			RankInfo.F_InitAllRank();
		}
	}
	
	//获取比赛履历信息
	void OnClickHistory()
	{
		// Ignored while a close is in progress.
		if(m_StartClose) 
		{
			return;
		}
		// The first tab after opening starts the drawer tween; the list itself is built later in
		// MoreInfoPlayEnd.
		if(m_MoreType == EM_ShowRaceInfo.None)
		{
			m_MoreType = EM_ShowRaceInfo.History;
			MoreInfoOpen.Play(true);
			Race2XEff.SetActive(false);
		}
		else if(m_MoreType != EM_ShowRaceInfo.History)
		{
			m_MoreType = EM_ShowRaceInfo.History;
			ShowMoreInfo();
		}
	}
	
	//获取比赛排名信息
	void OnClickRank()
	{
		// Same pattern as OnClickHistory, for the rank tab.
		if(m_StartClose) 
		{
			return;
		}
		if(m_MoreType == EM_ShowRaceInfo.None)
		{
			m_MoreType = EM_ShowRaceInfo.Rank;
			MoreInfoOpen.Play(true);
			Race2XEff.SetActive(false);
		}
		else if(m_MoreType != EM_ShowRaceInfo.Rank)
		{
			m_MoreType = EM_ShowRaceInfo.Rank;
			ShowMoreInfo();
		}
	}
	
	//获取比赛奖励信息
	void OnClickReward()
	{
		// Same pattern as OnClickHistory, for the reward tab.
		if(m_StartClose) 
		{
			return;
		}
		if(m_MoreType == EM_ShowRaceInfo.None)
		{
			m_MoreType = EM_ShowRaceInfo.Reward;
			MoreInfoOpen.Play(true);
			Race2XEff.SetActive(false);
		}
		else if(m_MoreType != EM_ShowRaceInfo.Reward)
		{
			m_MoreType = EM_ShowRaceInfo.Reward;
			ShowMoreInfo();
		}
	}
	
	/// <summary>
	/// After a close, m_MoreType is None, so ShowMoreInfo only hides everything; after an open, it
	/// shows the tab chosen by the click.
	/// </summary>
	private void MoreInfoPlayEnd()
	{
		if(m_StartClose) 
		{
			m_StartClose = false;
		}
		ShowMoreInfo();
		//打开界面会有2倍比赛提示
		Race2XEff.SetActive(true);
	}
	
	/// <summary>
	/// Only restores the 2x effect, without touching the tabs.
	/// </summary>
	private void MoreInfoPlayEnd2()
	{
		Race2XEff.SetActive(true);
	}
}
