/*
 * Runs one mission tile in a level-select list. It builds an icon child and shows the mission's
 * lock, race countdown, jackpot and resource-pack download state, then starts the level when the
 * tile is tapped. F_InitMission must run before Start, because it registers the event handlers and
 * fetches the m_missionInfo record that Start and Update read. Update drives several timers: the
 * jackpot count-up, a throttled icon download retry, delayed tracking calls after a pack download
 * ends, the per-second race countdown, the delayed scene change on entry, and polling for the icon
 * picture. The pack download callback only sets flags, and Update turns them into UI changes on a
 * later frame.
 */
using System;
using System.Collections.Generic;

public class MissionBox_pre : ViewBase, EventHandler
{
    //JackPot
    public UnityEngine.GameObject JackPot;
    public UILabel JackPotValue;
    public UnityEngine.GameObject Hand;
    public UnityEngine.GameObject Hand2;

    //ICON预置
    public UnityEngine.GameObject MissionIconPre;
    /// <summary>
    /// Component on the icon clone made by CreaMissionIcon; callers test it and rebuild the clone
    /// when it is missing or destroyed.
    /// </summary>
    private Img_MissionIcon_pre MissionIconScp;

    //Lock
    public UnityEngine.GameObject LockObj;
    public UILabel UnLockInfo;

    //Race
    public UnityEngine.GameObject RacePanel;
    public UISprite RacePanelBG;
    public UILabel PoolNum;
    public UILabel PlayerNum;
    public UILabel CloseTime;
    public UISlider CloseSlider;
    public UISprite SliderFontImg;

    //Box
    public UnityEngine.BoxCollider TouchBox;

    //下载情况
    public UnityEngine.GameObject DownObj;
    public UILabel DownObjLab;
    public UISprite NeedDownImg;
    public UISlider DownLoadSlider;
    public UISprite FeatureGameIcon;
    public UISprite NewGameIcon;
    public UISprite HighRollerIcon;
    public UISprite HotIcon;
    public UISprite VipIcon;
    public UISprite FixBet;

    //关卡进去动画
    public MissionAnim_pre MissionAnim;
    public UnityEngine.AudioClip EnterSound;
    public UnityEngine.AudioClip NotEnterSound;

    //设置关卡图集
    public UIAtlas IconAtlas;
    public UIAtlas PrefabIconAtlas;

    //地址
    private string m_FullTime = "RaceTimeFont";
    private string m_LittleTime = "RaceTimeYello";
    private string m_LessTime = "RaceTimeRed";

    /// <summary>
    /// Stays empty until the first ReFreshAllMissionInfo call; that method treats an empty previous
    /// value as a first assignment rather than a change.
    /// </summary>
    private string m_MissionIconPath = string.Empty;
    private string m_MissionIconAniPath = string.Empty;
    private string m_MissionResPackPath = string.Empty;

    //Icon位移动画延时
    private float m_IconAniStartTime = 10.0f;

    //**变量**//
    //下载完成标记
    private bool m_IsDownFinsh = false;
    //下载被中断标记
    private bool m_IsDownAbort = false;
    //下载包是否存在标记
    private bool m_IsResPackExits = false;

    /// <summary>
    /// Null when the mission DB has no record at m_Index; most methods check this before use, and
    /// Start then leaves the tile in its coming-soon state.
    /// </summary>
    private MissionDB.MissionInfo m_missionInfo;
    /// <summary>
    /// Holds fractional seconds between race countdown steps; each whole second taken from it
    /// lowers CloseTime by one.
    /// </summary>
    private float m_Refresh;
    private int m_Index;
    private int m_GroupIndex;

    //关卡进去动画标记
    private bool m_DownLoadedLevelAni = false;
    //进关延时入关
    private bool m_delayEnter = false;
    /// <summary>
    /// Seconds between LoadResFinsh_CallBack setting m_delayEnter and the scene change that Update
    /// performs.
    /// </summary>
    private float m_delayEnterTime = 0.1f;
    private float m_delayEnterTimeGo = 0;
    //Icon显示
    private bool m_IfShowIcon = false;
    private bool m_IfIconShowed = false;
    /// <summary>
    /// Poll interval for ShowIconTexture. ShowMissonIcon sets the elapsed counter to 2, which is
    /// above 0.5, so the first check runs on the very next Update.
    /// </summary>
    private float m_CheckIconTime = 0.5f;
    private float m_checkIconTimeGo = 0.5f;
    private string m_IconId = string.Empty;
    //Icon呼吸灯
    public UnityEngine.GameObject IconEffPre;
    private UnityEngine.GameObject m_IconEff;
    //下载资源等待时间
    private bool m_IfDelayDownLoad = false;
    /// <summary>
    /// m_DelayDownLoadTime is 0, so any frame with positive deltaTime passes the check in Update; a
    /// deferred icon download is retried each frame until a slot frees.
    /// </summary>
    private float m_DelayDownLoadGo = 0;
    private float m_DelayDownLoadTime = 0;
    //JackPot
    private double m_JackPotValue = 0;
    /// <summary>
    /// Speed is in units per second. ReFreshMissionJackPot picks it so the shown value reaches
    /// AllJackPotMega after m_StartJackPotTime seconds.
    /// </summary>
    private double m_JackPotValueSpeed = 0;
    private bool m_IfStartJackPot = false;
    private float m_StartJackPotTime = 20f;
    private float m_StartJackPotGo = 0;

    //装饰相关
    private int i = 0;
    //时间
    private bool m_IfDelaySend = false;
    /// <summary>
    /// Countdowns in seconds for the tracking calls made after a pack download succeeds or is
    /// aborted; each is reset to 20 after it fires.
    /// </summary>
    private float DelayTime = 20f;
    private bool m_IfDelaySendPause = false;
    private float DelayTimePause = 20f;
    /// <summary>
    /// True only while a missionInfoOk event with parameter 1 is being handled, so
    /// ReFreshAllMissionInfo broadcasts its own missionInfoOk(2) at most once per refresh.
    /// </summary>
    private bool m_IfMissionBox1 = false;

    /// <summary>
    /// Must run before Start. It subscribes this tile to five events and caches the record for this
    /// index, which may be null.
    /// </summary>
    public void F_InitMission(int index, int groupIndex)
    {
        RegisterEventHandle(EM_GAMEEVENT.missionInfoOk, this);
        RegisterEventHandle(EM_GAMEEVENT.DownLoadComplete, this);
        RegisterEventHandle(EM_GAMEEVENT.NewPlayerNotice, this);
        RegisterEventHandle(EM_GAMEEVENT.JackPotMissonOk, this);
        RegisterEventHandle(EM_GAMEEVENT.OnClickMissionInWindow, this);

        m_Index = index;
        m_GroupIndex = groupIndex;
        // Later handlers fetch the record again by m_Index, so the cached copy is replaced
        // whenever those events arrive.
        m_missionInfo = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByIndex(index);
    }

    //装饰关卡动画
    public void MissionPlayAnim()
    {
        // Counts calls and plays the tile animation only after IsExitsMissionIconAniTexture has
        // loaded the animation atlas and set m_DownLoadedLevelAni.
        if (m_missionInfo != null)
        {
            i++;
            if (m_DownLoadedLevelAni)
            {
                MissionAnim.F_StartPlay();
            }
        }
    }

    //装饰关卡消除动画
    public void MissionStopAnim()
    {
        MissionAnim.StopPlay();
    }



    // Use this for initialization
    void Start()
    {
        // Every tile's Start resets the shared V_IconIndex on the mission DB to 0.
        m_ControlMgr.m_DBMgr.m_MissionDB.V_IconIndex = 0;

        if (m_missionInfo != null)
        {
            // The icon child is created first so that ReFreshAllMissionInfo below has a component
            // to set the picture on.
            CreaMissionIcon();

            //是否半年关注
            if (m_missionInfo.IsCome)
            {
                // Coming-soon tiles turn off touch and hide the lock, race and download panels.
                MissionComingSoon();
            }

            //JackPot
            if (m_missionInfo.AllJackPotMega >= 0)
            {
                // A negative AllJackPotMega hides the jackpot panel; zero or more starts the
                // animated count-up.
                ReFreshMissionJackPot();
            }
            else
            {
                JackPot.SetActive(false);
            }

            //初始化关卡基本信息与是否解锁
            //初始化贴图与竞赛是否显示
            ReFreshAllMissionInfo();

            //显示新手教程
            if (m_missionInfo.name == m_ControlMgr.m_DBMgr.m_SettingDB.F_GetNextLevel())
            {//如果为非首次，那么根据应该解锁的关卡名称，提示
                // Shows the second pointer hand only on the tile whose name matches the next-level
                // name saved in settings.
                Hand2.SetActive(true);
            }
        }
        else
        {
            // Without a record the tile still gets an icon child, but it cannot be touched and
            // shows no panels.
            CreaMissionIcon();
            MissionComingSoon();
        }

        //贴图消失动画时间延迟
        if (m_missionInfo != null)
        {
            // Offsets the delay by mission position, e.g. Index 3 gives 10 + 3 × 0.2 = 10.6
            // seconds.
            m_IconAniStartTime += m_missionInfo.Index * 0.2f;
        }
    }

    void Update()
    {
        #region JackPot增长

        // Jackpot count-up: the value rises linearly each frame and is set to the exact target
        // after m_StartJackPotTime seconds.
        if (m_IfStartJackPot)
        {
            m_StartJackPotGo += UnityEngine.Time.deltaTime;

            // For example, from 1,000,000 toward 2,000,000 at 50,000 per second, a 0.02 s frame
            // adds 1,000.
            m_JackPotValue += UnityEngine.Time.deltaTime * m_JackPotValueSpeed;

            if (m_StartJackPotGo > m_StartJackPotTime)
            {
                // Setting the value directly clears any drift or overshoot left by adding
                // frame-sized steps.
                m_JackPotValue = m_missionInfo.AllJackPotMega;
                m_IfStartJackPot = false;
                m_StartJackPotGo = 0f;
            }

            //=====文字转换=====//
            JackPotValue.text = m_JackPotValue.ToString("n0");
        }
        #endregion

        //下载资源等待时间
        if (m_IfDelayDownLoad)
        {
            // Retry of an icon download that ShowMissionIcon deferred because too many icon
            // downloads were running.
            m_DelayDownLoadGo += UnityEngine.Time.deltaTime;

            if (m_DelayDownLoadGo > m_DelayDownLoadTime)
            {
                m_DelayDownLoadGo = 0;

                // A download starts only while the shared count is at most IconDownLoadMax; it is
                // incremented here and decremented in LoadIconFinsh_CallBack.
                if (m_ControlMgr.m_ResHelper.IconDownLoadNum <= m_ControlMgr.m_ResHelper.IconDownLoadMax)
                {
                    m_IfDelayDownLoad = false;

                    m_ControlMgr.m_ResHelper.IconDownLoadNum++;

                    // Passes LoadIconFinsh_CallBack so that completion frees the slot and runs
                    // ShowMissionIcon again.
                    m_ControlMgr.m_ResHelper.F_DownLoadFile(m_missionInfo.IconUrl, this.m_MissionIconPath, this.LoadIconFinsh_CallBack);
                }
                else
                {
                    m_IfDelayDownLoad = true;
                }
            }
        }


        //发送下载时间
        if (m_IfDelaySend)
        {
            // Set by a successful pack download. The timing track is sent 20 seconds later, and
            // only if a download start time was recorded.
            DelayTime -= UnityEngine.Time.deltaTime;

            if (DelayTime < 0)
            {
                DelayTime = 20;
                m_IfDelaySend = false;

                if (m_ControlMgr.m_PhoneHelper.m_StartTimeLelDownload != 0)
                {
                    m_ControlMgr.m_PhoneHelper.GetTimingTrackLelDownload();
                }

            }
        }

        //发送暂停下载事件
        if (m_IfDelaySendPause)
        {
            // Set by an aborted pack download; the exception track is sent 20 seconds later.
            DelayTimePause -= UnityEngine.Time.deltaTime;

            if (DelayTimePause < 0)
            {
                DelayTimePause = 20;
                m_IfDelaySendPause = false;

                m_ControlMgr.m_PhoneHelper.GetExceptionTrack("error_download", false);
            }
        }

        //进入关卡等待时间
        if (m_delayEnter)
        {
            // Entry runs after a short delay. Saving the mission time, tracking and the sound
            // change all come before F_ChangeScence, which leaves this scene.
            m_delayEnterTimeGo += UnityEngine.Time.deltaTime;

            if (m_delayEnterTimeGo > m_delayEnterTime)
            {
                m_delayEnter = false;
                m_delayEnterTimeGo = 0;
                var dateTimeList = new List<int>();
                // Saves the current date-time list under this mission's Id before the game scene
                // loads.
                dateTimeList = m_ControlMgr.m_ResHelper.F_GetDateTime();
                m_ControlMgr.m_DBMgr.m_SettingDB.F_SaveMissionRes(m_missionInfo.Id, dateTimeList);

                m_ControlMgr.m_PhoneHelper.GetTimingTrackLelLoadingStart();
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ChangeSound, 0, null);
                m_ControlMgr.m_DBMgr.F_ChangeScence("Game", false, false, false);

            }
        }

        #region 比赛倒数时间
        if (m_missionInfo != null)
        {
            // Counts the race down in whole seconds. Subtracting 1 keeps the remainder, e.g. 0.98
            // + 0.05 = 1.03 leaves 0.03 toward the next step.
            if (m_missionInfo.isRace == true)
            {
                //==================
                //进入竞赛的时候现实中的时间如果没停止就刷新
                //==================
                m_Refresh += UnityEngine.Time.deltaTime;
                if (m_Refresh >= 1)
                {
                    m_Refresh -= 1;
                    m_missionInfo.CloseTime--;
                    // When CloseTime reaches zero, isRace is cleared, so the ShowMissionInfo call
                    // right after hides RacePanel and the countdown stops.
                    if (m_missionInfo.CloseTime <= 0)
                    {
                        m_missionInfo.isRace = false;
                    }
                    ShowMissionInfo();
                }
            }
        }
        #endregion


        //检测是否下载UI开关
        CheckIsDownShow();

        //下载结束后刷新下载显示
        if (m_IsDownFinsh)
        {
            // Consumes the flag set by DownLoadFinsh_CallBack, so each callback is handled on
            // exactly one frame.
            m_IsDownFinsh = false;

            if (m_IsDownAbort)
            {
                m_IsDownAbort = false;
                // An aborted download shows an error alert, passing the numeric code as a string.
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, 99999.ToString(), null, string.Empty, true);
            }

            // Recomputes m_IsResPackExits and the download widgets now that the pack may exist.
            ShowMissionDownLoad();
        }

        //视图正常显示后激活显示检测
        if (m_IfShowIcon)
        {
            // Polls ShowIconTexture every m_CheckIconTime seconds. Success stops the polling;
            // failure resets the timer to wait one more interval.
            if (m_checkIconTimeGo >= m_CheckIconTime)
            {
                m_IfIconShowed = ShowIconTexture();

                if (m_IfIconShowed)
                {
                    m_IfShowIcon = false;
                }
                else
                {
                    m_checkIconTimeGo = 0;
                }
            }
            else
            {
                m_checkIconTimeGo += UnityEngine.Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Handles only the events registered in F_InitMission. Parameter1 is unboxed as int for most
    /// events and cast to string for OnClickMissionInWindow, so a different boxed type throws
    /// InvalidCastException.
    /// </summary>
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.missionInfoOk)
        {
            // Only parameter 1 triggers a refetch. This class broadcasts missionInfoOk with 2, so
            // tiles ignore each other's broadcasts.
            if ((int)Parameter1 == 1)
            {
                // Sets the flag around the refresh so that at most one follow-up missionInfoOk(2)
                // is sent, and clears it afterwards in case no icon path changed.
                m_IfMissionBox1 = true;
                // 重新获取关卡信息，并刷新
                m_missionInfo = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByIndex(m_Index);
                if (m_missionInfo != null)
                {
                    ReFreshAllMissionInfo();
                }
                m_IfMissionBox1 = false;
            }
        }
        //接收到下载完成的消息，显示
        else if (EventId == EM_GAMEEVENT.DownLoadComplete)
        {
            // Any DownLoadComplete event is treated as a successful finish by passing "1".
            DownLoadFinsh_CallBack("1");
        }
        //接受到JackPot刷新的消息
        else if (EventId == EM_GAMEEVENT.JackPotMissonOk)
        {
            // Only parameter 0 refreshes the jackpot; other values are ignored.
            if ((int)Parameter1 == 0)
            {
                //显示
                m_missionInfo = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByIndex(m_Index);
                if (m_missionInfo != null)
                {
                    if (m_missionInfo.AllJackPotMega >= 0)
                    {
                        ReFreshMissionJackPot();
                    }
                    else
                    {
                        JackPot.SetActive(false);
                    }
                }
            }
        }
        //触发关卡
        else if (EventId == EM_GAMEEVENT.OnClickMissionInWindow)
        {
            m_missionInfo = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByIndex(m_Index);
            if (m_missionInfo != null)
            {
                // Every tile receives this event. Comparing the Id string limits the tap to the
                // matching tile.
                if ((string)Parameter1 == m_missionInfo.Id.ToString())
                {
                    OnClick();
                }
            }
        }
        //新手期进入关卡
        else if (EventId == EM_GAMEEVENT.NewPlayerNotice)
        {
            // Runs only for parameters 0 and 1 with a record present. It points the player at the
            // first tile, or at the second tile when the first record has a non-zero isNew.
            if ((int)Parameter1 == 0 && (int)Parameter2 == 1 && m_missionInfo != null)//是否成功解析了登陆帐户,根据情况，如果有新关卡，就要检测有没可以解锁的关卡，并让他进入
            {
                if (m_missionInfo.Index == 0)
                {
                    if (m_missionInfo.isNew == 0)
                    {
                        // Moves the tile to local z -70, keeping x and y, and turns off
                        // UIDragPanelContents so the tile no longer forwards drags to its panel.
                        this.transform.localPosition = new UnityEngine.Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, -70);
                        gameObject.GetComponent<UIDragPanelContents>().enabled = false;
                        // Tutorial tracking is sent only when novice tips are 0 and the player is
                        // at level 1.
                        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0 && m_ControlMgr.m_DBMgr.m_LvDB.V_Level == 1)
                        {
                             m_ControlMgr.m_PhoneHelper.GetEventTrack("5_ChooseGame", "TutorialStep", "Tutorial", 1);
                             m_ControlMgr.m_PhoneHelper.GetEventTrack("5_ChooseGameCoins", "TutorialCoins", "Tutorial", m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint);
                        }
                        Hand.SetActive(true);
                    }

                }
                else if (m_missionInfo.Index == 1)//如果出来新的关卡{
                {
                    // Reads record 0 directly, because the second tile's pointer depends on the
                    // first mission's isNew value.
                    if (m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByIndex(0).isNew != 0)
                    {
                        this.transform.localPosition = new UnityEngine.Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, -70);
                        gameObject.GetComponent<UIDragPanelContents>().enabled = false;
                        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0 && m_ControlMgr.m_DBMgr.m_LvDB.V_Level == 1)
                        {
                            m_ControlMgr.m_PhoneHelper.GetEventTrack("5_ChooseGame", "TutorialStep", "Tutorial", 1);
                            m_ControlMgr.m_PhoneHelper.GetEventTrack("5_ChooseGameCoins", "TutorialCoins", "Tutorial", m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint);
                        }
                        Hand.SetActive(true);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Checks in order: locked, game version too old, pack missing, bet too low; only a mission
    /// passing all four starts entry.
    /// </summary>
    void OnClick()
    {
        //如果是锁定的话，等一下需要更换音效
        if (m_missionInfo.islcok == true)
        {
            // V_Effect non-zero enables sound effects; every branch of OnClick plays a sound only
            // under this check.
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            {
                m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(NotEnterSound, false);
            }
            //检测下载
            //如果当前正在下载
            if (m_ControlMgr.m_ResHelper.V_IsDownFile)
            {
                //如果下载的包是当前关卡
                if (m_ControlMgr.m_ResHelper.V_DownLoadName == m_missionInfo.name)
                {
                    // A locked mission whose pack is currently downloading still shows the
                    // download info alert with "1".
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DownLoadInfo, "1", null, string.Empty, true);
                }
            }
        }//如果关卡版本过低
        else if (m_missionInfo.NeedVer > m_ControlMgr.m_PhoneHelper.V_GameVer)
        {
            // Blocks entry when the mission needs a newer game version than V_GameVer.
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NewVersionUpdate, "1", null, string.Empty, true);
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            {
                m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(NotEnterSound, false);
            }

        }//如果资源包不存在
        else if (m_IsResPackExits == false)
        {
            //如果当前正在下载
            if (m_ControlMgr.m_ResHelper.V_IsDownFile)
            {
                //如果下载的包是当前关卡
                if (m_ControlMgr.m_ResHelper.V_DownLoadName == m_missionInfo.name)
                {
                    //弹窗提示正在下载，可取消
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DownLoadInfo, "1", null, string.Empty, true);
                }
                else//如果当前下载的不是这个关卡
                {
                    //弹窗提示正在下载，不能取消
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DownLoadInfo, "0", null, string.Empty, true);
                }
            }//如果没下载资源包
            else
            {
                //检测空间是否足够
                if (this.IsEnoughFreeSpace())
                {
                    //询问是否下载
                    this.ShowConfirmDown();
                }
                else
                {
                    // Not enough free space for FileSize shows an error alert instead of the
                    // download prompt.
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, 30002.ToString(), null, string.Empty, true);
                }
            }
            // The refusal sound plays in all missing-pack cases, including the one that offers a
            // download.
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            {
                m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(NotEnterSound, false);
            }
        }
        else
        {
            //如果进入试玩
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_MaxBet < m_missionInfo.MinBet)
            {
                //设置跳转到点数能买到的最小下注
                m_ControlMgr.m_DBMgr.m_LvDB.V_HighRoller = (int)(m_missionInfo.MinBet * m_missionInfo.OpenRule);

                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
                {
                    m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(NotEnterSound, false);
                }
                //显示弹窗信息
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, 30005.ToString(), null, string.Empty,true);
                // Stops before entry. V_HighRoller was set to MinBet × OpenRule truncated to int,
                // e.g. 500 × 1.5 = 750.
                return;
            }

            // Records the group index for the mission DB before entry begins.
            m_ControlMgr.m_DBMgr.m_MissionDB.V_GroupScoreIndex = m_GroupIndex;
            m_ControlMgr.m_DBMgr.m_MissionDB.V_NeedIndexVal = m_GroupIndex;
            // -1 means no entry is pending. Once it is set, further taps skip this block but still
            // run the tutorial tracking and the enter sound.
            if (m_ControlMgr.m_DBMgr.m_MissionDB.V_WantEnterMission == -1)
            {
                //保存自己想进入的关卡索引
                m_ControlMgr.m_DBMgr.m_MissionDB.V_WantEnterMission = m_missionInfo.Index;
                if (m_missionInfo.name == m_ControlMgr.m_DBMgr.m_SettingDB.F_GetNextLevel())//如果是应该进入的关卡，关卡已经解锁了
                {//保存数据
                    m_ControlMgr.m_DBMgr.m_SettingDB.F_SaveNextLevel("1");
                }
                // LoadResFinsh_CallBack only sets m_delayEnter, so the Pack fields assigned below
                // are already in place when Update changes the scene 0.1 s later.
                LoadResFinsh_CallBack("1");
                m_ControlMgr.m_DBMgr.PackName = m_missionInfo.name;
                m_ControlMgr.m_DBMgr.PackNameRes = m_missionInfo.name;
                m_ControlMgr.m_DBMgr.PackPath = m_MissionResPackPath;
            }//否则正在进入
            // Sends the click-game tutorial step once, because V_TestSttep4 is cleared. Level 1
            // uses the "Tutorial" category and higher levels use "Tutorial_Old".
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_Level == 1)
            {
                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0")
                {//第一次进入，判定是否有攻略步骤一
                    if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep4 == true)
                    {//如果保存数据，表示进入过一个关卡
                        m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep4 = false;

                        m_ControlMgr.m_PhoneHelper.GetEventTrack("3_ClickGame_N", "TutorialStep", "Tutorial", 1);
                    }
                }
            }
            else
            {
                if (m_ControlMgr.m_DBMgr.m_LvDB.V_Level > 1)
                {
                    if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0")
                    {//第一次进入，判定是否有攻略步骤一
                        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep4 == true)
                        {//如果保存数据，表示进入过一个关卡
                            m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep4 = false;

                            m_ControlMgr.m_PhoneHelper.GetEventTrack("3_ClickGame_N", "TutorialStep", "Tutorial_Old", 1);
                        }
                    }
                }
            }
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            {
                // The enter sound plays even when entry is already pending.
                m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(EnterSound, false);
            }          
        }
    }

    /// <summary>
    /// If a count-up is already running, this only re-shows the panel. Otherwise it restarts from
    /// half the target when the current value is at or below it, e.g. target 2,000,000 starts at
    /// 1,000,000 and rises at (2,000,000 − 1,000,000) / 20 = 50,000 per second. A current value
    /// above the target gives a negative speed, so the value counts down instead.
    /// </summary>
    private void ReFreshMissionJackPot()
    {
        JackPot.SetActive(true);

        if (m_IfStartJackPot)
        {
            return;
        }

        //=====关卡JackPot增长=====//
        if (m_JackPotValue <= m_missionInfo.AllJackPotMega)
        {
            m_JackPotValue = m_missionInfo.AllJackPotMega / 2;
        }
        JackPotValue.text = m_JackPotValue.ToString("n0");

        m_JackPotValueSpeed = (m_missionInfo.AllJackPotMega - m_JackPotValue) / m_StartJackPotTime;
        m_IfStartJackPot = true;
        m_StartJackPotGo = 0;
    }

    /// <summary>
    /// Each call adds a new icon child under this tile at zero position and unit scale, then caches
    /// its component; HideMissionIcon destroys the old child before calling it.
    /// </summary>
    private void CreaMissionIcon()
    {
        UnityEngine.GameObject clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(MissionIconPre);
        clone.name = "Img_MissionIcon";
        clone.transform.parent = this.transform;
        clone.transform.localPosition = UnityEngine.Vector3.zero;
        clone.transform.localScale = UnityEngine.Vector3.one;

        MissionIconScp = clone.GetComponent<Img_MissionIcon_pre>();
    }

    /// <summary>
    /// Picks the icon source in one of three branches: a sprite in PrefabIconAtlas, a coming-soon
    /// image, or a downloaded icon file. In each branch, path keeps the previous icon path, and a
    /// non-empty previous path during a missionInfoOk(1) refresh triggers the missionInfoOk(2)
    /// broadcast.
    /// </summary>
    private void ReFreshAllMissionInfo()
    {
        string path = string.Empty;

        //水palys的icon路径
        if (PrefabIconAtlas.GetListOfSprites().Contains(m_missionInfo.name))
        {
            // Uses Unity's object-to-bool test, which is false for a null or destroyed component.
            if (MissionIconScp)
            {
                MissionIconScp.SetPicPrefab(m_missionInfo.name);
            }
            else
            {
                CreaMissionIcon();
                MissionIconScp.SetPicPrefab(m_missionInfo.name);
            }
            // Even with an atlas sprite, the file path is tracked and the file is fetched in the
            // background with no callback, so the icon download count is not changed.
            string iconPrefabPath = "icon/" + m_missionInfo.name + ".png";
            if (iconPrefabPath != m_MissionIconPath)
            {
                path = m_MissionIconPath;
                m_MissionIconPath = iconPrefabPath;
                //如果图片不存在,下载图片
                if (false == IsExitsMissionIconTexture())
                {
                    m_ControlMgr.m_ResHelper.F_DownLoadFile(m_missionInfo.IconUrl, this.m_MissionIconPath, null);
                }

                if (path != string.Empty && m_IfMissionBox1)
                {
                    m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.missionInfoOk, 2, null);
                    m_IfMissionBox1 = false;
                }
            }

            // Pack path used by OnClick and Confirm_CallBack for the asset bundle.
            m_MissionResPackPath = "ms/" + m_missionInfo.name + ".assetbundle";


            //显示关卡名称，比赛，锁住信息
            ShowMissionInfo();

            //显示下载进度
            ShowMissionDownLoad();
        }
        else if (m_missionInfo.IsCome)
        {
            // Coming-soon missions use a separate image; ShowMissionIcon fetches it from ComeIcon
            // when it is absent.
            string iconPath = "icon/" + m_missionInfo.name + "Come.png";
            if (iconPath != m_MissionIconPath)
            {
                path = m_MissionIconPath;
                m_MissionIconPath = iconPath;
                ShowMissionIcon();

                if (path != string.Empty && m_IfMissionBox1)
                {
                    m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.missionInfoOk, 2, null);
                    m_IfMissionBox1 = false;
                }
            }
        }
        else
        {
            // 新手关卡icon
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0)
            {
                // While novice tips are 0, only missions with Index up to 5 get an icon path;
                // others keep their previous path, though the pack path and info below are still
                // set.
                if (m_missionInfo.Index <= 5)
                {
                    string noviceName = "icon/" + m_missionInfo.name + ".png";

                    if (noviceName != m_MissionIconPath)
                    {
                        path = m_MissionIconPath;
                        m_MissionIconPath = noviceName;
                        ShowMissionIcon();

                        if (path != string.Empty && m_IfMissionBox1)
                        {
                            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.missionInfoOk, 2, null);
                            m_IfMissionBox1 = false;
                        }
                    }
                }
            }
            else
            {
                string name = "icon/" + m_missionInfo.name + ".png";

                if (name != m_MissionIconPath)
                {
                    path = m_MissionIconPath;
                    m_MissionIconPath = name;
                    ShowMissionIcon();

                    if (path != string.Empty && m_IfMissionBox1)
                    {
                        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.missionInfoOk, 2, null);
                        m_IfMissionBox1 = false;
                    }
                }
            }

            m_MissionResPackPath = "ms/" + m_missionInfo.name + ".assetbundle";

            //显示关卡名称，比赛，锁住信息
            ShowMissionInfo();

            //显示下载进度
            ShowMissionDownLoad();

        }

    }

    /// <summary>
    /// Builds the animated icon path and loads it only when it differs from the current one.
    /// </summary>
    private void ReFreshAllMissionAniInfo()
    {
        string name1 = "icon/" + m_missionInfo.name + "Ani.png";

        if (name1 != m_MissionIconAniPath)
        {
            m_MissionIconAniPath = name1;
            ShowMissionIconAni();
        }

    }


    //==================
    //显示icon
    //==================
    private void ShowMissionIcon()
    {
        // Coming-soon icons download straight away without checking the shared icon download
        // count.
        if (m_missionInfo.IsCome)
        {
            if (false == IsExitsMissionIconTexture())
            {
                m_ControlMgr.m_ResHelper.F_DownLoadFile(m_missionInfo.ComeIcon, this.m_MissionIconPath, this.LoadIconFinsh_CallBack);
            }
        }
        else
        {
            if (false == IsExitsMissionIconTexture())
            {
                // Regular icons respect the shared download count; when no slot is free, the
                // download is handed to Update through m_IfDelayDownLoad.
                if (m_ControlMgr.m_ResHelper.IconDownLoadNum <= m_ControlMgr.m_ResHelper.IconDownLoadMax)
                {
                    m_ControlMgr.m_ResHelper.IconDownLoadNum++;
                    m_ControlMgr.m_ResHelper.F_DownLoadFile(m_missionInfo.IconUrl, this.m_MissionIconPath, this.LoadIconFinsh_CallBack);
                }
                else
                {
                    m_IfDelayDownLoad = true;
                }
            }
            //===============
            //显示新游戏角标
            //===============
            if (m_missionInfo != null)
            {
                // isNew values 1, 2, 4, 5 and 6 each turn on one badge without turning others off;
                // any other value turns off all five badges.
                if (m_missionInfo.isNew == 1)
                {
                    if (FeatureGameIcon != null)
                    {
                        FeatureGameIcon.enabled = true;
                    }
                }
                else if (m_missionInfo.isNew == 2)
                {
                    if (NewGameIcon != null)
                    {
                        NewGameIcon.enabled = true;
                    }
                }
                else if (m_missionInfo.isNew == 4)
                {
                    if (HighRollerIcon != null)
                    {
                        HighRollerIcon.enabled = true;
                    }
                }
                else if (m_missionInfo.isNew == 5)
                {
                    if (HotIcon != null)
                    {
                        HotIcon.enabled = true;
                    }
                }
                else if (m_missionInfo.isNew == 6)
                {
                    if (FixBet != null)
                    {
                        FixBet.enabled = true;
                    }
                }
                else
                {
                    if (FeatureGameIcon != null)
                    {
                        FeatureGameIcon.enabled = false;
                        NewGameIcon.enabled = false;
                        HighRollerIcon.enabled = false;
                        HotIcon.enabled = false;
                        FixBet.enabled = false;
                    }
                }

                // The VIP badge follows askType 2, the same unlock type that ShowUnLockInfo labels
                // with VIP.
                if (m_missionInfo.askType == 2)
                {
                    if (VipIcon != null)
                    {
                        VipIcon.enabled = true;
                    }
                }
                else
                {
                    if (VipIcon != null)
                    {
                        VipIcon.enabled = false;
                    }
                }
            }
        }

    }

    /// <summary>
    /// The existence check also loads the animation atlas when the file is found; otherwise the
    /// animation image is downloaded and checked again in LoadIconAniFinsh_CallBack.
    /// </summary>
    private void ShowMissionIconAni()
    {
        if (false == IsExitsMissionIconAniTexture())
        {
            m_ControlMgr.m_ResHelper.F_DownLoadFile(m_missionInfo.IconAniUrl, this.m_MissionIconAniPath, this.LoadIconAniFinsh_CallBack);
        }
    }

    //==================
    //显示关卡信息
    //==================
    private void ShowMissionInfo()
    {
        // Race and lock visibility come directly from the record's flags; the race details are
        // filled in only when the race panel is shown.
        RacePanel.SetActive(m_missionInfo.isRace);

        if (m_missionInfo.isRace)
        {
            ShowRaceInfo();
        }

        LockObj.SetActive(m_missionInfo.islcok);
        ShowUnLockInfo();

    }
    //==================
    //比赛效果显示
    //==================
    private void ShowRaceInfo()
    {
        //比赛计数
        CountRace();
        //显示玩家人数
        PlayerNum.text = m_missionInfo.popleNum.ToString("n0");

        //奖池显示
        PoolNum.text = m_missionInfo.RacePool;

        if (m_missionInfo.RaceType == 2)
        {
            RacePanelBG.spriteName = "RaceInfo2";
        }
        else if (m_missionInfo.RaceType == 1)
        {
            RacePanelBG.spriteName = "RaceInfo";
        }
    }

    //===============
    //比赛时间倒记时
    //===============
    private void CountRace()
    {
        // Shows total hours so days are not lost, e.g. CloseTime 90061 is 1 day 1:01:01 and
        // displays as 25:01:01.
        System.TimeSpan ts = new TimeSpan(0, 0, m_missionInfo.CloseTime);
        CloseTime.text = string.Format("{0:0}:{1:00}:{2:00}", ts.Days * 24 + ts.Hours, ts.Minutes, ts.Seconds);
        // Elapsed share of the race, e.g. AllTime 100000 and CloseTime 90061 gives 0.09939, which
        // selects the full-time sprite.
        float Value = 1 - (float)m_missionInfo.CloseTime / (float)m_missionInfo.AllTime;
        CloseSlider.sliderValue = Value;

        // At or below 0.7 uses the full-time sprite, above 0.7 up to 0.9 uses the little-time
        // sprite, and above 0.9 uses the less-time sprite.
        if (Value <= 0.7f)
        {
            SliderFontImg.spriteName = m_FullTime;
        }
        else if (Value > 0.7f && Value <= 0.9f)
        {
            SliderFontImg.spriteName = m_LittleTime;
        }
        else
        {
            SliderFontImg.spriteName = m_LessTime;
        }
    }

    //===============
    //显示锁信息
    //===============
    private void ShowUnLockInfo()
    {
        // askType 0 shows the required value, 1 shows fixed text, and 2 shows VIP plus the value.
        // Any other askType leaves the label as it was.
        if (m_missionInfo.islcok)
        {
            if (m_missionInfo.askType == 0)
            {
                UnLockInfo.text = m_missionInfo.askValue.ToString("n0");
                UnLockInfo.enabled = true;
            }
            else if (m_missionInfo.askType == 1)
            {
                UnLockInfo.text = "FB";
                UnLockInfo.enabled = true;
            }
            else if (m_missionInfo.askType == 2)
            {
                UnLockInfo.text = "VIP" + m_missionInfo.askValue.ToString("n0");
                UnLockInfo.enabled = true;
            }
        }
        else
        {
            UnLockInfo.enabled = false;
        }
    }


    //==================
    //半年关注
    //==================
    private void MissionComingSoon()
    {
        // Turns off touch and hides the lock, race and download panels; the icon child stays.
        TouchBox.enabled = false;

        LockObj.SetActive(false);
        RacePanel.SetActive(false);
        DownObj.SetActive(false);
    }

    //==================
    //判断有没下载成功
    //==================
    public bool ShowIconTexture()
    {
        // Looks for the picture in order: atlas sprite, stream file, then resource file. It
        // returns true on the first hit, passing m_IconId for file pictures, and false makes
        // Update retry after m_CheckIconTime.
        if (m_missionInfo != null)
        {
            if (PrefabIconAtlas.GetListOfSprites().Contains(m_missionInfo.name))
            {
                if (MissionIconScp)
                {
                    MissionIconScp.SetPicPrefab(m_missionInfo.name);
                }
                else
                {
                    CreaMissionIcon();
                    MissionIconScp.SetPicPrefab(m_missionInfo.name);
                }
                return true;
            }
            else if (m_ControlMgr.m_ResHelper.F_IsExitsFileInStream(m_MissionIconPath))
            {
                if (MissionIconScp)
                {
                    MissionIconScp.SetPicFromStream(m_MissionIconPath, m_IconId);
                }
                else
                {
                    CreaMissionIcon();
                    MissionIconScp.SetPicFromStream(m_MissionIconPath, m_IconId);
                }
                return true;
            }
            else if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_MissionIconPath))
            {
                if (MissionIconScp)
                {
                    MissionIconScp.SetPicFromRes(m_MissionIconPath, m_IconId, string.Empty);
                }
                else
                {
                    CreaMissionIcon();
                    MissionIconScp.SetPicFromRes(m_MissionIconPath, m_IconId, string.Empty);
                }

                return true;
            }
        }
        return false;
    }



    /// <summary>
    /// True when the icon file is found either as a stream file or as a resource file.
    /// </summary>
    private bool IsExitsMissionIconTexture()
    {
        if (m_ControlMgr.m_ResHelper.F_IsExitsFileInStream(m_MissionIconPath))
        {
            return true;
        }

        if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_MissionIconPath))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Besides answering, a hit loads the animation atlas into MissionAnim and enables
    /// MissionPlayAnim.
    /// </summary>
    private bool IsExitsMissionIconAniTexture()
    {
        if (m_ControlMgr.m_ResHelper.F_IsExitsFileInStream(m_MissionIconAniPath))
        {
            MissionAnim.F_InitAtlasFromStream(m_MissionIconAniPath);
            m_DownLoadedLevelAni = true;
            return true;
        }

        if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_MissionIconAniPath))
        {
            MissionAnim.F_InitAtlasFromRes(m_MissionIconAniPath);
            m_DownLoadedLevelAni = true;
            return true;
        }

        return false;
    }

    //==================
    //资源加载后完成回调
    //====================
    private void LoadResFinsh_CallBack(string xml)
    {
        // Only sets the flag; Update performs the entry after m_delayEnterTime.
        m_delayEnter = true;
    }
    //====================
    //下载Icon后完成回调
    //====================
    private void LoadIconFinsh_CallBack(string xml)
    {
        // Frees the icon download slot taken before the download, then re-runs ShowMissionIcon,
        // which downloads again if the file is still absent.
        m_ControlMgr.m_ResHelper.IconDownLoadNum--;
        ShowMissionIcon();
    }

    //==================
    //下载Icon动画后完成回调
    //====================
    private void LoadIconAniFinsh_CallBack(string xml)
    {
        ShowMissionIconAni();
    }

    //==================
    //判断有没下载资源包
    //==================
    private bool IsNeedDownLoadResPack()
    {
        // True when F_IsLoadResPack reports that the pack for this mission name is not loaded.
        if (m_ControlMgr.m_ResHelper.F_IsLoadResPack(m_missionInfo.name))
        {
            return false;
        }
        return true;
    }

    //=================
    //如果没被加载显示下载进度
    //=================
    private void ShowMissionDownLoad()
    {
        // Sets m_IsResPackExits, which OnClick reads to choose between offering a download and
        // entering. Locked missions hide the download panel and leave the flag unchanged.
        if (m_missionInfo != null)
        {
            //如果没有被锁住，检测资源包
            if (m_missionInfo.islcok == false)
            {
                //检测有没读取缓存过
                if (m_ControlMgr.m_ResHelper.F_IsHasMissionRes(m_missionInfo.name))
                {
                    // A cached or already downloaded pack hides the download panel and counts as
                    // present.
                    DownObj.SetActive(false);
                    m_IsResPackExits = true;
                    return;
                }

                //检测有没下载过
                if (m_ControlMgr.m_ResHelper.F_IsExitsResPackFile(m_missionInfo.name))
                {
                    DownObj.SetActive(false);
                    m_IsResPackExits = true;
                    return;
                }


                DownObj.SetActive(true);

                m_IsResPackExits = false;

                // If any download is running, this shows the progress widgets; CheckIsDownShow
                // corrects them every frame when the running download belongs to another mission.
                if (m_ControlMgr.m_ResHelper.V_IsDownFile)
                {
                    NeedDownImg.gameObject.SetActive(false);
                    DownLoadSlider.gameObject.SetActive(true);
                    DownObjLab.enabled = true;
                }
                else
                {
                    NeedDownImg.gameObject.SetActive(true);
                    DownLoadSlider.gameObject.SetActive(false);
                    DownObjLab.enabled = false;
                }

            }
            else
            {
                DownObj.SetActive(false);
            }
        }
    }

    //======================
    //询问是否下载回调
    //=======================
    private void ShowConfirmDown()
    {
        // The alert receives this GameObject and the callback method's name as a string, so that
        // name must keep matching Confirm_CallBack.
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DownLoadConfirm, m_missionInfo.name, this.gameObject, "Confirm_CallBack",true);
    }
    private void Confirm_CallBack()
    {
        //如果确定下载
        if ((int)m_ControlMgr.m_AlertMgr.V_getLastAlertRetVal == 0)
        {
            //下载地址传递过去，完成时候保存图片等
            //开始下载
            m_ControlMgr.m_ResHelper.m_IfDownLoadNExtLevel = false;
            // Clears m_IfDownLoadNExtLevel before starting, so CheckIsDownShow keeps pointing
            // DownFinsh_CallBack at this tile while the download runs.
            m_ControlMgr.m_ResHelper.F_StartDownLoadResPack(m_missionInfo.DownUrl, this.m_MissionResPackPath, m_missionInfo.name, this.DownLoadFinsh_CallBack);
        }

    }
    //==================
    //判断有没下载资源
    //==================
    private bool IsEnoughFreeSpace()
    {
        // Free space equal to FileSize counts as enough; on success, the size is stored on the
        // resource helper as the current download size.
        long space = m_ControlMgr.m_PhoneHelper.F_GetCanUseSpace();
        if (space < m_missionInfo.FileSize)
        {
            return false;
        }
        else
        {
            //保存当前下载资源量
            m_ControlMgr.m_ResHelper.V_DownFileSize = m_missionInfo.FileSize;
            return true;
        }
    }

    //=======
    //检测下载是否提示
    //=======
    private void CheckIsDownShow()
    {
        // Runs every frame from Update and reflects the shared download state onto this tile.
        if (m_missionInfo != null)
        {
            if (m_ControlMgr.m_ResHelper.V_IsDownFile)
            {
                if (m_ControlMgr.m_ResHelper.V_DownLoadName == m_missionInfo.name)
                {
                    DownObj.SetActive(true);

                    NeedDownImg.gameObject.SetActive(false);
                    DownLoadSlider.gameObject.SetActive(true);
                    DownObjLab.enabled = true;

                    // Re-assigns the finish callback each frame, since it is a single shared slot
                    // on the resource helper.
                    if (m_ControlMgr.m_ResHelper.m_IfDownLoadNExtLevel == false)
                    {
                        //这个回调函数会被覆盖掉，需要重新设置
                        m_ControlMgr.m_ResHelper.DownFinsh_CallBack = this.DownLoadFinsh_CallBack;
                    }

                    float value = 0;
                    // Progress stays 0 until a download request object exists.
                    if (m_ControlMgr.m_ResHelper.downRes != null)
                    {
                        value = m_ControlMgr.m_ResHelper.downRes.progress;
                    }

                    // Caps values above 1 at 0.99, e.g. 1.02 shows 99%; exactly 1 still shows
                    // 100%.
                    if (value > 1)
                    {
                        value = 0.99f;
                    }
                    DownLoadSlider.sliderValue = value;
                    // "n0" rounds to a whole number, e.g. 0.456 becomes "46%".
                    DownObjLab.text = (value * 100).ToString("n0") + "%";
                }
                else
                {
                    // Another mission is downloading, so this tile shows the need-download image
                    // instead of progress.
                    NeedDownImg.gameObject.SetActive(true);
                    DownLoadSlider.gameObject.SetActive(false);
                    DownObjLab.enabled = false;
                }
            }

        }
    }

    //================
    //下载资源包后回调方法
    //================
    private void DownLoadFinsh_CallBack(string xml)
    {
        // int.Parse throws on non-numeric text; values other than 0 and 1 leave every flag
        // unchanged.
        int value = int.Parse(xml);
        switch (value)
        {
            case 0:
                // 0 is an abort: Update shows the error alert and the pause tracking call is
                // queued.
                m_IsDownAbort = true;
                m_IsDownFinsh = true;
                m_IfDelaySendPause = true;
                break;
            case 1:
                // 1 is a success: Update refreshes the download display and the timing track is
                // queued.
                m_IsDownFinsh = true;
                m_IsDownAbort = false;
                m_IfDelaySend = true;
                break;
        }
    }

    /// <summary>
    /// For TopWindow 
    /// </summary>
    public void ShowMissonIcon(string IconId)
    {
        // Starts the icon polling in Update and sets the id passed to the stream and resource
        // picture setters.
        m_IfShowIcon = true;

        m_checkIconTimeGo = 2;

        m_IconId = IconId;
    }

    /// <summary>
    /// Stops polling and swaps the icon child for a fresh one with no picture; nothing happens when
    /// there is no record.
    /// </summary>
    public void HideMissionIcon()
    {
        m_IfShowIcon = false;

        if (m_missionInfo != null)
        {
            if (MissionIconScp != null)
            {
                UnityEngine.Object.Destroy(MissionIconScp.gameObject);
                MissionIconScp = null;
                CreaMissionIcon();
            }
        }
    }

    /// <summary>
    /// Ignored when the tile has no record, so a coming-soon tile without a record stays
    /// untouchable.
    /// </summary>
    public void SetBox(bool ENABLE)
    {
        if (m_missionInfo != null)
        {
            TouchBox.enabled = ENABLE;
        }
    }

    /// <summary>
    /// Only regular missions (IsCome false) had an effect created, so only they destroy one.
    /// </summary>
    public void DeleteEff()
    {
        if (m_missionInfo != null)
        {
            if (m_missionInfo.IsCome == false)
            {
                if(m_IconEff != null)
                UnityEngine.Object.Destroy(m_IconEff);
            }
        }
    }

    /// <summary>
    /// Each call instantiates a new effect under the tile and overwrites the stored reference, so
    /// DeleteEff removes only the most recent one.
    /// </summary>
    public void CreateEff()
    {
        if (m_missionInfo != null)
        {
            if (m_missionInfo.IsCome == false)
            {
                m_IconEff = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(IconEffPre);
                m_IconEff.name = "MissionEff";
                m_IconEff.transform.parent = this.transform;
                m_IconEff.transform.localPosition = UnityEngine.Vector3.zero;
                m_IconEff.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
            }
        }
    }
}
