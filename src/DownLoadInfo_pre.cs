using UnityEngine;

/// <summary>
/// Tells that a pack is downloading (alert DownLoadInfo; "1" when it is the tapped machine's own
/// pack, "0" when another machine's pack holds the download): the pack's name and how far the
/// download is. Close and Escape close it with Cancel; the download goes on.
/// </summary>
public class DownLoadInfo_pre : ViewBase, AlertHandler, EventHandler
{
	public UILabel NameLab;
	public UILabel ProgressLab;

	void Start()
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		NameLab.text = m_ControlMgr.m_ResHelper.V_DownLoadName;
	}

	void Update()
	{
		if (m_ControlMgr.m_ResHelper.downRes != null)
		{
			ProgressLab.text = (m_ControlMgr.m_ResHelper.downRes.progress * 100).ToString("n0") + "%";
		}
	}

	public void F_ShowAlert(string Parameter)
	{
	}

	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}
	}

	private void OnClickClose()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel);
	}
}
