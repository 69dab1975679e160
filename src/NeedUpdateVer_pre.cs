/*
 * Shows a version-update alert in one of two wordings and, on confirm, sends the player to an
 * update page through the phone helper. Start reads the mode that F_ShowAlert stored to pick the
 * texts. The No button, the Esc event and F_ClosedAlert all end in OnClickClose. OnClickClose
 * raises CheckVerOk and reports forgo to the alert manager.
 */
using UnityEngine;

public class NeedUpdateVer_pre : ViewBase ,AlertHandler ,EventHandler {
	
	
	//关闭声音
	public AudioClip CloseSound;
	
	public UILabel TitleLab;//标题
	public UILabel InfoLab;//信息
	public UILabel YesBtnLab;
	public UILabel NoBtnLab;
	
	/// <summary>
	/// True when the parameter was "1". Start then shows the new-level-needs-update text instead of
	/// the version notes.
	/// </summary>
	private bool m_IsPlayNewMission = false;
	
	//前往更新
	private void OnClickYes()
	{
		// A non-empty update URL selects F_GotoNewPlayLike; otherwise F_GooglePlayPay is called.
		if (m_ControlMgr.m_PhoneHelper.m_UpdateUrl != string.Empty)
			m_ControlMgr.m_PhoneHelper.F_GotoNewPlayLike();
		else
			m_ControlMgr.m_PhoneHelper.F_GooglePlayPay();
	}
	
	//关闭UI
	private void OnClickClose()
	{
		//音效
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0)
		{
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound,false);
		}
		// After this, Esc events no longer reach this view, so a later Esc cannot run the close
		// steps a second time.
		UnregisterObjEvent(this);
		
		//发出消息，表示外部确认版本更新确认框关闭，暂时用作外部回调重置。
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckVerOk,null,null);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo);
	}
	
	//关闭对话框
	private void OnClickNo()
	{
		OnClickClose();
	}
	
	//处理有外部传入值的情况
	#region AlertHandler implementation
	public void F_ShowAlert(string Parameter)
	{
		// int.Parse throws on non-numeric input. Any number other than 1, such as "0", selects the
		// plain version-change text.
		m_IsPlayNewMission=int.Parse(Parameter)==1;
	}
	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}
	#endregion
	// Use this for initialization
	void Start () {
		//重新打开DB
		safeUseDB();
		
		//登记消息
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		//文字改变
		if(m_IsPlayNewMission)
		{
			ShowWantPlayNeedUpdate();
		}
		else
		{
			ShowVerChange();
		}
	}
	//处理事件消息
	#region EventHandler implementation
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if(EventId==EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}
	}
	#endregion
	
	//在有新版本的时候显示广播内容
	void ShowVerChange()
	{
		//使用新服务器给的说明
		if(m_ControlMgr.m_PhoneHelper.m_UpdateMsg!=string.Empty)
		{
			InfoLab.text = m_ControlMgr.m_PhoneHelper.m_UpdateMsg;
		}
		else
		{
			// Falls back to a fixed string from the DB when the server sent no update message.
			InfoLab.text=m_ControlMgr.m_DBMgr.F_GetStrById(10011);
		}
		
		YesBtnLab.text=m_ControlMgr.m_DBMgr.F_GetStrById(30013);
		NoBtnLab.text=m_ControlMgr.m_DBMgr.F_GetStrById(30018);
		
	}
	
	
	//读取内容显示说明，有新关卡需要最新版本
	void ShowWantPlayNeedUpdate()
	{
		InfoLab.text=m_ControlMgr.m_DBMgr.F_GetStrById(10058);
		YesBtnLab.text=m_ControlMgr.m_DBMgr.F_GetStrById(30013);
		NoBtnLab.text=m_ControlMgr.m_DBMgr.F_GetStrById(10059);
	}
	
}
