using UnityEngine;

/// <summary>
/// Simple message box with a title and a body.
/// </summary>
public class MessageBox_pre : ViewBase ,AlertHandler ,EventHandler {

	public UILabel TitleLab;//标题
	public UILabel InfoLab;//信息
	
	//关闭声音
	public AudioClip CloseSound;
	
	
	/// <summary>
	/// 传进来当前对话框的内容
	/// example : 标题^内容
	/// </summary>
	private string m_titleStr=string.Empty;
		
	private string m_InfoStr=string.Empty;


	// Use this for initialization
	void Start () {
		//重新打开DB
		safeUseDB();
		
		//登记消息
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		
		// Labels are filled here from values F_ShowAlert set, so F_ShowAlert must run before
		// Start.
		TitleLab.text=m_titleStr;
		InfoLab.text=m_InfoStr;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//处理有外部传入值的情况
	#region AlertHandler implementation
	public void F_ShowAlert(string Parameter)
	{
		// Parameter must be "title^body"; without a '^' temp[1] throws an index error. Text after
		// a second '^' is dropped.
		string[] temp=Parameter.Split(new char[]{'^'});
		m_titleStr=temp[0];
		m_InfoStr=temp[1];
		
	}
	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}
	#endregion
	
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
	
	
	/// <summary> 
	/// 分离参数
	/// </summary>
	/// <param name='title'>
	/// Title.
	/// </param>
	/// <param name='info'>
	/// Info.
	/// </param>
	void SplitPar(string title,string info)
	{
		
	}
	
	//关闭对话框
	private void OnClickClose()
	{
		//音效
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0)
		{
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound,false);
		}
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel);
	}
}
