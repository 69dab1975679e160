/*
 * Settings panel showing the Facebook account, the user id, and the notification and sound
 * switches. Start runs CheckSet to read the current sound volume and push-notification state into
 * two flags, then ShowSetInfo draws sprites and labels from those flags. Each toggle flips its
 * flag, applies it and redraws. ShowSetInfo also sends a ChangeSound event with 1 or 0 on every
 * redraw, including after a notification toggle.
 */
using System;
using UnityEngine;

public class SettingGame_pre : ViewBase,AlertHandler,EventHandler
{

    public void F_ShowAlert(string Parameter)
    {

    }

    public UISprite FBAccountBG;

    public UISprite SoundBG;

    public UILabel SoundStr;

    public UISprite NotifBG;

    public UILabel NotifStr;


    public UILabel AccountStr;
    public UILabel MIDStr;
    public UILabel VersionStr;

    void Start()
    {

        safeUseDB();

        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

        CheckSet();

        ShowSetInfo();
  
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

    /// <summary>
    /// Both flags start false; CheckSet only ever sets them to true.
    /// </summary>
    private bool m_IsNotifOpen;
    private bool m_IsSoundOpen;

    
    /// <summary>
    /// m_ConFB is shown when not logged in to Facebook and m_SwitchFB when logged in; m_OnSet and
    /// m_OffSet mark a switch as on or off.
    /// </summary>
    private string m_ConFB = "SetFb";
    private string m_SwitchFB = "SetSwitch";
    private string m_OnSet = "SetNo";
    private string m_OffSet = "SetOf";

    private void CheckSet()
    {
        // Sound counts as on whenever the background volume is above zero; the effect volume is
        // not checked.
        if (m_ControlMgr.m_SoundMgr.V_BGSoundVolume > 0)
        {
            m_IsSoundOpen = true;
        }

        if (m_ControlMgr.m_PhoneHelper.F_GetGcmState())
        {
            m_IsNotifOpen = true;
        }
    }

    private void ShowSetInfo()
    {

        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
        {
            FBAccountBG.spriteName = m_SwitchFB;

            AccountStr.text = m_ControlMgr.m_DBMgr.m_LvDB.V_UserNickName;
        }
        else
        {
            FBAccountBG.spriteName = m_ConFB;

            // A stored nickname of "0" means none is saved, so the label falls back to string
            // 10195 followed by the user id.
            if(m_ControlMgr.m_DBMgr.m_SettingDB.V_FBNickName != "0")
            {
                AccountStr.text = m_ControlMgr.m_DBMgr.m_SettingDB.V_FBNickName;
            }
            else
            {
                AccountStr.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10195)) + m_ControlMgr.m_DBMgr.m_LvDB.V_UserId;
            }
            
        }

        MIDStr.text = m_ControlMgr.m_DBMgr.m_LvDB.V_UserId;

        // Both switches share the on and off texts 60040 and 60041.
        if (m_IsNotifOpen)
        {
            NotifBG.spriteName = m_OnSet;

            NotifStr.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(60040));
        }
        else
        {
            NotifBG.spriteName = m_OffSet;

            NotifStr.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(60041));
        }

        if (m_IsSoundOpen)
        {
            SoundBG.spriteName = m_OnSet;

            SoundStr.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(60040));
            
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ChangeSound,1, null);
        }
        else
        {
            SoundBG.spriteName = m_OffSet;

            SoundStr.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(60041));
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ChangeSound,0, null);
        }
    }


    private void OnClickFB()
    {
        // When already logged in, the saved ids and nickname are reset to "0", the login state and
        // bet info are cleared, and Facebook is logged out before login is offered again.
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedUserId = "0";

            m_ControlMgr.m_DBMgr.m_SettingDB.V_FBNickName = "0";

            m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedFBId = "0";


            m_ControlMgr.m_DBMgr.m_SettingDB.F_FBUserLogin(false, "0");

            m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState = EM_AccoutStyle.None;

            m_ControlMgr.m_DBMgr.m_SettingDB.F_CleanUseBetInfo();

            FB.Logout();

            m_ControlMgr.m_FbHelper.FB_CallFBLogin(null);
        }
        else
        {
            m_ControlMgr.m_FbHelper.FB_CallFBLogin(null);
        }
    }

    private void OnClickNotif()
    {
        m_IsNotifOpen = !m_IsNotifOpen;

        // Redraws before the new state is passed to F_SetGcmState.
        ShowSetInfo();

        m_ControlMgr.m_PhoneHelper.F_SetGcmState(m_IsNotifOpen);
      
    }

    private void OnClickSound()
    {

        m_IsSoundOpen = !m_IsSoundOpen;

        // Sound and effects are switched together, in both the settings DB and the SoundMgr
        // volumes. Turning sound off therefore also silences CloseSound, because OnClickClose
        // checks V_Effect.
        if (m_IsSoundOpen)
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.V_Sound = 1;

            m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect = 1;

            m_ControlMgr.m_SoundMgr.V_BGSoundVolume = 1;
           
            m_ControlMgr.m_SoundMgr.V_EffSoundVolume = 1;
        }
        else
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.V_Sound = 0;

            m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect = 0;

            m_ControlMgr.m_SoundMgr.V_BGSoundVolume = 0;
           
            m_ControlMgr.m_SoundMgr.V_EffSoundVolume = 0;
        }

        ShowSetInfo();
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
