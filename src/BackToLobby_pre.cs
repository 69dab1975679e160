/*
 * Asks the player to confirm leaving for the lobby and reports the answer to the alert manager.
 * OnClickYes returns OK, while the close button, Esc and F_ClosedAlert all return forgo. Both
 * paths play CloseSound only when effects are on, and unregister from events before setting the
 * result.
 */
using System;
using UnityEngine;

public class BackToLobby_pre : ViewBase,AlertHandler,EventHandler
{

    public void F_ShowAlert(string Parameter)
    {

    }

    void Start()
    {
        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
    }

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

    private void OnClickYes()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }

        UnregisterObjEvent(this);
   
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.OK,string.Empty,string.Empty);
    }

    public AudioClip CloseSound;

    private void OnClickClose()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }

        UnregisterObjEvent(this);

        // Returning forgo rather than OK lets the caller tell a dismissal apart from a confirmed
        // exit.
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
    }
}
