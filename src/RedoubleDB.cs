using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The bonus (mini) game a spin awards: its screen layout from the level's resource pack, the
/// picks and multiplier the server deals, and what the game paid, which the slot screen shows on
/// its return.
/// </summary>
public class RedoubleDB : DataBase
{
	/// <summary>
	/// Layout values of the mini-game screen, each an attribute of the pack's "MiniGame" text:
	/// StartData from "root/Start" (startBtn), GameData from "root/Game" (ScoreLabPos, MutilLab*,
	/// ScoreLab*).
	/// </summary>
	public class MiniGameInfo
	{
		public Hashtable StartData = new Hashtable();
		public Hashtable GameData = new Hashtable();
	}

	private XmlDocument m_xmlDoc = new XmlDocument();

	private MiniGameInfo m_NewMiniGameInfo = new MiniGameInfo();

	// the reward of each pick
	private List<int> m_PickList = new List<int>();

	private int m_PickIndex;

	private int m_Mulit = 1;

	private long m_NewPoint;

	private int m_SelectReward;

	private int m_GetAllReward;

	private bool m_IsPlayedMiniGame;

	private long m_PlayMiniGameGet;

	private int m_PlayMiniGameGetSpc;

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

	public MiniGameInfo V_NewMiniGameInfo
	{
		get { return m_NewMiniGameInfo; }
	}

	/// <summary>The sum of the rewards picked so far.</summary>
	public int V_SelectReward
	{
		get { return m_SelectReward; }
	}

	/// <summary>The last mini-game's total reward, cleared once the slot screen has shown it.</summary>
	public int V_GetAllReward
	{
		get { return m_GetAllReward; }
		set { m_GetAllReward = value; }
	}

	public bool V_IsPlayedMiniGame
	{
		get { return m_IsPlayedMiniGame; }
		set { m_IsPlayedMiniGame = value; }
	}

	/// <summary>The coins the mini-game won; the slot screen's balance leaves them out at first.</summary>
	public long V_PlayMiniGameGet
	{
		get { return m_PlayMiniGameGet; }
		set { m_PlayMiniGameGet = value; }
	}

	/// <summary>The mini-game's special reward.</summary>
	public int V_PlayMiniGameGetSpc
	{
		get { return m_PlayMiniGameGetSpc; }
		set { m_PlayMiniGameGetSpc = value; }
	}

	public int V_Mulit
	{
		get { return m_Mulit; }
	}

	/// <summary>How many picks are left.</summary>
	public int V_LeftPickNum
	{
		get { return m_PickList.Count - m_PickIndex; }
	}

	/// <summary>
	/// Clears the last game and reads the screen layout from the current level's pack: its "MiniGame"
	/// text gives Start@startBtn and Game@ScoreLabPos, which the bonus scene's parts read without a
	/// check, so a level whose pack lacks them cannot open its bonus scene.
	/// </summary>
	public void F_InitMiniGame()
	{
		m_PickList.Clear();
		m_PickIndex = 0;
		m_Mulit = 1;
		m_SelectReward = 0;
		m_NewMiniGameInfo = new MiniGameInfo();
		string config = m_ControlMgr.m_ResHelper.F_GetStringInResPack(m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name, "MiniGame");
		if (config != null)
		{
			m_xmlDoc.LoadXml(config);
			ReadData(m_xmlDoc.SelectSingleNode("root/Start"), m_NewMiniGameInfo.StartData);
			ReadData(m_xmlDoc.SelectSingleNode("root/Game"), m_NewMiniGameInfo.GameData);
		}
	}

	private void ReadData(XmlNode node, Hashtable data)
	{
		if (node != null)
		{
			foreach (XmlAttribute attr in node.Attributes)
			{
				data[attr.Name] = attr.Value;
			}
		}
	}

	/// <summary>
	/// Asks for the mini-game's result.
	/// </summary>
	public void F_GetMiniGameInfo()
	{
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(MiniGameInfo_CallBack);
		Hashtable tem = new Hashtable();
		tem.Add("sid", m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.Id);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("playMiniGame", tem, func);
	}

	/// <summary>
	/// Reply "root/game" with @mulit (the multiplier), @plg (the coins after the game's win) and
	/// optional @spc (a special reward), holding one "pick" node per pick with @reward. Raises
	/// miniGameOk with true, or with false on a failed reply.
	/// </summary>
	private void MiniGameInfo_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);
		XmlNode gameNode = m_xmlDoc.SelectSingleNode("root/game");
		if (gameNode == null)
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.miniGameOk, false);
			return;
		}
		m_Mulit = int.Parse(gameNode.Attributes["mulit"].Value);
		m_NewPoint = long.Parse(gameNode.Attributes["plg"].Value);
		if (gameNode.Attributes["spc"] != null)
		{
			m_PlayMiniGameGetSpc = int.Parse(gameNode.Attributes["spc"].Value);
		}
		foreach (XmlNode node in gameNode.SelectNodes("pick"))
		{
			m_PickList.Add(int.Parse(node.Attributes["reward"].Value));
		}
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.miniGameOk, true);
	}

	/// <summary>
	/// Opens the next pick: its reward joins the selected total and is returned.
	/// </summary>
	public int F_OpenPick()
	{
		int reward = m_PickList[m_PickIndex];
		m_PickIndex++;
		m_SelectReward += reward;
		return reward;
	}

	/// <summary>
	/// Ends the game: the total is the picks times the multiplier, the player's coins become the
	/// server's, and the slot screen is left the win to show.
	/// </summary>
	public void F_EndMiniGame()
	{
		m_SelectReward = m_SelectReward * m_Mulit;
		m_GetAllReward = m_SelectReward;
		m_PlayMiniGameGet = m_SelectReward;
		m_IsPlayedMiniGame = true;
		m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerPoint(m_NewPoint);
	}
}
