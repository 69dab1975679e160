/*
 * Panel shown when no race is open. In Start it shows the logged-in or the not-logged-in subpanel
 * once, by V_IsFbLogin. Update polls F_GetRaceOpen every 15 seconds, using a deltaTime counter
 * that keeps its remainder. A button starts Facebook login.
 */
using UnityEngine;
using LitJson;
using Facebook;

//显示没有比赛时面板,检查是否登陆FB
public class RaceNoRacePanel_pre : ViewBase 
{
	public GameObject IsLoginPanel;
	public GameObject NotLoginPanel;
	
	private float m_Refresh = 0;
	private int m_RefreshRank = 0;
	private int m_IntervalRank = 15;			//排名刷新时间间隔
	// Use this for initialization
	void Start () 
	{
		safeUseDB();
		CheckRaceShowInfo();
	}
	
	// Update is called once per frame
	void Update () 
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
	
	//检查是否登陆过FB,登陆显示已登陆面板，没登陆显示未登陆面板
	private void CheckRaceShowInfo()
	{
		if(m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
		{
			IsLoginPanel.SetActive(true);
			NotLoginPanel.SetActive(false);
		}
		else
		{
			IsLoginPanel.SetActive(false);
			NotLoginPanel.SetActive(true);
		}
	}
	
	//点击FB连接按钮
	void OnClickFBLogin()
	{
		m_ControlMgr.m_FbHelper.FB_CallFBLogin(null);
	}
}
