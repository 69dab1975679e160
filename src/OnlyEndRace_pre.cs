/*
 * Short end-of-race notice that plays SoundEff on opening and keeps its AudioSource so that
 * closing can stop it. Every exit goes through OnClickClose, which plays CloseSound when effects
 * are on, stops SoundEff, unregisters and reports forgo. OnClickOther also clears the loaded
 * resource packs and switches scene.
 */
using System;
using UnityEngine;

public class OnlyEndRace_pre : ViewBase,AlertHandler,EventHandler
{
    void Start()
    {
        safeUseDB();

        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);


        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            // Set only when effects are on; otherwise it stays null and OnClickClose skips Stop.
            m_EffSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(SoundEff, false);
        }

        setInfo();
    }

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
            OnClickClose();
        }
    }

    public AudioClip SoundEff;
    private AudioSource m_EffSource;

    public AudioClip CloseSound;

    /// <summary>
    /// m_IfDestory and m_DestoryTimeGo drive a three-second automatic close in UpDate.
    /// </summary>
    private bool m_IfDestory = true;
    private float m_DestoryTimeGo = 3f;

    private void setInfo()
    {
    }

    public void F_ShowAlert(string Parameter)
    {

    }

    private void UpDate()
    {
        if (m_IfDestory)
        {
            // Each call subtracts the frame time. The flag is cleared before closing, so the close
            // runs only once.
            m_DestoryTimeGo -= Time.deltaTime;

            if (m_DestoryTimeGo <= 0)
            {
                m_IfDestory = false;
                OnClickClose();
            }
        }
       
    }

    public void F_ClosedAlert()
    {
        safeUseDB();

        OnClickClose();
    }
    private void OnClickBackGame()
    {
        

        OnClickClose();
    }

    private void OnClickClose()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }

        if (m_EffSource != null)
        {
            m_EffSource.Stop();
        }
        UnregisterObjEvent(this);

        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
    }

    private void OnClickOther()
    {
        OnClickClose();

        // Runs after the alert has reported its result, then loads the "Scence" scene.
        m_ControlMgr.m_ResHelper.F_CleanAllLoadResPack();

        m_ControlMgr.m_DBMgr.F_ChangeScence("Scence", false, true, false);
    }

}
