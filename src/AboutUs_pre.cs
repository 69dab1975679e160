/*
 * Shows an about panel whose text is a localized template filled in with the game version, plus
 * buttons that pass liking, support and email on to the phone helper. Start registers for the Esc
 * close event. Esc, F_ClosedAlert and the close button all end in OnClickClose, which unregisters
 * the handler and reports Cancel to the alert manager.
 */
using System;
using UnityEngine;

public class AboutUs_pre : ViewBase,AlertHandler,EventHandler
{


    public void F_ShowAlert(string Parameter)
    {

    }

    public void F_ClosedAlert()
    {
        safeUseDB();

        OnClickClose();
         
    }

    public UILabel CopyInfo;

    void Start()
    {
        safeUseDB();

        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

        // String 10037 is used as a format template, so any {0} placeholder in it receives
        // V_gameVerSetting.
        string tmpHtml = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10037), m_ControlMgr.m_PhoneHelper.V_gameVerSetting);

        CopyInfo.text = tmpHtml;

    }

    public AudioClip CloseSound;

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
            OnClickClose();
        }
    }

    private void OnClickClose()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }

        // Unregistering comes before the result is set, so a later Esc event no longer reaches
        // this closed panel.
        UnregisterObjEvent(this);

        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
    }

    private void OnClickFBLike()
    {
        m_ControlMgr.m_PhoneHelper.F_LikeUs();
    }

    private void OnClickSupport()
    {
        m_ControlMgr.m_PhoneHelper.F_SupportUser();
    }

    private void OnClickEmail()
    {
        m_ControlMgr.m_PhoneHelper.F_SendEmail();
    }
}
