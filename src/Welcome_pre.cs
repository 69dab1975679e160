/*
 * Fills a welcome alert's labels with the novice gold, wild and double amounts from m_LvDB, plus
 * two formatted lines: string 10240 takes gold and wild, and string 10241 takes double. The Esc
 * event closes the alert through HandleEventMsg.
 */
using UnityEngine;

public class Welcome_pre : ViewBase, AlertHandler, EventHandler {
	
	public UILabel CoinLab, WildLab, DoubleLab, InfoLab1, InfoLab2;
	
	// Use this for initialization
	void Start () {
		safeUseDB();	
		//deal with key event
        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		
		InitLab();
	}
	
	void InitLab(){
		CoinLab.text = m_ControlMgr.m_DBMgr.m_LvDB.V_NoviceGold.ToString();
		WildLab.text = m_ControlMgr.m_DBMgr.m_LvDB.V_NovicePropWild.ToString();
		DoubleLab.text = m_ControlMgr.m_DBMgr.m_LvDB.V_NovicePropDouble.ToString();
		InfoLab1.text = string.Format( m_ControlMgr.m_DBMgr.F_GetStrById(10240), m_ControlMgr.m_DBMgr.m_LvDB.V_NoviceGold.ToString(), m_ControlMgr.m_DBMgr.m_LvDB.V_NovicePropWild.ToString());
		InfoLab2.text = string.Format( m_ControlMgr.m_DBMgr.F_GetStrById(10241), m_ControlMgr.m_DBMgr.m_LvDB.V_NovicePropDouble.ToString());
	}
	
	void Update () {
		
	}
	
	//deal with game event
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if( EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}
	}
	
	public void F_ShowAlert(string Parameter)
	{
	}
	
	public void F_ClosedAlert()
	{
	}
	
	void OnClickClose()
	{
		// Before unregistering and reporting forgo, closing calls F_ChangePlayerPoint(0) and sends
		// PropCoinDiamEff with 0.
		m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPoint(0);
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropCoinDiamEff , 0);
		
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty );		
	}
}
