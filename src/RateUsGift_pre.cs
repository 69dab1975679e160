/*
 * Rate-us reward alert. Every exit, whether Collect, close, Esc or F_ClosedAlert, goes through
 * OnClickClose, so the reward is granted however the alert is dismissed.
 */
using System;
using UnityEngine;

public class RateUsGift_pre : ViewBase,AlertHandler,EventHandler
{

    public void F_ShowAlert(string Parameter)
    {

    }

    public AudioClip CloseSound;

    void Start()
    {

        safeUseDB();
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

    private void OnClickCollect()
    {
        OnClickClose();
    }

    private void OnClickClose()
    {

        // Sends 5000 in an OnlyAddCoinAdmin event and adds the same 5000 through
        // F_ChangePlayerPointOnly; each call of OnClickClose repeats both.
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, (int)5000, true);

        m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPointOnly(5000);

        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }

        UnregisterObjEvent(this);

        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
    }
}
