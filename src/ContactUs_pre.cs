/*
 * Contact panel that opens email or the like page through the phone helper. It closes through
 * OnClickClose, which is reached from the close button, the Esc event and F_ClosedAlert. Closing
 * plays CloseSound when effects are on, unregisters the handler and reports forgo.
 */
using System;
using UnityEngine;

public class ContactUs_pre : ViewBase,AlertHandler,EventHandler
{
    void Start()
    {
        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
    }

    public void F_ShowAlert(string Parameter)
    {
    }

    public AudioClip CloseSound;

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
            OnClickClose();
        }
    }

    public void F_ClosedAlert()
    {
        safeUseDB();

        OnClickClose();
    }
 

    private void OnClickEmail()
    {
        m_ControlMgr.m_PhoneHelper.F_SendEmail();

        // Records a click_help tracking event after the email is opened.
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_help", "CLICK", "UI", 1);
    }

    private void OnClickClose()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }

        UnregisterObjEvent(this);

        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty,string.Empty);
    }

    private void OnClickFB()
    {
        m_ControlMgr.m_PhoneHelper.F_LikeUs();
    }

    private void OnEnable()
    {
        // Only writes a log message; nothing else runs on enable.
        Debug.Log("查询fb状态");
    }
    
}
