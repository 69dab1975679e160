using UnityEngine;

/// <summary>
/// Asks whether to download a machine's resource pack (alert DownLoadConfirm; the parameter is the
/// machine's name). Yes closes with OK, on which the tile starts the download; Close and Escape
/// close with Cancel.
/// </summary>
public class DownLoadConfirm_pre : ViewBase, AlertHandler, EventHandler
{
	public UILabel NameLab;

	private string m_MissionName = string.Empty;

	void Start()
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		NameLab.text = m_MissionName;
	}

	public void F_ShowAlert(string Parameter)
	{
		m_MissionName = Parameter;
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

	private void OnClickYes()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.OK);
	}

	private void OnClickClose()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel);
	}
}
