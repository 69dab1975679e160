/*
 * Keeps the client's tournament state and fills it from server requests whose XML replies are
 * parsed into one shared XmlDocument. F_GetRaceOpen asks whether a tournament is open.
 * F_GetRaceInfo loads the current race and the players ranked near this player. F_GetRaceMore
 * loads the prize winners, past results and the range string. Each request sends the current slot
 * mission id, and each callback parses pipe- and comma-separated attributes into dictionaries,
 * then raises RaceInfoChange or RaceOpenValue so views can read the data through the V_ properties
 * and index lookups.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System;

/// <summary>
/// Uses the inherited m_ControlMgr to reach the other databases, the web helper and the event
/// manager.
/// </summary>
public class RaceDB : DataBase
{

	//比赛信息
	public class RaceInfo
	{
		//比赛ID			当前比赛ID
		public string m_RaceId;
		//比赛电平		该比赛时间长度
		public int m_raceLenth;
		//电平结束			该比赛的结束时间
		public int m_endLenth;
		//比赛人数		该比赛总人数
		public int m_PopNum;
		//截奖池			比赛即将支持
		public string m_poolNum;
	}
	
	//比赛中的排名信息
	public class RankInfo
	{
		//玩家在数据库中的uid
		public string UserId;
		//fb的uid
		public string FBID;
		//玩家游戏中的排名
		public string rank;
		//玩家游戏中的积分
		public string pts;
		//玩家游戏中的奖励金额
		public string reward;
		//玩家游戏中的昵称
		public string Nick;
		//总排行里的玩家vip等级
		public int VipLv;
		//玩家所处位置参与的加倍倍数
		public int Multiply;
	}
	
	//比赛结束，玩家排名信息
	public class RaceEndInfo
	{
		/// <summary>
		/// Filled the same way by RaceInfo_CallBack from the win node and by RaceOpen_CallBack from
		/// the result node; it keeps its defaults until one of them sees a rank attribute.
		/// </summary>
		public int Rank;		//你的排名
		public string Reward;	//你的奖励
		public string Pts;		//你的积分
		public string RaceMissionName; //你的比赛关卡名
		public string VipMore; //你的VIP加成奖励
		/// <summary>
		/// Set to "0" when the reply has no shareBonus attribute.
		/// </summary>
		public string FbShare;//你的FB分享奖励

	}
	
	//比赛历史记录
	public class HistoryInfo
	{
		/// <summary>
		/// Key in m_HistoryInfo; F_GetHistoryByIndex adds one to its argument, so entries are
		/// looked up as if numbered from 1.
		/// </summary>
		public int index;
		public string missionName;//比赛关卡名
		public string reward;	//历史的比赛奖励
		public string rank;		//比赛排名
		public string WinTime;		//比赛领取时间
	}
	
	//是否已经开启比赛
	private bool m_isOpenRace = false;
	
	//当前是否上次比赛刚刚结束
	private bool m_isJustEndRace = false;
	//是否有上次比赛的排名奖励，
	private bool m_isHaveRankBonus = false;
	//是否已经领取比赛奖励
	private bool m_getRankBonus = false;
	
	//所有领取奖励的玩家
	Dictionary<int,RankInfo> m_AllGetRewardInfo = new Dictionary<int, RankInfo>();
	//附近的玩家
	Dictionary<int,RankInfo> m_nearPopInfo = new Dictionary<int, RankInfo>();
	//历史比赛数据
	Dictionary<int,HistoryInfo> m_HistoryInfo = new Dictionary<int, HistoryInfo>();
	//当前比赛信息
	RaceInfo m_raceInfo = new RaceInfo();
	//当前比赛结果
	RaceEndInfo m_raceEndInfo = new RaceEndInfo();
	//当前比赛称呼
	string m_RaceLevel = string.Empty;
	//xml对象
	XmlDocument m_xmlDoc = new XmlDocument();
	
	/// <summary>
	/// 是否已经开启比赛
	/// </summary>
	public bool V_IsOpenRace
	{
		get
		{
			return m_isOpenRace;
		}
		set
		{
			m_isOpenRace = value;
		}
	}
	
	/// <summary>
	/// 比赛数量信息
	/// </summary>
	public int V_GetHistoryNum
	{
		get
		{
			return m_HistoryInfo.Count;
		}
	}
	
	/// <summary>
	/// 当前比赛所有数据数量
	/// </summary>
	public int V_GetReawardNum
	{
		get
		{
			return m_AllGetRewardInfo.Count;
		}
	}
	
	/// <summary>
	/// 当前比赛级别
	/// </summary>
	public string V_RaceLevel
	{
		get
		{
			return m_RaceLevel;
		}
	}
	
	/// <summary>
	/// 当前比赛信息
	/// </summary>
	public RaceInfo V_GetRaceInfo
	{
		get
		{
			return m_raceInfo;
		}
	}
	
	/// <summary>
	/// 当前比赛结束
	/// </summary>
	public RaceEndInfo V_GetRaceEndInfo
	{
		get
		{
			return m_raceEndInfo;
		}
	}
	
	/// <summary>
	/// Read-once: the first get after the flag is set returns true and clears it, so a second get
	/// returns false until the setter sets it again.
	/// </summary>
	public bool V_JustEndRace
	{
		get
		{
			if(m_isJustEndRace)
			{
				m_isJustEndRace = false;
				return true;
			}
			return false;
		}
		set
		{
			m_isJustEndRace = value;
		}
	}
	
	//是否有上次排名奖励
	public bool V_HasRankBonus
	{
		get
		{
			// Also consumed on read; either callback sets it when a race result arrives, and only
			// the first get afterwards returns true.
			if(m_isHaveRankBonus)
			{
				m_isHaveRankBonus = false;
				return true;
			}
			return false;
		}
	}
	
	//是否已经领取上次排名奖励了
	public bool V_GetRankBonus
	{
		get
		{
			// Both callbacks set this to true together with the bonus flag; only the setter can
			// clear it.
			return m_getRankBonus;
		}
		set
		{
			m_getRankBonus = value;
		}
	}
	
	//比赛信息获取
	public void F_GetRaceInfo()
	{
		// The reply arrives later in RaceInfo_CallBack, so data is ready only once RaceInfoChange
		// or RaceOpenValue is raised.
		NetManager.RequestCallbackStringTable rquestCallback = new NetManager.RequestCallbackStringTable(RaceInfo_CallBack);
		Hashtable sendHash = new Hashtable();
		sendHash.Add("sid",m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.Id);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("tournament",sendHash,rquestCallback,true);
	}
	
	//比赛信息获得回调
	private void RaceInfo_CallBack(string xml)
	{
		// Replaces whatever an earlier reply left in the shared document; malformed XML throws
		// here before any state changes.
		m_xmlDoc.LoadXml(xml);//拿取XML消息
		XmlNode xnl = m_xmlDoc.SelectSingleNode("result");//拿到唯一节点
		if(xnl != null)
		{
			m_raceInfo.m_RaceId = xnl.Attributes["tid"].Value;	//设置比赛ID
			// A tid of "0" means no running race, so the else branch marks the race closed and
			// raises RaceOpenValue instead of RaceInfoChange.
			if(m_raceInfo.m_RaceId != "0")
			{
				// times, time, players and pool are required: a missing attribute makes the
				// indexer return null and reading Value throws.
				m_raceInfo.m_raceLenth = int.Parse(xnl.Attributes["times"].Value);	//设置比赛时间
				m_raceInfo.m_endLenth = int.Parse(xnl.Attributes["time"].Value); //设置比赛结束时间
				
				m_raceInfo.m_PopNum = int.Parse(xnl.Attributes["players"].Value); //得到总人数
				
				m_raceInfo.m_poolNum = xnl.Attributes["pool"].Value ; //得到结奖池
				// vipbonus is optional and defaults to 0; the same multiplier is copied into every
				// near-player entry.
				int mutiplay = 0;
				if(xnl.Attributes["vipbonus"] != null)
				{
					mutiplay = int.Parse(xnl.Attributes["vipbonus"].Value);
				}
				else
				{
					mutiplay = 0;
				}
				//玩家个人信息

				m_nearPopInfo.Clear();

				if(xnl.Attributes["rank"] != null)
				{
					if(string.IsNullOrEmpty(xnl.Attributes["rank"].Value))
					{
						Debug.LogError("比赛排名信息为空");
					}
					else
					{
						// Entries are split by '|' and fields by ','; for example
						// "f1,12,340,Ann,77,2" gives FBID f1, rank "12", pts "340", Nick Ann,
						// UserId 77 and VipLv 2. Keys are list positions from 0, not ranks, and an
						// entry with fewer than six fields throws.
						string[] nearpoint = xnl.Attributes["rank"].Value.Split('|');
						for(int i = 0;i < nearpoint.Length;i++)
						{
							string [] one = nearpoint[i].Split(',');
							RankInfo a = new RankInfo();
							a.FBID = one[0];
							a.rank = one[1];
							a.pts = one[2];
							a.Nick = one[3];
							a.UserId = one[4];
							a.Multiply = mutiplay;
							a.VipLv = int.Parse(one[5]);
							m_nearPopInfo.Add(i,a);
						}
					}
				}

				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.RaceInfoChange, null, null);
			}
			else
			{
				m_isOpenRace = false;
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.RaceOpenValue, null, null);
			}
		}
		// Checked whether or not a result node was found, so a finished-race result is read even
		// when no race is running.
		xnl = m_xmlDoc.SelectSingleNode("win");//拿到唯一节点
		if(xnl != null && xnl.Attributes["rank"] != null)
		{
			m_raceEndInfo.Rank = int.Parse(xnl.Attributes["rank"].Value);
			m_raceEndInfo.Pts = xnl.Attributes["score"].Value;
			m_raceEndInfo.Reward = xnl.Attributes["bonus"].Value;
			m_raceEndInfo.RaceMissionName = xnl.Attributes["level"].Value;	
			m_raceEndInfo.VipMore = xnl.Attributes["vipbonus"].Value;
			if(xnl.Attributes["shareBonus"] != null)
			{
				m_raceEndInfo.FbShare = xnl.Attributes["shareBonus"].Value;
			}
			else
			{
				m_raceEndInfo.FbShare = "0";
			}
			// plg is required here; its value is passed to the level database's F_SetPlayerPoint.
			long plgCoin = long.Parse(xnl.Attributes["plg"].Value);
			m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerPoint(plgCoin);
			

			
			m_isHaveRankBonus = true;
			m_getRankBonus = true;
		}
	}
	
	//获取当前比赛领取奖励的玩家信息
	public void F_GetRaceMore()
	{
		NetManager.RequestCallbackStringTable rquestCallback = new NetManager.RequestCallbackStringTable(RaceMore_CallBack);
		Hashtable sendHash = new Hashtable();
		sendHash.Add("sid",m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.Id);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("tournament_more",sendHash,rquestCallback,true);
	}
	
	//获取当前比赛领取奖励的玩家信息回调
	private void RaceMore_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);//拿取XML消息
		XmlNode xnl = m_xmlDoc.SelectSingleNode("result");//拿到唯一节点
		if(xnl != null)
		{
			// Both lists are cleared only when a result node exists; a reply without one leaves
			// the previous data in place.
			m_AllGetRewardInfo.Clear();
			m_HistoryInfo.Clear();
			// winplayers, history and range must be present; an empty value just leaves that list
			// empty.
			if(xnl.Attributes["winplayers"].Value != string.Empty)
			{
				string[] rankPoint = xnl.Attributes["winplayers"].Value.Split('|');
				for(int i = 0; i < rankPoint.Length;i++)
				{
					string [] one = rankPoint[i].Split(',');
					RankInfo a = new RankInfo();
					a.FBID = one[0];
					a.rank = one[1];
					a.pts = one[2];
					a.reward = one[3];
					a.Nick = one[4];
					a.UserId = one[5];
					a.VipLv = int.Parse(one[6]);
					// Keyed by the parsed rank, so F_GetAllRankInfoByIndex(0) returns rank 1; a
					// repeated rank makes Dictionary.Add throw.
					m_AllGetRewardInfo.Add(int.Parse(a.rank),a);
				}
			}


			if(!string.IsNullOrEmpty(xnl.Attributes["history"].Value))
			{
				string[] rankPoint = xnl.Attributes["history"].Value.Split('|');
				for(int i = 0; i < rankPoint.Length;i++)
				{
					string [] one = rankPoint[i].Split(',');
					HistoryInfo a = new HistoryInfo();
					a.index = int.Parse(one[0]);
					a.missionName = one[1];
					a.rank = one[2];
					a.reward = one[3];
					a.WinTime = one[4];
					// Keyed by the entry's own number, so two entries with the same number make
					// Add throw.
					m_HistoryInfo.Add(a.index, a);
				}
			}
			
			if(xnl.Attributes["range"].Value != string.Empty)
			{
				m_RaceLevel = xnl.Attributes["range"].Value;
			}
			else
			{
				m_RaceLevel = string.Empty;
			}
			
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.RaceInfoChange, null, null);
		}
	}
	
	///获取当前比赛的结果
	public void F_GetRaceEnd()
	{
		NetManager.RequestCallbackStringTable rquestCallback = new NetManager.RequestCallbackStringTable(RaceEnd_CallBack);
		Hashtable sendHash = new Hashtable();
		sendHash.Add("sid",m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.Id);
		// Sends the tid stored by the last RaceInfo reply; before any such reply the value is
		// null.
		sendHash.Add("tid",m_raceInfo.m_RaceId);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("tournament_result",sendHash,rquestCallback,true);
	}
	
	///获取当前比赛结果回调
	private void RaceEnd_CallBack(string xml)
	{
		
	}
	
	///获取比赛是否开启
	public void F_GetRaceOpen()
	{
		// Returns without sending a request when F_CtrlsInfo(6) is false, leaving m_isOpenRace
		// unchanged and raising no event.
		if(!m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(6))
			return;
		NetManager.RequestCallbackStringTable rquestCallback = new NetManager.RequestCallbackStringTable(RaceOpen_CallBack);
		Hashtable sendHash = new Hashtable();
		sendHash.Add("sid",m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.Id);
		sendHash.Add("aid",m_ControlMgr.m_DBMgr.m_LvDB.V_FBAccount);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("istournament",sendHash,rquestCallback,false);
	}
	
	///获取比赛是否开启回调
	private void RaceOpen_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);//拿取XML消息
		XmlNode xnl = m_xmlDoc.SelectSingleNode("result");//拿到唯一节点
		if(xnl != null)
		{
			// Only an isopen value of 1 opens the race; any other integer closes it, and a
			// non-integer value throws.
			m_isOpenRace = int.Parse(xnl.Attributes["isopen"].Value) == 1 ? true :false;
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.RaceOpenValue, null, null);

			// Same result parsing as the win node in RaceInfo_CallBack, applied here to the result
			// node itself.
			if( xnl.Attributes["rank"] != null)
			{
				m_raceEndInfo.Rank = int.Parse(xnl.Attributes["rank"].Value);
				m_raceEndInfo.Pts = xnl.Attributes["score"].Value;
				m_raceEndInfo.Reward = xnl.Attributes["bonus"].Value;
				m_raceEndInfo.RaceMissionName = xnl.Attributes["level"].Value;	
				m_raceEndInfo.VipMore = xnl.Attributes["vipbonus"].Value;
				if(xnl.Attributes["shareBonus"] != null)
				{
					m_raceEndInfo.FbShare = xnl.Attributes["shareBonus"].Value;
				}
				else
				{
					m_raceEndInfo.FbShare = "0";
				}
				long plgCoin = long.Parse(xnl.Attributes["plg"].Value);
				m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerPoint(plgCoin);
				
				m_isHaveRankBonus = true;
				m_getRankBonus = true;
			}
		}
	}
	


	//根据索引获取历史记录
	public HistoryInfo F_GetHistoryByIndex(int index)
	{
		// Takes a zero-based list index, so index 0 reads entry 1; a miss logs and returns null,
		// so callers must check.
		if( m_HistoryInfo.ContainsKey(index + 1) )
			return m_HistoryInfo[index+1];
		else
		{
			Debuger.LogError("没有找到指定历史记录");
			return null;
		}
	}
	
	//根据index获取全排名
	public RankInfo F_GetAllRankInfoByIndex(int index)
	{
		if( m_AllGetRewardInfo.ContainsKey(index + 1) )
			return m_AllGetRewardInfo[index+1];
		else
		{
			Debuger.LogError("没有找到对应序号的总排名信息");
			return null;
		}
	}
	
	//根据索引返回附近排名
	public RankInfo F_GetNearRankInfoByIndex(int index)
	{

		// No offset here: near-player keys are already zero-based positions.
		if( m_nearPopInfo.ContainsKey( index  ) )
			return m_nearPopInfo[index];
		else
		{
			Debuger.LogError("没有找到玩家附近排名信息" + index);
			return null;
		}
	}
	
	//返回自己的排名
	public int F_GetSelfRankIndex()
	{
		// Returns the position key of the entry whose UserId matches the logged-in user, ready for
		// F_GetNearRankInfoByIndex; it returns -1 when there is no match, including when the list
		// is empty.
		foreach(KeyValuePair<int,RankInfo> kv in m_nearPopInfo)
		{
			if(kv.Value.UserId == m_ControlMgr.m_DBMgr.m_LvDB.V_UserId)
				return kv.Key;
		}
		Debuger.LogError("没有找到自己的比赛排名信息");
		return -1;
	}
	
	/// <summary>
	/// The base hooks do nothing here; state changes only through the request methods and the
	/// property setters above.
	/// </summary>
	public override void F_InitData()
	{
		
	}
	
	protected override void CheckAllDataReal()
	{
		
	}
	
	public override void F_GetGameDataFromServer()
	{
		
	}
	
	public override void F_ReSetData()
	{
		
	}
}
