/*
 * Shows a two-page respin start popup. Start fills the first page with V_RespinAll minus one and
 * the mission icon, then arms a 2.5-second timer. F_ShowAlert("1") switches to the second page
 * with a background or icon and a progress count, then arms a 3-second timer. Either timer, an
 * EscCloseAlert event or closing the alert ends in OnClickStart. OnClickStart stops sound,
 * unregisters, returns OK and frees the "icon" atlas entries.
 */
using UnityEngine;

public class ReSpinStart_pre : ViewBase,AlertHandler,EventHandler {

    # region Object
    public GameObject FirstObj;
    public GameObject SecondObj;
    public UILabel FreeSpinNumTitle;
    public UILabel FreeSpinNum;
    public UISprite MissionIcon;
    public UILabel FreeSpinNumTitle2;
    public UILabel FreeSpinNum2;
    public UISprite MissionIcon2;

    //UI and Scale
    public UISprite BGUp;
    #endregion 

    # region Sound
    public AudioClip SoundEff;
    /// <summary>
    /// Stays null when effects are off, so the close path checks it before stopping.
    /// </summary>
    AudioSource m_EffSource;
    public AudioClip CloseSound;
    #endregion

   

    #region Parameter
    /// <summary>
    /// Each flag and counter pair is one timer, and m_Time and m_Time2 are their limits in seconds.
    /// </summary>
    bool m_Ifdelay;
    float m_TimeGo;
    bool m_Ifdelay2;
    float m_TimeGo2;
    float m_Time = 2.5f;
    float m_Time2 = 3f;
    #endregion

    #region System
    // Use this for initialization
    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert,this);
        // If F_ShowAlert("1") has already armed the second timer, the first page is not set up.
        if (!m_Ifdelay2)
        {
            // One is subtracted from V_RespinAll, e.g. 6 shows "5".
            FreeSpinNum.text = (ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinAll - 1).ToString();
            if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != (int)EM_ControlState.close)
            {
                m_EffSource = ViewBase.m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(SoundEff, false);
            }
            string SrcStr = "icon/" + ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name + ".png";
            // The icon loads only if the file exists in resources, but the scale is applied either
            // way.
            if (ViewBase.m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(SrcStr))
            {
                Texture2D MyPng = ViewBase.m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(SrcStr);
                ViewBase.m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIcon, SrcStr, MyPng, "AllPngWH", "icon");
            }
            MissionIcon.transform.localScale = new Vector3(250, 250, 1);
            m_Ifdelay = true;
        }
    }

    void Update()
    {
        if (m_Ifdelay)
        {
            // Each timer fires OnClickStart once, then clears its flag and resets its counter.
            m_TimeGo += Time.deltaTime;
            if (m_TimeGo > m_Time)
            {
                m_Ifdelay = false;
                m_TimeGo = 0;
                OnClickStart();
            }
        }
        if (m_Ifdelay2)
        {
            m_TimeGo2 += Time.deltaTime;
            if (m_TimeGo2 > m_Time2)
            {
                m_Ifdelay2 = false;
                m_TimeGo2 = 0;
                OnClickStart();
            }
        }
    }

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
            OnClickStart();
        }
    }
    #endregion

    #region Function

    void OnClickStart()
    {
        if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != (int)EM_ControlState.close)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }
        if (m_EffSource != null)
        {
            m_EffSource.Stop();
        }
        // After unregistering, later EscCloseAlert events no longer reach this view.
        UnregisterObjEvent(this);
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.OK, string.Empty, string.Empty);
        // Releases the atlas entries tagged "icon" that the mission icon and background were
        // loaded into.
        m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("icon",false);
    }
    public void F_ShowAlert(string Parameter)
    {
        // Only the parameter "1" does anything.
        if (Parameter == "1")
        {
            string BackGroundStr = string.Empty;
            // A non-empty V_RespinLab picks ReSpinBG2. When V_RespinNum differs from V_RespinAll -
            // 1, the count label is centred; otherwise title 10300 shows the total.
            if (ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinLab != string.Empty)
            {
                BackGroundStr = "ReSpinBG2";
                if (ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum != ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinAll - 1)
                {
                    FreeSpinNum2.transform.localPosition = Vector3.zero;
                }
                else
                {
                    FreeSpinNumTitle2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10300), (ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinAll - 1).ToString());
                    FreeSpinNumTitle2.enabled = true;
                }
            }
            else
            {
                BackGroundStr = "ReSpinBG";
            }
            string MyLock = ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
            // If a res-pack texture exists for this mission, it replaces BGUp; otherwise the title
            // and mission icon are shown instead.
            Texture2D MyLockTexture = ViewBase.m_ControlMgr.m_ResHelper.F_GetTextureInResPack(MyLock, BackGroundStr);
            if (MyLockTexture != null)
            {
                ViewBase.m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(BGUp, BackGroundStr, MyLockTexture, "AllPngWH", "icon");
                BGUp.MakePixelPerfect();
            }
            else
            {
                FreeSpinNumTitle.enabled = true;
                string SrcStr = "icon/" + ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name + ".png";
                if (ViewBase.m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(SrcStr))
                {
                    Texture2D MyPng = ViewBase.m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(SrcStr);
                    ViewBase.m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIcon2, SrcStr, MyPng, "AllPngWH", "icon");
                }
                MissionIcon2.transform.localScale = new Vector3(250, 250, 1);
            }
            FirstObj.SetActive(false);
            SecondObj.SetActive(true);
            // With V_RespinAll 6 and V_RespinNum 3, string 10283 gets "3" and "5" as its two
            // arguments.
            FreeSpinNum2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10283)
                , (ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinAll - ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum).ToString() ,(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinAll - 1).ToString());
            if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != (int)EM_ControlState.close)
            {
                m_EffSource = ViewBase.m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(SoundEff, false);
            }
            m_Ifdelay2 = true;
        }
    }
    //关闭警告窗口
    public void F_ClosedAlert()
    {
        // Closing the alert runs the same close as the timers.
        safeUseDB();
        OnClickStart();
    }
    #endregion
}
