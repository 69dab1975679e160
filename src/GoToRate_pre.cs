/*
 * Rate prompt. OnClickOk marks the store page as visited, opens it through the phone helper,
 * records the first rating once, and then closes like the other exits. Every close plays
 * CloseSound when effects are on, unregisters the Esc handler and reports forgo.
 */
using System;
using UnityEngine;

public class GoToRate_pre : ViewBase,AlertHandler,EventHandler
{

    void Start()
    {
        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
    }

    private void OnClickOk()
    {
        m_ControlMgr.m_DBMgr.m_SettingDB.V_IsVistPlay = true;

        m_ControlMgr.m_PhoneHelper.F_GotoPlayLike();


        // V_IfRate is a string flag. Setting it to "1" before calling F_GetRateUsResult2 means
        // later clicks skip that call.
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IfRate != "1")
        {
            m_ControlMgr.m_DBMgr.m_LvDB.V_IfRate = "1";

            m_ControlMgr.m_DBMgr.m_SettingDB.F_GetRateUsResult2();
        }

        OnClickClose();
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

        UnregisterObjEvent(this);

        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
    }

    public void F_ShowAlert(string Parameter)
    {

    }

    public void F_ClosedAlert()
    {
        safeUseDB();

        OnClickClose();
    }
}
