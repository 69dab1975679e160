/*
 * Quit confirmation. OnClickYes quits the application through Application.Quit. The close button,
 * Esc and F_ClosedAlert close the alert with a forgo result, after playing CloseSound when effects
 * are on and unregistering from events.
 */
using System;
using UnityEngine;

public class QuitConfirm_pre : ViewBase, AlertHandler, EventHandler 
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

    public AudioClip CloseSound;

    public void F_ClosedAlert()
    {
        safeUseDB();

        OnClickClose();
    }

    private void OnClickYes()
    {
        // Quits without reporting a result to the alert manager; Application.Quit has no effect in
        // the editor.
        Application.Quit();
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
}
