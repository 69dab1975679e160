/*
 * Runs a one-second clock in Update by accumulating Time.deltaTime. While a race runs, each tick
 * counts m_endLenth down, redraws the pool and progress bar, and re-requests race info every 20
 * ticks. When the count drops below 1, the race is marked just-ended, an alert shows, the open
 * state is re-requested and V_IsOpenRace is cleared. A RaceOpenValue event is then sent, so the
 * owning panel shows the no-race view. Without a running race, the clock only polls F_GetRaceOpen
 * every 20 ticks. InitRaceBegin must supply m_raceInfo before counting starts.
 */
using UnityEngine;
using System;
using LitJson;
//显示没有登陆FB拉取比赛排名进度用
public class RaceNoFBLoginPanel_pre : ViewBase 
{
	public UISlider GameEndProg;
	public UISprite ProgBackImg;
	public UILabel GameEndTime;
	public UILabel GameRewardPool;
	//最后10秒警告音效
	public AudioClip RaceStopAudio;
	
	private RaceDB.RaceInfo m_raceInfo = null;
	
	private bool m_IsRaceBegin = false;
	private float m_Refresh = 0;
	private int m_RefreshRank = 0;
	/// <summary>
	/// Both the countdown mode and the polling mode share this interval and the counters above it,
	/// so the counts carry over when the mode changes.
	/// </summary>
	private int m_IntervalRank = 20;			//排名刷新时间间隔
	
	//进度条背景3种颜色
	private string m_GreenBack = "TimeBarGreen";
	private string m_YellowBack = "TimeBarYellow";
	private string m_RedBack = "TimeBarRed";
	
	// Update is called once per frame
	void Update () 
	{
		//已经开始比赛，开始计时
		if(m_IsRaceBegin)
		{
			// Subtracting 1 keeps the remainder: a 1.3 s frame ticks once and carries 0.3. A 2.5 s
			// frame still ticks only once, and the rest is spent on later frames.
			m_Refresh += Time.deltaTime;
			if(m_Refresh >= 1)
			{
				m_Refresh --;
				m_RefreshRank ++;
				
				// Seconds remaining, lowered by one per tick.
				m_raceInfo.m_endLenth --;
				ShowRaceInfo();
				//刷新排名到时间
				if(m_RefreshRank >= m_IntervalRank)
				{
					m_RefreshRank = 0;
					m_ControlMgr.m_DBMgr.m_RaceDB.F_GetRaceInfo();
				}
				
				//比赛结束
				if(m_raceInfo.m_endLenth < 1)
				{
					m_IsRaceBegin = false;
					m_ControlMgr.m_DBMgr.m_RaceDB.V_JustEndRace = true;
					m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.RaceEndOnly,string.Empty,null,string.Empty,true);
					//请求当前比赛数据
					m_ControlMgr.m_DBMgr.m_RaceDB.F_GetRaceOpen();
					// Cleared before the event is sent, so RaceMorePanel_pre's handler sees a
					// closed race and takes its no-race branch.
					m_ControlMgr.m_DBMgr.m_RaceDB.V_IsOpenRace = false;
					m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.RaceOpenValue,null,null);
				}
			}
		}
		else
		{
			m_Refresh += Time.deltaTime;
			if(m_Refresh >= 1)
			{
				m_Refresh --;
				m_RefreshRank ++;
				//刷新排名到时间
				if(m_RefreshRank >= m_IntervalRank)
				{
					m_RefreshRank = 0;
					m_ControlMgr.m_DBMgr.m_RaceDB.F_GetRaceOpen();
				}
			}
		}
	}
	//比赛已经开始
	public void InitRaceBegin()
	{
		// With no race info, m_IsRaceBegin stays false and Update only polls.
		safeUseDB();
		m_raceInfo = m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceInfo;
		if(m_raceInfo != null)
		{
			ShowRaceInfo();
			m_IsRaceBegin = true;
		}
		else
		{
			m_IsRaceBegin = false;
		}
	}
	//点击FB连接按钮
	void OnClickFBLogin()
	{
		m_ControlMgr.m_FbHelper.FB_CallFBLogin(null);
	}
	
	//显示比赛进度相关
	private void ShowRaceInfo()
	{
		//奖池
		GameRewardPool.text = m_raceInfo.m_poolNum;
		//进度
		ShowRaceProg();
	}
	
	//显示比赛进度
	private void ShowRaceProg()
	{
		// Elapsed fraction of the race. For example, m_raceLenth 3600 and m_endLenth 900 give
		// 0.75, which is yellow. Up to 0.7 is green, up to 0.9 is yellow, and above that is red.
		float temProg = 1.0f - (float)m_raceInfo.m_endLenth/(float)m_raceInfo.m_raceLenth;
		GameEndProg.sliderValue = temProg;
		if(temProg <= 0.7f)
		{
			ProgBackImg.spriteName = m_GreenBack;
		}
		else if(temProg > 0.7f && temProg <= 0.9f)
		{
			ProgBackImg.spriteName = m_YellowBack;
		}
		else
		{
			ProgBackImg.spriteName = m_RedBack;
		}
		// Above 10 s the time shows as h:m:s, so 3725 becomes "01:02:05". From 10 down it shows
		// bare seconds and plays the warning clip on each tick.
		if(m_raceInfo.m_endLenth > 10)
		{
			TimeSpan timeSpan  = new TimeSpan(0,0,m_raceInfo.m_endLenth);
			GameEndTime.text = timeSpan.ToString();
		}
		else
		{
			GameEndTime.text = m_raceInfo.m_endLenth.ToString();
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(RaceStopAudio,false);
		}
	}
}
