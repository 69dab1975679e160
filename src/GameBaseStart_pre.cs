/*
 * Places the mini-game start button from the "startBtn" entry of the start data and, on the first
 * click only, asks the redouble database to fetch the mini-game info.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class GameBaseStart_pre : ViewBase
{
	
	public GameObject StartBtn;
	
	bool m_IsRequest = false;
	Hashtable m_StartWinInfo = null;
	
	// Use this for initialization
	void Start ()
	{
		//用到数据库的方法首先先保证数据库有实例化数据
		safeUseDB();
		m_StartWinInfo = m_ControlMgr.m_DBMgr.m_RedoubleDB.V_NewMiniGameInfo.StartData;
		InitWin();
	}
	
	void InitWin(){
		// "startBtn" is "x,y", parsed with the invariant culture; for example "120.5,-80" moves
		// the button to (120.5, -80) and keeps its z.
		string[] pos1 = m_StartWinInfo["startBtn"].ToString().Split(',');
		float m_position1_x = float.Parse(pos1[0], CultureInfo.InvariantCulture);
		float m_position1_y = float.Parse(pos1[1], CultureInfo.InvariantCulture);
		StartBtn.transform.localPosition = new Vector3(m_position1_x,m_position1_y,StartBtn.transform.localPosition.z);
	}
	
	void OnClickStart(){
		//发送请求
		if (!m_IsRequest) {
			m_ControlMgr.m_DBMgr.m_RedoubleDB.F_GetMiniGameInfo();
			// Set right after the request and never reset, so every later click sends nothing.
			m_IsRequest = true;
		}
		
	}

}
