/*
 * Runs everything a slot machine screen shows after the reels stop, from event or popup callbacks
 * and from per-frame timers in Update. When a SpinEnd event arrives, a one-second wait calls
 * SpinEndShowWinRule, which calls CheckSpecEvent to run an ordered chain of special checks. A
 * check that starts an animation or alert returns false and names a callback that calls
 * SpinEndShowWinRule again, so the chain moves one step per pass as long as each step clears the
 * flag or guard that triggered it. When no check fires, the reward style picks between showing
 * every winning line at once and cycling the highlight boxes; Update drives both through the
 * shared flags and the m_DelayCount timer. A separate chain, CheckSpecInStart, runs the entry
 * popups from Start in the same re-entrant way before the first spin is checked. All game state is
 * read from and written to the m_ControlMgr databases, mostly m_slotsDB.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

/// <summary>
/// Receives game events through HandleEventMsg after Start registers this instance for the events
/// it handles.
/// </summary>
public class SlotsWinLineMgr : ViewBase, EventHandler
{

    /// <summary>
    /// Box effect prefabs indexed by V_BoxAnimType, used when V_SlotPanel is ThreeToFive;
    /// BoxEffList4_5 is used for every other panel type.
    /// </summary>
    public GameObject[] BoxEffList;//显示宝箱
    public GameObject[] BoxEffList4_5;//显示宝箱
    /// <summary>
    /// Prefab for the single parent object that holds the reward line instances and the prop wild
    /// animations; it is instantiated into m_RewardFather.
    /// </summary>
    public GameObject RewardFather;//显示父亲
    /// <summary>
    /// Instantiated once per entry of V_UseWildResult when the panel is ThreeToFive;
    /// PropWildAnimPre5_4 is used for FourToFive.
    /// </summary>
    public GameObject PropWildAnimPre5_3;//道具magich动画
    public GameObject PropWildAnimPre5_4;//道具magich动画

    /// <summary>
    /// Holds one box per reel cell, built in Start in the order of CreateRewardBox, so a list index
    /// equals the cell index stored in m_LineInfo and V_RewardBoxAnim.
    /// </summary>
    private List<GameObject> m_RewardBoxList = new List<GameObject>();//屏幕上显示的所有宝箱动画

    /// <summary>
    /// Prefab for one win line slot; instances are pooled in m_showListNew and reused across spins.
    /// </summary>
    public GameObject showNewRewardPre;//进化的显示动画显示

    public SlotsRewardMgr SlotsReward;
    

    /// <summary>
    /// Panel that shows the current line id and bonus while boxes cycle one line at a time;
    /// ResetAllValue hides it at every spin start.
    /// </summary>
    public GameObject SlotLinePre;//显示宝箱

    public UILabel SlotLineIdLab;
    public UILabel SlotLineBonusLab;

    /// <summary>
    /// Made visible at most once, from CloseLvUp, when the second tip stage has not run and the
    /// player is at level 2.
    /// </summary>
    public GameObject BackHome;
    /// <summary>
    /// Button shown while all boxes play together; Update hides it after m_showBoxAnimTimeAll
    /// seconds, and OnClickFast hides it early.
    /// </summary>
    public GameObject ClickFast;
    private bool m_StartClickFast = false;
    /// <summary>
    /// Seconds the ClickFast button has been visible, compared against m_showBoxAnimTimeAll.
    /// </summary>
    private float m_StartClickFastGo = 0.0f;

    /// <summary>
    /// Current slot index into m_showListNew and m_LineInfo during box cycling; it wraps to 0 after
    /// the last slot.
    /// </summary>
    private int m_ShowLineIndex;//当前循环显示到该行
    private int m_NeedShowLineNum;//一共需要显示几行
    /// <summary>
    /// Copied from V_SpeWinNum; special wins fill the first slots of m_showListNew and ordinary
    /// lines follow after them.
    /// </summary>
    private int m_NeedShowSpeLine;//=1 的需要的播放的小行

    //循环显示动画的计时间
    private int m_showCount;//显示循环动画的次数
    /// <summary>
    /// Shared timer for ShowAllAnim and ShowAllBoxAnim; each active branch in Update adds
    /// deltaTime, and each phase resets it when its threshold is reached.
    /// </summary>
    private float m_DelayCount = 0.0f;//循环动画时常次数,用来计时用
    /// <summary>
    /// Master switch for the display logic in Update; m_NeedShowAllLine and m_NeedShowBox below
    /// choose which display runs.
    /// </summary>
    private bool m_IsStartShowReward;//是否开始显示动画事件
    private bool m_NeedShowAllLine;//需要显示循环画面动画
    private bool m_NeedShowBox;//需要显示循环画面动画
    private bool m_IsShowWinAnim;//是否已经播放赢了钱的动画
    /// <summary>
    /// Set by CheckIsSpecWinShowIndex when two or more special wins coincide with a pending mini
    /// game, so the box cycle ends in the mini game branch.
    /// </summary>
    private bool m_IsThisWinLineIsMiniGame;//是不是显示小游戏


    /// <summary>
    /// Set once the entry chain finishes; until then a SpinEnd event does not arm the wait that
    /// leads to SpinEndShowWinRule.
    /// </summary>
    private bool m_StartCheckFinsh;//开始检查是否结束
    /// <summary>
    /// One-shot request consumed by Update on the next frame, which then runs SpinEndShowWinRule.
    /// </summary>
    private bool m_IsCanSendFinsh;//可以发送结束
    /// <summary>
    /// Delays a CanSpin event by m_CanSendFinshTime seconds; it shares the m_FreeNoRewardTimeGo
    /// counter with m_FreeSpinEndNoReward and resets it when it fires.
    /// </summary>
    private bool m_IfCanSendFinshDelay;//可以发送结束延时
    private bool m_waitIconStop;//等待icon停止下来
    private float m_CheckCount;//等待延时
    /// <summary>
    /// Delay in seconds before the deferred CanSpin event, 1.5 by default.
    /// </summary>
    private float m_CanSendFinshTime = 1.5f;

    /// <summary>
    /// Seconds Update waits after a SpinEnd event before running the rule chain.
    /// </summary>
    private float m_WaitMaxCount = 1.0f;//等待延时最大值

    /// <summary>
    /// Set only by CheckIsEndFreeSpin when a free spin run has just ended and the spec check asks
    /// for it; while true, the paths that would send CanSpin hold back.
    /// </summary>
    private bool m_WaitFreeSpinBox;//等待盒子有没有

    /// <summary>
    /// Older display list; the shown flow fills and uses m_showListNew instead.
    /// </summary>
    private List<ShowRewardRule_pre> m_showList = new List<ShowRewardRule_pre>();//显示奖励显示物体列表

    private List<ShowRewardRuleNew_pre> m_showListNew = new List<ShowRewardRuleNew_pre>();//显示奖励显示物体列表

    /// <summary>
    /// Maps a slot index in m_showListNew to the reel cell indices that slot highlights; an
    /// existing key is never overwritten, so entries persist until a SpinEnd event clears the map.
    /// </summary>
    private Dictionary<int, List<int>> m_LineInfo = new Dictionary<int, List<int>>();

    /// <summary>
    /// Raised once by CheckIsSpecRuleNeedShow and lowered by any entry step that opens a popup;
    /// while still raised, the first post-spin wait may finish without running the rule chain.
    /// </summary>
    private bool m_NoSpecShow;//已经没有说需要特殊显示的事件了

    /// <summary>
    /// Number of blink cycles the blinking line display runs before it moves on.
    /// </summary>
    private int m_MaxShowCount = 4;//计数循环动画显示的次数
    //显示中奖线路的属性
    //显示奖励的时候闪烁的改变状态
    private bool m_RewardShowState = true;
    private float m_ChangeShowCount = 0.7f;
    private float m_ChangeHideCount = 0.3f;

    private AudioClip m_SmallWinAudio;
    private AudioClip m_MidWinAudio;
    private AudioSource m_SmallWinSource;
    private AudioSource m_MidWinSource;
    private bool m_IsPlayedSmallWinEff = false;
    private bool m_IsPlayedMidWinEff = false;

    private bool m_ifFreeSpinEnd = false;
    private float m_FreeSpinEndTime = 1.0f;
    private float m_FreeSpinEndTimeGo = 0.0f;

    private AudioClip m_MultiWildSound;
    private bool m_ifFirstMultiWild = false;

    /// <summary>
    /// Set by CheckIsEndFreeSpin for a no-reward end of free spins; after m_FreeNoRewardTime
    /// seconds Update shows the FreeSpinEnd popup.
    /// </summary>
    private bool m_FreeSpinEndNoReward = false;
    private float m_FreeNoRewardTime = 2.0f;
    private float m_FreeNoRewardTimeGo = 0.0f;

    private AudioClip m_BounsAudio;
    private AudioClip m_ScatterAudio;

    /// <summary>
    /// Makes CheckIsSpecRuleNeedShow raise m_NoSpecShow only on its first call for this instance.
    /// </summary>
    private bool m_NoSpecShowOnece = true;//只需判定进入时的互斥值
    /// <summary>
    /// True while a win celebration started by the rule chain is open; SpinEndShowWinRule returns
    /// at once until CloseWinAnim lowers it.
    /// </summary>
    private bool m_IfBigWin = false;

    private bool m_EndSpinBOnus = false;//用来判断spinbonus结束事件

    private MissionDB.MissionInfo m_myMission;

    //免费旋转的计数
    private bool m_EndFreeSpinEvent = false;//当前免费旋转的盒子大于0的时候来判断此值不继续发送消息
    /// <summary>
    /// How long ShowAllAnim keeps all lines on screen during free spins; set to the small or mid
    /// value by the win size of each spin.
    /// </summary>
    private float m_freeSpinTime = 0.0f;//向比较什么时候播完一个免费旋转图标
    /// <summary>
    /// Overwritten by initSoundEff with V_SmallWinTime, which is at least 4 seconds;
    /// m_freeSpinMidAnimTime likewise gets V_MidWinTime, at least 7.
    /// </summary>
    private float m_freeSpinSmallAnimTime = 7.0f;//小奖励动画的播放时间
    private float m_freeSpinMidAnimTime = 10.0f;//中奖励动画的播放时间

    /// <summary>
    /// Duration of the all-boxes display and of the ClickFast button; OnClickFast jumps
    /// m_DelayCount to this value.
    /// </summary>
    private float m_showBoxAnimTimeAll = 6.0f;//宝箱动画播的总时长
    /// <summary>
    /// Current box threshold: ShowAllBoxAnim sets it to m_showBoxAnimTimeAll in all-boxes mode and
    /// to 1 second per line in cycling mode.
    /// </summary>
    private float m_showBoxAnimTime = 1.0f;//宝箱动画播的上限

    /// <summary>
    /// Lets CheckDailyBonus show its popup at most once for this instance; m_IfOnceFirstPay does
    /// the same for the first pay check.
    /// </summary>
    private bool m_IfCheckDailyBonusOnce = true;
    private bool m_IfOnceFirstPay = true;

    /// <summary>
    /// Parent of all reward slot instances and prop wild animations; destroyed on SpinEnd unless
    /// Parameter1 is 1, and recreated on demand by CreateRewardFather.
    /// </summary>
    private GameObject m_RewardFather;//显示父亲
    /// <summary>
    /// Phase guard: the setup block of ShowAllAnim and ShowAllBoxAnim runs only while this is
    /// false, so it runs once per phase instead of every frame.
    /// </summary>
    private bool m_once = false;//只调用一次
    /// <summary>
    /// Each of these flags is set when its check starts an animation, and its end callback
    /// re-enters SpinEndShowWinRule only while the flag is set, so a repeated or late callback
    /// cannot run the chain twice.
    /// </summary>
    private bool m_IconToWildOnce = false;//只进入一次
    private bool m_IconToWildOnce2 = false;//只进入一次
    private bool m_BigRankWild = false;//只进入一次
    private bool m_BigIconAdminOnce = false;//只进入一次
    private bool m_StandWildOnce = false;//只进入一次
    private bool m_JackPotOnce = false;//只进入一次
    private bool m_DragonsOnce = false;//只进入一次
    private bool m_RespinOnce = false;//只进入一次
    private bool m_HotSymbolOnce = false;//只进入一次
    private bool m_PositionBonusOnce = false;//只进入一次
    private bool m_CompassWildOnce = false;//只进入一次
    private bool m_NtoNWildOnce = false;//只进入一次
    private bool m_RevealOnce = false;//只进入一次
    private bool m_WildPropOnce = false;//只进入一次
    private bool m_MiddleBigIconOnce = false;//只进入一次

    void Start()
    {
        
        // Runs before the event registration and the database reads that follow.
        safeUseDB();
        

        m_waitIconStop = false;
        // Each registration routes that event to HandleEventMsg on this instance.
        RegisterEventHandle(EM_GAMEEVENT.SpinEnd, this);

        RegisterEventHandle(EM_GAMEEVENT.AddCoinAnimEnd, this);

        RegisterEventHandle(EM_GAMEEVENT.DiamondPointEnd, this);
        RegisterEventHandle(EM_GAMEEVENT.DiamondBonusEnd, this);


        RegisterEventHandle(EM_GAMEEVENT.MultiWildSound, this);

        RegisterEventHandle(EM_GAMEEVENT.FreeSpinClickSpin, this);

        RegisterEventHandle(EM_GAMEEVENT.PropWildEndAnim, this);

        // Resets the activity popup index so CheckActivity starts from the first activity each
        // time this screen starts.
        m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex = 0;
        // Starts the entry popup chain; any popup it opens calls back into the chain, so this
        // first call may only show its first popup.
        CheckSpecInStart();

        // Sets the win clips and the free spin display durations that ShowAllAnim later uses.
        initSoundEff();

        initMultiWildSoundEff();

        InitGetAudio();

        InitInStart();

        // Builds one box per reel cell; every later box lookup by cell index depends on this list.
        CreateRewardBox();
    }


    /// <summary>
    /// Both level-up and rank bonus are handled later, in CheckSpecEvent.
    /// </summary>
    private void InitInStart()
    {
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsLvUped)
        {
        }

        if (m_ControlMgr.m_DBMgr.m_RaceDB.V_HasRankBonus)
        {
        }
    }

    /// <summary>
    /// Runs independent timers each frame in a fixed order: the ClickFast timeout, the deferred
    /// CanSpin, the no-reward free spin end, the line or box display, the one-shot rule run, and
    /// the wait after SpinEnd.
    /// </summary>
    void Update()
    {

        if (m_StartClickFast)
        {
            // Hides the ClickFast button once it has been visible for m_showBoxAnimTimeAll
            // seconds, 6 by default.
            m_StartClickFastGo += Time.deltaTime;
            if (m_StartClickFastGo >= m_showBoxAnimTimeAll)
            {
                m_StartClickFast = false;
                m_StartClickFastGo = 0.0f;
                ClickFast.SetActive(false);
            }
        }
        
        // Sends the deferred CanSpin once more than 1.5 seconds pass; the counter is zeroed so the
        // shared timer starts clean for the next user.
        if (m_IfCanSendFinshDelay)
        {
            m_FreeNoRewardTimeGo += Time.deltaTime;

            if (m_FreeNoRewardTimeGo > m_CanSendFinshTime)
            {
                m_FreeNoRewardTimeGo = 0.0f;
                m_IfCanSendFinshDelay = false;

                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CanSpin, null, null);

            }
        }

        // After 2 seconds, ends a free spin run that paid nothing: clears V_FirstEndFreeSpin so
        // CheckIsEndFreeSpin stops matching, shows the end popup and sends EndFreeSpinStart.
        if (m_FreeSpinEndNoReward)
        {
            m_FreeNoRewardTimeGo += Time.deltaTime;

            if (m_FreeNoRewardTimeGo > m_FreeNoRewardTime)
            {
                m_FreeSpinEndNoReward = false;
                m_ifFirstMultiWild = false;

                m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin = false;
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.FreeSpinEnd, string.Empty, this.gameObject, "CloseGetFreeReward");

                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EndFreeSpinStart, null, null);

                SlotsReward.F_DesFreeSpinAniAnim();
            }
        }
        // Both displays add time to m_DelayCount; each reads it to decide when its phase is over.
        if (m_IsStartShowReward)
        {
            if (m_NeedShowAllLine)
            {
                ShowAllAnim();
                m_DelayCount += Time.deltaTime;
            }

            if (m_NeedShowBox)
            {
                ShowAllBoxAnim();
                m_DelayCount += Time.deltaTime;
            }
        }

        // Consumes the one-shot request from the entry chain; for special reward styles it also
        // schedules a delayed CanSpin unless V_IsNewFreeSpin2 is set, then runs the rule chain in
        // every case.
        if (m_IsCanSendFinsh)
        {
            m_IsCanSendFinsh = false;
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.goldAndSpecial ||
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.SpecialReward)
            {
                if (IsFreeSpinToPlay2())
                {
                    
                    Debuger.Log("IsFreeSpinToPlay0");
                }
                else
                {
                    m_IfCanSendFinshDelay = true;
                    Debuger.Log("IsFreeSpinToPlay1");
                }
                Debuger.Log("EM_GAMEEVENT.CanSpin1");
            }
            else
            {
                Debuger.Log("m_IsCanSendFinsh");
            }

            SpinEndShowWinRule();
        }
        // Waits m_WaitMaxCount seconds after SpinEnd. If the entry chain showed nothing and there
        // are fewer than two special wins, the wait just ends; otherwise the rule chain runs.
        // m_NoSpecShow is lowered in both cases, so only the first wait can skip.
        if (m_waitIconStop)
        {
            m_CheckCount += Time.deltaTime;

            if (m_CheckCount >= m_WaitMaxCount)
            {
                if (m_NoSpecShow && m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeWinNum < 2)
                {
                    Debuger.Log("m_NoSpecShow0");
                    m_waitIconStop = false;
                    m_NoSpecShow = false;
                }
                else
                {
                    if (m_NoSpecShow)
                    {
                        m_NoSpecShow = false;
                    }
                    Debuger.Log("m_NoSpecShow1");
                    m_waitIconStop = false;
                    SpinEndShowWinRule();
                }
            }
        }
    
        if (m_ifFreeSpinEnd)
        {
            m_FreeSpinEndTimeGo += Time.deltaTime;

            if (m_FreeSpinEndTimeGo >= m_FreeSpinEndTime)
            {
                m_FreeSpinEndTimeGo = 0.0f;
                m_ifFreeSpinEnd = false;

                m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin = false;
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.FreeSpinEnd, string.Empty, this.gameObject, "CloseGetFreeReward");
                SlotsReward.F_DesFreeSpinAniAnim();
            }
        }
      
    }

    /// <summary>
    /// Called before a new spin: hides the reward objects and boxes without destroying them, resets
    /// the display flags and stops any win sound still playing.
    /// </summary>
    public void StartSpin()
    {
        CleanAllLine();
        ResetAllValue();
        StopSmallWinEff();
        StopMidWinEff();
    }

    /// <summary>
    /// Dispatches the events registered in Start; every other event id is ignored.
    /// </summary>
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        switch (EventId)
        {
            case EM_GAMEEVENT.SpinEnd:
                // Parameter1 is unboxed as int, so the sender must pass a boxed int. Any value
                // other than 1 destroys m_RewardFather with all reward slots and prop animations
                // under it, and the lists are cleared so CheckNeedCreateReward rebuilds the pool.
                if ((int)Parameter1 != 1 ) 
                {
                    if (m_RewardFather != null)
                    {
                        Destroy(m_RewardFather);//删除中奖父节点
                        if (m_showListNew.Count > 0)
                        {
                            m_showListNew.Clear();
                            m_LineInfo.Clear();
                        }
                       
                        if (m_PropWildAnimList.Count > 0)
                        {
                            m_PropWildAnimList.Clear();
                        }
                        
                    }
                }

                // Arms the post-spin wait that Update turns into a SpinEndShowWinRule call; before
                // the entry chain has finished, nothing is armed.
                if (m_StartCheckFinsh)
                {
                    m_waitIconStop = true;
                    m_CheckCount = 0.0f;
                }
         
                break;
            case EM_GAMEEVENT.AddCoinAnimEnd:
                AddCoinAnimAlertEnd();
                break;
            case EM_GAMEEVENT.PropWildEndAnim:
                CreatPropWildEndAnim();
                break;
            // End of the diamond point animation started by CheckSpecEvent; the win sound is
            // stopped when this spin paid, and the chain resumes.
            case EM_GAMEEVENT.DiamondPointEnd:
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
                {
                    m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
                }
                SpinEndShowWinRule();
                break;
            // Resumes the chain after the diamond bonus that CloseDiamondBonus started.
            case EM_GAMEEVENT.DiamondBonusEnd:
                SpinEndShowWinRule();
                break;
            case EM_GAMEEVENT.MultiWildSound:
                // The multi wild sound plays once per spin; ResetAllValue and the no-reward free
                // spin end lower the flag again.
                if (!m_ifFirstMultiWild)
                {
                    m_ifFirstMultiWild = true;
                    if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
                    {
                        m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_MultiWildSound, false);
                    }
                }
                break;
            // Ends the free spin win display early when the player spins during free spins.
            case EM_GAMEEVENT.FreeSpinClickSpin:
                FreeSpinStopWinShow();
                break;
            default:
                break;
        }
    }

    private void SpinEndShowWinRule()
    {
        // While a win celebration opened by the chain is showing, re-entries are ignored;
        // CloseWinAnim lowers the flag and calls back in.
        if (m_IfBigWin)
        {
            return;
        }
        // Counts are re-read on every pass, because the special steps in between can change the
        // spin result in the database.
        m_NeedShowLineNum = m_ControlMgr.m_DBMgr.m_slotsDB.V_WinRuleNum;
        m_NeedShowSpeLine = m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeWinNum;

        // Must run before ShowWinLineInfo, which indexes m_showListNew up to the sum of both
        // counts.
        CheckNeedCreateReward();

        m_IsStartShowReward = false;

        m_ShowLineIndex = 0;
        // A false result means a special step is playing and its callback will call this method
        // again; the display only starts once nothing special is left.
        if (CheckSpecEvent())
        {
            // Lets the next display tick run its setup block again.
            m_once = false;
            switch (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle)
            {
                // No payout: CanSpin is sent unless a free spin run has just ended or a free spin
                // box is still awaited, since those paths send it themselves.
                case EM_RewardStyle.noReward:
                    if (CheckIsEndFreeSpin(true))
                    {
                        //免费旋转次数还没用完
                    }

                    if (!m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin && !m_WaitFreeSpinBox)
                    {
                        Debuger.Log("EM_GAMEEVENT.CanSpin2");
                        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CanSpin, null, null);
                    }
                    
                    break;
                // Gold payouts show every winning line together. With V_NoviceTips at 0, CanSpin
                // is sent at once; during free spins the spin button is driven through
                // GoldChangeSpec and FreeSpinShowSpin instead.
                case EM_RewardStyle.goldReward:
                case EM_RewardStyle.multiGoldReward:
                    m_IsStartShowReward = true;
                    m_NeedShowAllLine = true;
                    if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0)
                    {
                        Debuger.Log("EM_GAMEEVENT.CanSpin3");
                        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CanSpin, null, null);
                    }
                    else
                    {
                        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsStartFreeSpin)
                        {
                            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GoldChangeSpec, null, null);
                            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FreeSpinShowSpin, true, null);
                        }
                        else
                        {
                            if (!m_WaitFreeSpinBox)
                            {
                                Debuger.Log("EM_GAMEEVENT.CanSpin4");
                                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CanSpin, null, null);
                            }
                        }
                    }
                    break;
                // The PandaAnim alert gets "1" when this object's parent is shifted on x and "0"
                // when it sits at x 0.
                case EM_RewardStyle.goldAndSpecial:
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectEffType == 2)
                    {
                        if (this.transform.parent.localPosition.x != 0)
                        {
                            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.PandaAnim, "1", null, string.Empty);
                        }
                        else
                        {
                            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.PandaAnim, "0", null, string.Empty);
                        }
                    }

                    // Special rewards skip the all-lines phase and go straight to the box display.
                    m_IsStartShowReward = true;
                    m_NeedShowAllLine = false;
                    m_NeedShowBox = true;
                    m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GoldChangeSpec, null, null);
                    // With two or more special wins this can move the starting slot to 1.
                    CheckIsSpecWinShowIndex();
                    break;
                case EM_RewardStyle.SpecialReward:
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectEffType == 2)
                    {
                        if (this.transform.parent.localPosition.x != 0)
                        {
                            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.PandaAnim, "1", null, string.Empty);
                        }
                        else
                        {
                            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.PandaAnim, "0", null, string.Empty);
                        }
                    }
                    m_IsStartShowReward = true;
                    m_NeedShowAllLine = false;
                    m_NeedShowBox = true;
                    CheckIsSpecWinShowIndex();
                    break;
                default:
                    break;
            }
            // These three run on every pass that reaches the display, including no-reward passes.
            CheckFreeFpinAniNeedPlay();
            ShowWinLineInfo();
            ShowBlockIcon();
        }
    }


    /// <summary>
    /// 显示收中奖的情况
    /// </summary>
    private void ShowWinLineInfo()
    {
        for (int i = 0; i < m_NeedShowSpeLine; i++)
        {
            int temLineId = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetSpeWinLineIdByIndex(i);
            string temLinePos = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetSpeWinIconPosByIndex(i);
            int temIconType = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetSpeWinIconIdByIndex(i);

            m_showListNew[i].F_InitSpecReward(temLineId, temLinePos, temIconType);
            // Special win cell positions come as one string joined by underscores.
            InitLineInfoSpec(i, 0, temLinePos);
        }

        for (int i = 0; i < m_NeedShowLineNum; i++)
        {
            // The line id decides where the cells come from in InitLineInfo: 0 means the comma
            // list itself, any other id means the rule config for that id.
            int temLineId = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetLineIdByIndex(i);
            int temIconNum = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetWinIconNumByLine(i);
            string temLineIdList = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetLineIdListByIndex(i);
            string temLineBonus = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetLineBonusByIndex(i);

            m_showListNew[m_NeedShowSpeLine + i].F_InitNewReward(temLineId, temIconNum, temLineIdList, temLineBonus);
            // Slot index is offset by the special count so ordinary lines never overwrite special
            // slots.
            InitLineInfo(m_NeedShowSpeLine + i, temLineId, temLineIdList, temIconNum);
        }
    }

    /// <summary>
    /// Parses underscore-separated cell indices, e.g. "3_8_13" gives [3, 8, 13]. int.Parse throws
    /// on an empty or non-numeric piece. LineIndex is not read here.
    /// </summary>
    private void InitLineInfoSpec(int BoxIndex, int LineIndex, string lineIdList)
    {
        List<int> temSpcList = new List<int>();

        string[] lineIdListValue = lineIdList.Split('_');
        for (int i = 0; i < lineIdListValue.Length; i++)
        {
            temSpcList.Add(int.Parse(lineIdListValue[i]));
        }

        // An existing entry for this slot is kept, so the first data stored for a slot wins until
        // the map is cleared on SpinEnd.
        if (!m_LineInfo.ContainsKey(BoxIndex))
        {
            m_LineInfo.Add(BoxIndex, temSpcList);
        }
    }
    /// <summary>
    /// Stores the first iconNum cell indices of a line. With LineIndex 0 they come from lineIdList;
    /// otherwise from the rule config for that id. Example: rule "5,6,7,8,9" with iconNum 3 gives
    /// [5, 6, 7]. An iconNum larger than the list throws IndexOutOfRangeException.
    /// </summary>
    private void InitLineInfo(int BoxIndex, int LineIndex, string lineIdList, int iconNum)
    {
        List<int> temSpcList = new List<int>();
        string[] lineIdListValue;
        if (LineIndex == 0)
        {
            lineIdListValue = lineIdList.Split(',');
        }
        else 
        {
            lineIdListValue = m_ControlMgr.m_DBMgr.m_RuleConfig.F_GetRuleInfoById(LineIndex).Split(',');
        }
        for (int i = 0; i < iconNum; i++)
        {
            temSpcList.Add(int.Parse(lineIdListValue[i]));
        }

        if (!m_LineInfo.ContainsKey(BoxIndex))
        {
            m_LineInfo.Add(BoxIndex, temSpcList);
        }
    }

    private void CheckNeedCreateReward()
    {
        //检查创建的boxParent的数量是否足够，如果不够，则创建到足够为止
        int temAllNum = m_NeedShowLineNum + m_NeedShowSpeLine;
        // The parent must exist before CreateReward parents new slots to it; the pool only grows
        // and is never trimmed.
        CreateRewardFather();
        if (temAllNum > m_showListNew.Count)
        {
            int temCreate = temAllNum - m_showListNew.Count;
            for (int i = 0; i < temCreate; i++)
            {
                CreateReward();

            }
        }

        // Only the slots this spin needs are closed here; slots beyond that count keep their
        // previous state.
        for (int i = 0; i < temAllNum; i++)
        {
            m_showListNew[i].F_Close();
        }
    }
    /// <summary>
    /// Creates the parent at most once per lifetime of m_RewardFather, at the local origin of this
    /// object with unit scale.
    /// </summary>
    private void CreateRewardFather()
    {
        if (m_RewardFather != null)
        {
            return;
        }
        m_RewardFather = (GameObject)Instantiate(RewardFather);
        m_RewardFather.name = "RewardFather";
        m_RewardFather.transform.parent = transform;
        m_RewardFather.transform.localPosition = Vector3.zero;
        m_RewardFather.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Names each slot "reward_" plus its pool position, e.g. reward_0, reward_1, and puts it at z
    /// -1 under the parent. A prefab instance without ShowRewardRuleNew_pre is not added to the
    /// pool.
    /// </summary>
    private void CreateReward()
    {
        GameObject temGo = (GameObject)Instantiate(showNewRewardPre);
        temGo.name = "reward_" + m_showListNew.Count;
        temGo.transform.parent = m_RewardFather.transform;
        temGo.transform.localPosition = new Vector3(0, 0, -1.0f);
        temGo.transform.localScale = new Vector3(1, 1, 1);
        ShowRewardRuleNew_pre temReward = temGo.GetComponentInChildren<ShowRewardRuleNew_pre>();
        if (temReward != null)
        {
            m_showListNew.Add(temReward);
        }
    }
    private List<GameObject> m_PropWildAnimList = new List<GameObject>();//道具动画

    /// <summary>
    /// Places one prop wild animation per cell listed in V_UseWildResult at that cell's position
    /// with z -1. Because they sit under m_RewardFather they are destroyed with it on SpinEnd, when
    /// m_PropWildAnimList is also cleared.
    /// </summary>
    private void CreatPropWildEndAnim()
    {
        List<int> temOperList = m_ControlMgr.m_DBMgr.m_slotsDB.V_UseWildResult;
        GameObject tem = null;
        for (int i = 0; i < temOperList.Count; i++)
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotPanel == EM_SlotPanelType.ThreeToFive)
            {
                tem = (GameObject)Instantiate(PropWildAnimPre5_3);
            }
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotPanel == EM_SlotPanelType.FourToFive)
            {
                tem = (GameObject)Instantiate(PropWildAnimPre5_4);
            }
            tem.transform.parent = m_RewardFather.transform;
            Vector3 temPos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(temOperList[i]);
            tem.transform.localPosition = new Vector3(temPos.x, temPos.y, -1.0f);
            tem.transform.localScale = new Vector3(1, 1, 1);
            m_PropWildAnimList.Add(tem);

        }
    }//创建道具动画

    /// <summary>
    /// Numbers cells continuously across rows: V_IconEachRow [5, 5, 5] creates boxes 0 to 14 in
    /// order, matching the cell indices used everywhere else.
    /// </summary>
    private void CreateRewardBox()
    {
        int temIndex = 0;
        for (int j = 0; j < m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Count; j++)
        {
            for (int i = 0; i < m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow[j]; i++)
            {
                CreateEveryBox(temIndex);
                temIndex++;
            }
        }
    }

    /// <summary>
    /// The prefab comes from the list for the current panel type at index V_BoxAnimType. Each box
    /// sits at its cell position from RewardConfig, shifted by fixed offsets, at z -5, and starts
    /// in whatever active state the prefab has.
    /// </summary>
    private void CreateEveryBox(int index)
    {
        GameObject temBox;

        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotPanel == EM_SlotPanelType.ThreeToFive)
        {
            temBox = (GameObject)Instantiate(BoxEffList[m_ControlMgr.m_DBMgr.m_slotsDB.V_BoxAnimType]);
        }
        else
        {
            temBox = (GameObject)Instantiate(BoxEffList4_5[m_ControlMgr.m_DBMgr.m_slotsDB.V_BoxAnimType]);
        }

        temBox.transform.parent = transform;
        temBox.transform.localScale = new Vector3(1, 1, 1);
        temBox.transform.localPosition = new Vector3(-175 + m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(index).x, -51 + m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(index).y, -5);
        m_RewardBoxList.Add(temBox);
    }//创建动画

    private void CloseBox(int allLineNum = 0)
    {
        // Deactivates every cell box; it does not clear V_RewardBoxAnim, so callers clear that
        // list when a fresh pass should light boxes again.
        for (int i = 0; i < m_RewardBoxList.Count; i++)
        {
            m_RewardBoxList[i].SetActive(false);
        }
    }//关闭宝箱动画

    /// <summary>
    /// Lights the boxes of one slot's cells. V_RewardBoxAnim records cells already lit in this
    /// pass, so a cell shared by several lines is activated once. The dictionary indexer throws
    /// KeyNotFoundException if the slot has no entry.
    /// </summary>
    private void ShowBoxAnim(int index)
    {
        for (int i = 0; i < m_LineInfo[index].Count; i++)
        {
            int temBoxIndex = m_LineInfo[index][i];
            if (!m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardBoxAnim.Contains(temBoxIndex))
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardBoxAnim.Add(temBoxIndex);
                m_RewardBoxList[temBoxIndex].SetActive(true);
            }
        }
    }//显示动画

    /// <summary>
    /// Called every frame while m_NeedShowAllLine is set. The first frame of the phase starts every
    /// slot's animation and the win sound; later frames decide when to end the phase.
    /// </summary>
    private void ShowAllAnim()//显示所有的动画
    {
        int temMax = m_NeedShowLineNum + m_NeedShowSpeLine;
        if (!m_once)
        {
            m_once = true;
            // These shared lists track which icons and boxes already play; clearing them lets this
            // pass restart every animation.
            m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardIconAnim.Clear();
            m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardIconAnimFather.Clear();
            m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardLongIconAnim.Clear();
            m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardBoxAnim.Clear();

            for (int i = 0; i < temMax; i++)
            {
                m_showListNew[i].F_ShowAllAnim();
                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
                {
                    // During free spins, or while a free spin box is awaited, each slot also
                    // lights its boxes and FreeSpinClickSpinStart is sent, once per slot.
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0 || m_WaitFreeSpinBox)
                    {
                        ShowBoxAnim(i);
                        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FreeSpinClickSpinStart, null, null);
                    }
                   
                }
            }

            if (m_WaitFreeSpinBox)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GoldChangeSpec, null, null);
            }

            // Only two sound styles exist: a win of at least 1.5 times the bet is mid, e.g. bet
            // 100 and win 150; anything lower, 149 included, is small. One branch always sets
            // m_freeSpinTime.
            EM_WinRewardAudioStyle temWinRewardNumUseAudioStyle = CheckWinRewardNumUseAudio(m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin);

            switch (temWinRewardNumUseAudioStyle)
            {
                case EM_WinRewardAudioStyle.smallWin:
                    PlaySmallWinEff();
                    m_freeSpinTime = m_freeSpinSmallAnimTime;
                    break;
                case EM_WinRewardAudioStyle.midWin:
                    PlayMidWinEff();
                    m_freeSpinTime = m_freeSpinMidAnimTime;
                    break;
                default:
                    break;
            }
        }

        // During free spins the phase ends after m_freeSpinTime seconds, or earlier via
        // FreeSpinStopWinShow; the next free spin is requested except in goldAndSpecial.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0 && m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
        {
            if (m_DelayCount >= m_freeSpinTime)
            {
                m_DelayCount = 0;
                m_ShowLineIndex = 0;
                m_NeedShowAllLine = false;
                m_NeedShowBox = false;
                m_once = false;


                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0)
                {
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.goldAndSpecial)
                    {
                        Debuger.Log("EM_GAMEEVENT.CanSpin11");
                        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FreeSpin, null, null);
                    }
                    
                }
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FreeSpinShowSpin, false, null);


            }
        }
        else
        {
            // CheckIsEndFreeSpin lowers m_WaitFreeSpinBox before checking, so this branch ends
            // once the free spin run is handled.
            if (m_WaitFreeSpinBox)
            {
                //此次拥有免费旋转的盒子
                if (m_DelayCount >= m_freeSpinTime)
                {
                    if (CheckIsEndFreeSpin(true))
                    {

                        m_NeedShowBox = false;
                        m_NeedShowAllLine = false;
                        m_IsStartShowReward = false;
                        m_DelayCount = 0;
                        m_ShowLineIndex = 0;
                        m_once = false;
                    }
                }
            }
            else
            {
                // Outside free spins the all-lines phase lasts one frame and then hands over to
                // box cycling.
                m_DelayCount = 0;
                m_ShowLineIndex = 0;
                m_NeedShowAllLine = false;
                m_NeedShowBox = true;
                m_once = false;
            }
        }
    }


    /// <summary>
    /// Player-triggered version of the free spin timeout in ShowAllAnim; m_IsStartShowReward stays
    /// set, but with both display flags lowered nothing runs.
    /// </summary>
    private void FreeSpinStopWinShow()
    {

        m_DelayCount = 0;
        m_ShowLineIndex = 0;
        m_NeedShowAllLine = false;
        m_NeedShowBox = false;
        m_once = false;


        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0)
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.goldAndSpecial)
            {
                Debuger.Log("EM_GAMEEVENT.CanSpin10");
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FreeSpin, null, null);
            }
            
        }
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FreeSpinShowSpin, false, null);
    }

    /// <summary>
    /// Skips the rest of the all-boxes phase by setting the timer to its full length, so the next
    /// ShowAllBoxAnim frame moves on.
    /// </summary>
    private void OnClickFast()
    {
        m_StartClickFast = false;
        m_StartClickFastGo = 0;
        ClickFast.SetActive(false);
        m_DelayCount = m_showBoxAnimTimeAll;
    }

    private void StartClickFast()
    {
        m_StartClickFast = true;
        ClickFast.SetActive(true);
    }
    /// <summary>
    /// Called every frame while m_NeedShowBox is set. Special reward styles light every slot
    /// together for 6 seconds; other styles light one slot per second, in slot order.
    /// </summary>
    private void ShowAllBoxAnim()
    {

        int temMax = m_NeedShowLineNum + m_NeedShowSpeLine;

        if (!m_once)
        {
            m_once = true;
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.goldAndSpecial ||
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.SpecialReward)
            {
                m_showBoxAnimTime = m_showBoxAnimTimeAll;
                m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardIconAnim.Clear();
                m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardIconAnimFather.Clear();
                m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardLongIconAnim.Clear();
                m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardBoxAnim.Clear();
                for (int i = 0; i < temMax; i++)
                {
                    m_showListNew[i].F_ShowAllAnim();
                    ShowBoxAnim(i);
                }

                // V_Speconce lets the skip button appear once, and the flag is cleared here.
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Speconce)
                {
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_Speconce = false;
                    StartClickFast();
                }
            }
            else
            {
                // The bonus string is parsed with the invariant culture, so "12.5" reads the same
                // on any device locale; the line panel only appears for a positive bonus.
                if (float.Parse(m_showListNew[m_ShowLineIndex].F_GetLineBonus(), CultureInfo.InvariantCulture) > 0)
                {
                    SlotLinePre.SetActive(true);
                    SlotLineIdLab.text = m_showListNew[m_ShowLineIndex].F_GetLineId();
                    SlotLineBonusLab.text = m_showListNew[m_ShowLineIndex].F_GetLineBonus();
                }
                m_showBoxAnimTime = 1.0f;
                // Turning every box off and clearing the lit-cell list makes each line's boxes
                // show alone.
                CloseBox(temMax);
                m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardBoxAnim.Clear();
                ShowBoxAnim(m_ShowLineIndex);
            }
        }

        // When the phase time is up, the first matching case wins: mini game, spin bonus, new free
        // spins, then end of free spins. Any of these except the last stops the display.
        if (m_DelayCount >= m_showBoxAnimTime)
        {
            m_DelayCount = 0;
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
            {
                if (m_IsThisWinLineIsMiniGame||IsNewMiniGameToPlay())//是否是小游戏
                {
                    IsNewMiniGameToPlay();
                    m_NeedShowAllLine = false;
                    m_NeedShowBox = false;
                    m_IsStartShowReward = false;

                    // A non-empty V_MiniGameNameEffOnce shows the MiniGameStart alert first;
                    // otherwise the scene switch in CloseMiniGame happens at once.
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_MiniGameNameEffOnce != string.Empty)
                    {
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.MiniGameStart, string.Empty, this.gameObject, "CloseMiniGame");
                    }
                    else
                    {
                        CloseMiniGame();
                    }
                }
                else if (m_ControlMgr.m_DBMgr.m_slotsDB.v_SpinBonus.Count >= 1)//spin bonus  
                {
                    // CloseSpinBonus, the callback of both alerts, clears v_SpinBonus so this
                    // branch cannot fire again.
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SpinBonus != string.Empty)
                    {

                        m_NeedShowAllLine = false;
                        m_NeedShowBox = false;
                        m_IsStartShowReward = false;
                        if (m_ControlMgr.m_DBMgr.m_slotsDB.v_SpinBonusNum != 0)
                        {
                            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.SpinBonusNew, string.Empty, this.gameObject, "CloseSpinBonus");
                        }
                        else
                        {
                            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.SpinBonus, string.Empty, this.gameObject, "CloseSpinBonus");
                        }
                        
                    }
                    else if (IsFreeSpinToPlay())//免费旋转
                    {
                        m_NeedShowAllLine = false;
                        m_NeedShowBox = false;
                        m_IsStartShowReward = false;
                        ShowNewFreeSpin();
                        
                    }
                    else 
                    {
                        Debuger.Log("EM_GAMEEVENT.CanSpin5");
                        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CanSpin, null, null);
                        
                    }
                }
                else if (IsFreeSpinToPlay())//免费旋转
                {
                    m_NeedShowAllLine = false;
                    m_NeedShowBox = false;
                    m_IsStartShowReward = false;
                    ShowNewFreeSpin();
                }
                else if (CheckIsEndFreeSpin(false))
                {
                    //免费旋转次数还没用完
                    m_ShowLineIndex = 0;
                    m_NeedShowAllLine = false;
                    m_NeedShowBox = true;
                }
            }
            // Advances to the next slot. Example with 3 slots: 0, 1, 2, then the index wraps to 0,
            // all boxes are hidden, and cycling continues until a stop flag or StartSpin.
            m_ShowLineIndex++;
            m_once = false;
            if (m_ShowLineIndex >= temMax)
            {
                HideLineBox();
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_WinRuleNum == 0 && !m_ControlMgr.m_DBMgr.m_slotsDB.F_IsAllSpeWinLineHasId())
                {
                    m_ShowLineIndex = 0;
                    m_NeedShowBox = true;
                    m_NeedShowAllLine = false;
                }
                else
                {
                    m_ShowLineIndex = 0;
                    m_NeedShowAllLine = false;
                    m_NeedShowBox = true;
                }
            }
        }
    }//显示宝箱的动画

    private void ShowAllRewardLine()
    {
        for (int i = 0; i < m_NeedShowLineNum + m_NeedShowSpeLine; i++)
        {
            m_showList[i].F_OnlyShowLine(m_RewardShowState);
        }

        if (m_RewardShowState)
        {
            if (m_DelayCount >= m_ChangeShowCount)
            {
                m_RewardShowState = false;
                m_DelayCount = 0.0f;
            }
        }
        else
        {
            if (m_DelayCount >= m_ChangeHideCount)
            {
                m_RewardShowState = true;
                m_DelayCount = 0.0f;
                m_showCount++;



                if (m_MaxShowCount <= m_showCount)
                {
                    m_ShowLineIndex = 0;
                    m_showCount = 0;
                    m_NeedShowAllLine = false;
                    m_NeedShowBox = true;

                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0)
                    {
                        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.goldAndSpecial)
                        {
                            Debuger.Log("EM_GAMEEVENT.CanSpin9");
                            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FreeSpin, null, null);
                        }
                        
                    }
                    else
                    {
                        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.goldAndSpecial)
                        {
                            //判断是否需要自动继续
                            if (CheckIsEndFreeSpin(true))
                            {
                                m_NeedShowBox = false;
                                m_NeedShowAllLine = false;
                                m_IsStartShowReward = false;
                            }
                        }
                        else 
                        {
                            if (m_EndSpinBOnus)
                            {
                                m_EndSpinBOnus = false;
                                if (CheckIsEndFreeSpin(true))
                                {
                                    m_NeedShowBox = false;
                                    m_NeedShowAllLine = false;
                                    m_IsStartShowReward = false;
                                }
                            }
                        }


                    }
                }
            }
        }
    }//显示所有循环线的动画

    private void ShowRewardBox()
    {
        int temMax = m_NeedShowLineNum + m_NeedShowSpeLine;
        for (int i = 0; i < temMax; i++)
        {
            if (i == m_ShowLineIndex)
            {
                m_showList[i].F_ShowDetailedInfo(true);
            }
            else
            {
                m_showList[i].F_Close();
            }
        }

        m_showList[m_ShowLineIndex].F_ShowDetailedInfo(m_RewardShowState);

        if (m_RewardShowState)
        {
            if (m_DelayCount >= m_ChangeShowCount)
            {

                m_RewardShowState = false;
                m_DelayCount = 0.0f;

            }
        }
        else
        {
            if (m_DelayCount >= m_ChangeHideCount)
            {
                m_RewardShowState = true;
                m_DelayCount = 0.0f;
                m_showCount++;

                if (m_MaxShowCount <= m_showCount)
                {
                    m_showCount = 0;

                    m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EndPlayIconAnim, null, null);

                    if (m_IsThisWinLineIsMiniGame || IsNewMiniGameToPlay())
                    {
                        IsNewMiniGameToPlay();
                        m_NeedShowAllLine = false;
                        m_NeedShowBox = false;
                        m_IsStartShowReward = false;


                        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_MiniGameNameEffOnce != string.Empty)//播放一次
                        {
                            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.MiniGameStart, string.Empty, this.gameObject, "CloseMiniGame");
                        }
                        else
                        {
                            CloseMiniGame();
                        }
                    }
                    else if (IsFreeSpinToPlay())
                    {
                        m_NeedShowAllLine = false;
                        m_NeedShowBox = false;
                        m_IsStartShowReward = false;
                        ShowNewFreeSpin();
                    }
                    else if (m_WaitFreeSpinBox)
                    {
                        m_IsStartShowReward = false;
                    }


                    m_ShowLineIndex++;
                    if (m_ShowLineIndex >= temMax)
                    {
                        HideLine();
                        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_WinRuleNum == 0 && !m_ControlMgr.m_DBMgr.m_slotsDB.F_IsAllSpeWinLineHasId())
                        {
                            m_ShowLineIndex = 0;
                            m_NeedShowBox = true;
                            m_NeedShowAllLine = false;
                        }
                        else
                        {
                            m_NeedShowAllLine = true;
                            m_NeedShowBox = false;
                        }
                    }
                }
            }
        }
    }//显示单个的信息

    /// <summary>
    /// 重置中奖线成绩信息
    /// </summary>
    private void ResetAllValue()
    {
        // Clears only per-spin display state; slot counts and the show index are set again in
        // SpinEndShowWinRule.
        m_NeedShowLineNum = 0;
        m_IsShowWinAnim = false;
        m_IsStartShowReward = false;
        m_NeedShowAllLine = false;
        m_NeedShowBox = false;
        m_showCount = 0;
        m_DelayCount = 0.0f;
        m_IsPlayedSmallWinEff = false;
        m_IsPlayedMidWinEff = false;

        m_ifFirstMultiWild = false;

        SlotLinePre.SetActive(false);
    }


    private void HideLine()
    {
        foreach (ShowRewardRuleNew_pre r in m_showListNew)
        {
            r.F_Close();
        }
    }
    /// <summary>
    /// Used when box cycling wraps, so the next round starts with every box off.
    /// </summary>
    private void HideLineBox()
    {
        CloseBox();
    }

    /// <summary>
    /// With two or more special wins and no pending mini game, cycling starts at slot 1. Example:
    /// V_SpeWinNum 2 makes slots 0 and 1 special, and slot 0 is skipped in the first round.
    /// </summary>
    private void CheckIsSpecWinShowIndex()
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeWinNum >= 2)
        {
            m_IsThisWinLineIsMiniGame = IsNewMiniGameToPlay();
            if (!m_IsThisWinLineIsMiniGame)
            {
                m_NeedShowAllLine = false;
                m_NeedShowBox = true;
                m_ShowLineIndex = 1;
            }
        }
    }



    /// <summary>
    /// The source only exists after PlaySmallWinEff has run, hence the null check; StopMidWinEff
    /// mirrors this for the mid sound.
    /// </summary>
    private void StopSmallWinEff()
    {
        if (m_SmallWinSource != null && m_SmallWinSource.isPlaying)
        {
            m_SmallWinSource.Stop();
        }
    }
    private void StopMidWinEff()
    {
        if (m_MidWinSource != null && m_MidWinSource.isPlaying)
        {
            m_MidWinSource.Stop();
        }
    }

    /// <summary>
    /// Hides the reward parent instead of destroying it, so pooled slots survive until the next
    /// SpinEnd.
    /// </summary>
    private void CleanAllLine()
    {
        if (m_RewardFather != null)
        {
            m_RewardFather.SetActive(false);
        }
      
        CloseBox();

    }


    /// <summary>
    /// Picks the free spin popup in priority order: selection, then turntable, then the plain
    /// popup. Each flag is cleared first so the popup is not repeated. The turntable callback
    /// CloseFreeSpin2 then shows the plain popup, so that path shows two popups in turn.
    /// </summary>
    private void ShowNewFreeSpin()
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsSellectFreeSpin)
        {
            m_ControlMgr.m_DBMgr.m_slotsDB.V_IsSellectFreeSpin = false;
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.SelectFreeSpin, string.Empty, this.gameObject, "CloseFreeSpin");
        }
        else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfTurntableFreeSpin)
        {
            m_ControlMgr.m_DBMgr.m_slotsDB.V_IfTurntableFreeSpin = false;
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.TurntableScattar, string.Empty, this.gameObject, "CloseFreeSpin2");
        }
        else
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NewFreeSpin, string.Empty, this.gameObject, "CloseFreeSpin");
        }
    }//silver free spin 版本
   

    /// <summary>
    /// A UnityEngine.Object converts to true when it exists, so each if tests whether the mission
    /// pack has the clip. Small win time is the clip length but at least 4 seconds: a 2.5 s clip
    /// gives 4 and a 5.2 s clip gives 5.2. A missing clip falls back to the "Win" clip with 4.
    /// </summary>
    private void initSoundEff()
    {
        
        string name = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        if (m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(name, "SmallWin"))
        {
            m_SmallWinAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(name, "SmallWin");
            if (m_SmallWinAudio.length > 4)
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_SmallWinTime = m_SmallWinAudio.length;
            }
            else
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_SmallWinTime = 4;
            }
        }
        else
        {
            m_ControlMgr.m_DBMgr.m_slotsDB.V_SmallWinTime = 4;
            m_SmallWinAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(name, "Win");
        }
        // Same rule for the mid win clip with a floor of 7 seconds.
        if (m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(name, "MidWin"))
        {
            m_MidWinAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(name, "MidWin");
            if (m_MidWinAudio.length > 7)
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_MidWinTime = m_MidWinAudio.length;
            }
            else
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_MidWinTime = 7;
            }
        }
        else
        {
            m_ControlMgr.m_DBMgr.m_slotsDB.V_MidWinTime = 7;
            m_MidWinAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(name, "Win");
        }
        // These durations decide how long ShowAllAnim keeps the lines on screen during free spins.
        m_freeSpinSmallAnimTime = m_ControlMgr.m_DBMgr.m_slotsDB.V_SmallWinTime;
        m_freeSpinMidAnimTime = m_ControlMgr.m_DBMgr.m_slotsDB.V_MidWinTime;
    }

    /// <summary>
    /// Plays only when the effects setting is non-zero and not yet this spin; the returned source
    /// is kept so StopSmallWinEff can cut it off.
    /// </summary>
    private void PlaySmallWinEff()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0 && !m_IsPlayedSmallWinEff)
        {
            m_IsPlayedSmallWinEff = true;
            m_SmallWinSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_SmallWinAudio, false);
        }
    }

    /// <summary>
    /// Mid win counterpart of PlaySmallWinEff, with its own per-spin flag and stored source.
    /// </summary>
    private void PlayMidWinEff()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0 && !m_IsPlayedMidWinEff)
        {
            m_IsPlayedMidWinEff = true;
            m_MidWinSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_MidWinAudio, false);
        }
    }

    /// <summary>
    /// Ordered chain of special steps: the first step that starts something returns false, and its
    /// callback re-enters SpinEndShowWinRule, which calls this again. Moving a step changes which
    /// effect plays first, and a step that leaves its trigger set fires again on re-entry.
    /// </summary>
    private bool CheckSpecEvent()
    {
        if (CheckSendCoin())
        {
            return false;
        }

        if (CheckRespinPlay())
        {
            return false;
        }

        if(CheckHotSymbolPlay())
        {
            return false;
        }

        if (CheckCompassWildPlay())
        {
            return false;
        }

        if (CheckNtoNWildPlay())
        {
            return false;
        }

        if (CheckMiddleBigIconPlay())
        {
            return false;
        }

        if (CheckRevealPlay())
        {
            return false;
        }

        if (CheckJackPotPlay())
        {
            return false;
        }

        if (CheckDragonsPlay())
        {
            return false;
        }

        // With V_NoviceTips at 0, only the first nine steps are checked before the display may
        // start.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0)
        {
            return true;
        }
 
        if (CheckChangeIconToWild())//是几屏图标尽快变成WILD
        {
            return false;
        }


        if (CheckBigRankWild())
        {
            return false;
        }

        if (CheckMovieNeedPlay())
        {
            return false;
        }

        // The big icon animation is only tried when V_BigIconVideo is 1.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconVideo == 1)
        {
            if (BigIconAdminPlay())
            {
                return false;
            }
        }
       


        if(CheckStandIconNeedPlay())
        {
            return false;
        }
        // When V_TurntableScattarResult is 3, turntable and second diamond bonus come before the
        // wild change and the diamond bar; in every other case the diamond bar is checked first.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_TurntableScattarResult == 3)//scatter出现转盘
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_TurntableType != string.Empty)
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfTurntableScattar)
                {
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_IfTurntableScattar = false;
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.TurntableScattar, string.Empty, this.gameObject, "CloseTurntableScattar");
                    return false;
                }

                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamondBonus2)
                {
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamondBonus2 = false;
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DiamondBonus, string.Empty, this.gameObject, "CloseDiamondBonus");
                    return false;
                }

            }

            if (CheckChangeIconToWild2())//是几屏图标尽快变成WILD
            {
                return false;
            }

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DiamondBarName != string.Empty)
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamond)
                {
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamond = false;
                    // The chain resumes when the DiamondPointEnd event reaches HandleEventMsg.
                    m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DiamondPoint, -1, null);
                    return false;
                }
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamondBonus)
                {
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamondBonus = false;
                    // CloseDiamondBonus sends DiamondBonus, and the chain resumes on
                    // DiamondBonusEnd.
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DiamondBonus, string.Empty, this.gameObject, "CloseDiamondBonus");
                    return false;
                }
            }
        }
        else
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DiamondBarName != string.Empty)
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamond)
                {
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamond = false;
                    m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DiamondPoint, -1, null);
                    return false;
                }
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamondBonus)
                {
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamondBonus = false;
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DiamondBonus, string.Empty, this.gameObject, "CloseDiamondBonus");
                    return false;
                }
            }
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_TurntableType != string.Empty)
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfTurntableScattar)
                {
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_IfTurntableScattar = false;
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.TurntableScattar, string.Empty, this.gameObject, "CloseTurntableScattar");
                    return false;
                }

                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamondBonus2)
                {
                    m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamondBonus2 = false;
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DiamondBonus, string.Empty, this.gameObject, "CloseDiamondBonus");
                    return false;
                }
            }

            if (CheckChangeIconToWild2())//是几屏图标尽快变成WILD
            {
                return false;
            }
        }


        if (CheckPositionBonus())
        {
            return false;
        }

        // The jackpot steps only apply when the mission's jackpot names equal these fixed
        // literals.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotName == "OneJackPot")
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfOneJackPotCollect)
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IfOneJackPotCollect = false;
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OneJackPot, 0, null);
                return false;
            }

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfOneJackPotBonus)
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IfOneJackPotBonus = false;
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.OneJackPotBonus, string.Empty, this.gameObject, "CloseOneJackPotBonus");
                return false;
            }
        }

        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_ALLjackPotName == "ALLjackPot")
        {
            int temAllJackPotType = 0;

            // Any positive AllJackPotType shows the reward popup.
            temAllJackPotType = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.AllJackPotType;
            if (temAllJackPotType > 0)
            {
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.AllJackPotReward, string.Empty, this.gameObject, "CloseOneJackPotBonus");
                return false;
            }
        }

      

        if (CheckWildPropPlay())
        {
            return false;
        }

        // The five-in-a-row alert is shown with an extra false argument, as are the win
        // celebrations.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsMaxIconShow)//显示五行这成一个
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.FiveInARow, string.Empty, this.gameObject, "CloseMaxIconShow", false);
            return false;
        }

        //只有在最后一个才会播放
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Mulitiply != string.Empty 
                && m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin>0
                && m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeBet>1
            )//freebet播放
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.FreeBet, string.Empty, this.gameObject, "CloseFreeBet");
            return false;
        }

        // A big win opens the celebration and sets m_IfBigWin, so SpinEndShowWinRule ignores calls
        // until CloseWinAnim; m_IsShowWinAnim stops a second celebration for the same spin.
        if ( IsPlayWinRewardAnim(m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin, "CloseWinAnim"))//播赢了 钱的动漫
        {
            return false;
        }
        
        // V_IsLvUped is not cleared here; CloseLvUp continues from the popup.
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsLvUped)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.PlayerLvUp, string.Empty, this.gameObject, "CloseLvUp");
            return false;
        }
        

        if (m_ControlMgr.m_DBMgr.m_RaceDB.V_HasRankBonus)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.RaceEndIsWin, string.Empty, this.gameObject, "CloseRaceInfoWin");
            return false;
        }

        // V_NeedShowRate can be raised by CloseWinAnim earlier in the same chain.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NeedShowRate)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.GoToRate, string.Empty, this.gameObject, "CloseRateWin");
            return false;
        }

        // With isCheckSpec set, CheckIsEndFreeSpin only arms m_WaitFreeSpinBox for the listed
        // reward styles and returns false, so the chain goes on.
        if (CheckIsEndFreeSpin(true, true))//是否结束
        {
            return false;
        }

        if(!m_WaitFreeSpinBox)
        {
        }

       //增加道具播放
        if (CheckAddProp())
        {
            return false;
        }

        // Nothing special is pending; the caller now starts the line or box display.
        return true;
    }//检查免费旋转等特殊事件

    /// <summary>
    /// Picks the celebration by win as a multiple of the bet: below 4x small, from 4x to below 10x
    /// big, from 10x to below 15x mega, 15x and up super. With bet 100, 399 is small, 400 big, 1000
    /// mega, 1500 super. With a bet of 0 every non-negative win reaches the super case.
    /// </summary>
    private EM_WinRewardAnimStyle CheckWinRewardNumUseAnim(float winNum)
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost * 4.0f <= winNum && m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost * 10.0f > winNum)
        {
            return EM_WinRewardAnimStyle.bigWin;
        }
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost * 10.0f <= winNum && m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost * 15.0f > winNum)
        {
            return EM_WinRewardAnimStyle.megaWin;
        }
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost * 15.0f <= winNum )
        {
            return EM_WinRewardAnimStyle.surperWin;
        }
        return EM_WinRewardAnimStyle.smallWin;
    }//中奖奖励播放动画获取


    /// <summary>
    /// Chooses the win sound: mid from 1.5 times the bet, small below that.
    /// </summary>
    private EM_WinRewardAudioStyle CheckWinRewardNumUseAudio(float winNum)
    {
     
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost * 1.5f <= winNum)
        {
            return EM_WinRewardAudioStyle.midWin;
        }
        return EM_WinRewardAudioStyle.smallWin;
    }//中奖奖励播放动画获取

    /// <summary>
    /// Shows at most one celebration per spin. Only the chain's own callback name, CloseWinAnim,
    /// raises m_IfBigWin; the entry chain passes CheckSpecInStart and is not blocked.
    /// </summary>
    private bool IsPlayWinRewardAnim(float WinNum,string CallBack)
    {
        if (!m_IsShowWinAnim)//如果没播放过中奖动画
        {

            EM_WinRewardAnimStyle temWinRewardNumUseAnim = CheckWinRewardNumUseAnim(WinNum);


            switch (temWinRewardNumUseAnim)
            {
                case EM_WinRewardAnimStyle.bigWin:
                    if (CallBack == "CloseWinAnim" && !m_IfBigWin)
                    {
                        m_IfBigWin = true;
                    }
                    // When V_BeforeBigWinEff is not -1, a lead-in effect plays first, and its
                    // callback EndBeforeBigWinEff1 shows the real celebration with CloseWinAnim as
                    // callback.
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BeforeBigWinEff != -1)
                    {
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.BeforeBigWinEff, string.Empty, this.gameObject, "EndBeforeBigWinEff1");
                    }
                    else
                    {
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.BigWinEff, WinNum.ToString(), this.gameObject, CallBack, false);
                    }
                    m_IsShowWinAnim = true;
                    // Big wins record bigWin5; mega and super wins both record megaWin5.
                    m_ControlMgr.m_GoogleServerHelper.F_AddAchievement(GoogleServerHelper.EM_AchievementsId.bigWin5);

                    return true;
                case EM_WinRewardAnimStyle.megaWin:
                    if (CallBack == "CloseWinAnim" && !m_IfBigWin)
                    {
                        m_IfBigWin = true;
                    }
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BeforeBigWinEff != -1)
                    {
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.BeforeBigWinEff, string.Empty, this.gameObject, "EndBeforeBigWinEff2");
                    }
                    else
                    {
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.MageWinEff, WinNum.ToString(), this.gameObject, CallBack, false);
                    }
                    m_IsShowWinAnim = true;
                    m_ControlMgr.m_GoogleServerHelper.F_AddAchievement(GoogleServerHelper.EM_AchievementsId.megaWin5);
                    return true;
                case EM_WinRewardAnimStyle.surperWin:
                    if (CallBack == "CloseWinAnim" && !m_IfBigWin)
                    {
                        m_IfBigWin = true;
                    }
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BeforeBigWinEff != -1)
                    {
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.BeforeBigWinEff, string.Empty, this.gameObject, "EndBeforeBigWinEff3");
                    }
                    else
                    {
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.SurperWinEff, WinNum.ToString(), this.gameObject, CallBack, false);
                    }
                    m_IsShowWinAnim = true;
                    m_ControlMgr.m_GoogleServerHelper.F_AddAchievement(GoogleServerHelper.EM_AchievementsId.megaWin5);
                    return true;
                default:
                    break;
            }
        }
        return false;
    }//检查是否显示金钱改变的动画

    /// <summary>
    /// 检查所有的免费旋转是否都结束
    /// </summary>
    /// <returns></returns>
    private bool CheckIsEndFreeSpin(bool isLineShowEnd,bool isCheckSpec = false)
    {
        // Lowered on every call, so the flag reflects only the latest check. Returns false when no
        // free spin run has just ended. For no reward and gold styles it then returns true; the
        // special styles return true from their own case.
        m_WaitFreeSpinBox = false;
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin)
        {
            switch (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle)
            {
                case EM_RewardStyle.noReward:
                    // No reward: the spec check only arms the box wait. At line end, Update shows
                    // the end popup after 2 seconds and V_FirstEndFreeSpin stays set until then.
                    if (isCheckSpec)
                    {
                        m_WaitFreeSpinBox = true;
                        return false;
                    }
                    if (isLineShowEnd)
                    {
                        m_FreeSpinEndNoReward = true;
                    }
                    break;
                case EM_RewardStyle.goldReward:
                case EM_RewardStyle.multiGoldReward:
                    if (isCheckSpec)
                    {
                        m_WaitFreeSpinBox = true;
                        return false;
                    }
                    // Gold payouts: at line end the end popup appears at once and
                    // V_FirstEndFreeSpin is cleared first so the popup is not repeated.
                    if (isLineShowEnd)
                    {
                        m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin = false;
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.FreeSpinEnd, string.Empty, this.gameObject, "CloseGetFreeReward");

                        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EndFreeSpinStart, null, null);
                        SlotsReward.F_DesFreeSpinAniAnim();
                    }
                    break;
                case EM_RewardStyle.SpecialReward:
                case EM_RewardStyle.goldAndSpecial:
                    if (isCheckSpec)
                    {
                        m_EndFreeSpinEvent = true;
                        m_WaitFreeSpinBox = true;
                        return false;
                    }
                    else 
                    {
                        // Special styles show the end popup only for a call with isLineShowEnd
                        // false, which the box cycle and the entry chain make.
                        if (!isLineShowEnd)
                        {
                            m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin = false;
                            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.FreeSpinEnd, string.Empty, this.gameObject, "CloseGetFreeReward");

                            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EndFreeSpinStart, null, null);
                            SlotsReward.F_DesFreeSpinAniAnim();
                        }
                    }
                    return true;
                default:
                    break;
            }
            return true;//需要进行下一轮播放
        }
        return false;
    }//判断免费旋转需不需要播放

    /// <summary>
    /// Callback of the free spin end popup: it lowers the pending flag, allows spinning and re-runs
    /// the chain, which no longer matches because V_FirstEndFreeSpin was cleared before the popup.
    /// </summary>
    private void CloseGetFreeReward()
    {
        if (m_EndFreeSpinEvent)
        {
            m_EndFreeSpinEvent = false;
        }
        Debuger.Log("EM_GAMEEVENT.CanSpin6");
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CanSpin, null, null);
        SpinEndShowWinRule();
    }

    /// <summary>
    /// 播放等级改变动画
    /// </summary>
    private void PlayLevelAddCoinAnim()
    {
        // Sends the level-up coin animation event with "0" as parameter.
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.LevelUpAddCoinAinm, "0", null);
    }

    /// <summary>
    /// 播放Race改变动画
    /// </summary>
    private void PlayRaceAddCoinAnim()
    {
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.RaceEndAddCoinAinm, null, null);
    }


    /// <summary>
    /// Called on the AddCoinAnimEnd event; sets the last alert's return value to forgo.
    /// </summary>
    private void AddCoinAnimAlertEnd()
    {
        m_ControlMgr.m_AlertMgr.F_AfterSetAlertRetVal(EM_AlertRetVal.forgo);
    }

    private void CloseLvUp()
    {
        // Runs once, while V_NoviceTipsSecond is 0: at level 2 it shows BackHome and sends two
        // tracking events, then marks the stage done.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTipsSecond == 0)
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTipsSecond == 0 &&
                    m_ControlMgr.m_DBMgr.m_LvDB.V_Level == 2
                )
            {
                BackHome.SetActive(true);

                m_ControlMgr.m_PhoneHelper.GetEventTrack("BackToLobby", "TutorialStep", "Tutorial", 1);
                m_ControlMgr.m_PhoneHelper.GetEventTrack("BackToLobbyCoins", "TutorialCoins", "Tutorial", m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint);
            }
            m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTipsSecond = 1;
        }
        // A level-up that opens a machine shows it next; its window calls CloseOpenNewMission.
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission != string.Empty)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.OpenNewMission, string.Empty, this.gameObject, "CloseOpenNewMission");
            return;
        }
        SpinEndShowWinRule();
    }//关闭升级动画

    private void CloseOpenNewMission()
    {
        SpinEndShowWinRule();
    }

    private void CloseFreeSpin()
    {
        // Zeroes the last win before allowing the next spin, so later win checks do not see this
        // amount again.
        m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin = 0;
        Debuger.Log("EM_GAMEEVENT.CanSpin7");
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CanSpin, null, null);
    }

    private void CloseFreeSpin2()//增加一个关闭时更改另外一个值
    {
        // Second popup of the turntable free spin path; CloseFreeSpin ends it.
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NewFreeSpin, string.Empty, this.gameObject, "CloseFreeSpin");
    }

    private void CloseMiniGame()
    {
        // Initializes the mini game data before switching scenes. Missions with IsUseMiniGame load
        // MiniGame; otherwise GameType picks the scene: 1 Redouble, 2 SameDouble, 3 PicksDouble, 4
        // PicksMutli, and any other value MiniGame.
        m_ControlMgr.m_DBMgr.m_RedoubleDB.F_InitMiniGame();
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.IsUseMiniGame)
        {
            m_ControlMgr.m_DBMgr.F_ChangeScence("MiniGame", false, false, true);
        }
        else
        {
            switch ((int)m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.GameType)
            {
                case 2:
                    m_ControlMgr.m_DBMgr.F_ChangeScence("SameDouble", false, false, true);
                    break;
                case 1:
                    m_ControlMgr.m_DBMgr.F_ChangeScence("Redouble", false, false, true);
                    break;
                case 3:
                    m_ControlMgr.m_DBMgr.F_ChangeScence("PicksDouble", false, false, true);
                    break;
                case 4:
                    m_ControlMgr.m_DBMgr.F_ChangeScence("PicksMutli", false, false, true);
                    break;
                default:
                    m_ControlMgr.m_DBMgr.F_ChangeScence("MiniGame", false, false, true);
                    break;
            }


           
        }
    }

    private void EndBeforeBigWinEff1()
    {
        // Shows the big win celebration after the lead-in, with V_LastWin as the amount and
        // CloseWinAnim as callback; the next two methods do the same for mega and super.
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.BigWinEff, m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin.ToString(), this.gameObject, "CloseWinAnim", false);
    }

    private void EndBeforeBigWinEff2()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.MageWinEff, m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin.ToString(), this.gameObject, "CloseWinAnim", false);
    }

    private void EndBeforeBigWinEff3()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.SurperWinEff, m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin.ToString(), this.gameObject, "CloseWinAnim", false);
    }

    private void CloseWinAnim()
    {
        // Lowers the block so the SpinEndShowWinRule calls below are no longer ignored.
        if (m_IfBigWin)
        {
            m_IfBigWin = false;
        }
        if (!m_ControlMgr.m_DBMgr.m_SettingDB.V_IsVistPlay)
        {
            // Random.Range with ints excludes the upper bound, giving 0 to 98; values below 10 are
            // 10 of 99 outcomes, so above level 5 the rate popup is requested about one time in
            // ten, and the chain then shows it.
            int temShowRate = UnityEngine.Random.Range(0, 99);
            if (temShowRate < 10 && m_ControlMgr.m_DBMgr.m_LvDB.V_Level > 5)
            {
                m_ControlMgr.m_DBMgr.m_SettingDB.V_NeedShowRate = true;
            }
        }

        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.goldAndSpecial)
        {
            SpinEndShowWinRule();
        }
        else
        {
            SpinEndShowWinRule();
        }
    }

    private void CloseMaxIconShow()
    {
        SpinEndShowWinRule();
    }

    private bool IsNewMiniGameToPlay()
    {
        // A mini game left unfinished in the database is treated as one to play now.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsLeftMiniGame)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 检查是需要播出免费旋转动画
    /// </summary>
    /// <returns></returns>
    private bool IsFreeSpinToPlay()
    {
        // Reads the new free spin flag without clearing it.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsNewFreeSpin)
        {
            return true;
        }
        return false;
    }//免费旋转的相关操作

    private bool IsFreeSpinToPlay2()
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsNewFreeSpin2)
        {
            return true;
        }
        return false;
    }//免费旋转的相关操作

    private void CloseRaceInfoWin()
    {
        // Callback of the race result popup; it resumes the chain.
        SpinEndShowWinRule();
    }

    private void CloseRateWin()
    {
        // Callback of the rate popup; it resumes the chain.
        SpinEndShowWinRule();
    }

    #region 奖章收集

    private void CloseDiamondBonus()
    {
        // Starts the diamond bonus; its DiamondBonusEnd event resumes the chain in HandleEventMsg.
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DiamondBonus, null, null);
    }

    #endregion

    private void CloseTurntableScattar()
    {
        // Callback of the turntable popup; V_IfTurntableScattar was already cleared, so the chain
        // moves past that step.
        SpinEndShowWinRule();
    }


    private void CloseOneJackPotBonus()
    {
        // Callback for both jackpot popups; it resumes the chain.
        SpinEndShowWinRule();
    }

    private void CloseFreeBet()
    {
        // Callback of the free bet popup; it resumes the chain.
        SpinEndShowWinRule();
    }
  

    /// <summary>
    /// 关闭显示spin玩家等级增加
    /// </summary>
    private void CloseSpinBonus()
    {
        // Marks the spin bonus as finished and empties its list so the box cycle does not show it
        // again. CanSpin is held back while a free spin end event is pending, then the chain
        // re-runs.
        m_EndSpinBOnus = true;
        m_ControlMgr.m_DBMgr.m_slotsDB.v_SpinBonus.Clear();
        if (!m_EndFreeSpinEvent)
        {
            Debuger.Log("EM_GAMEEVENT.CanSpin8");
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CanSpin, null, null);
        }
        SpinEndShowWinRule();
    }

//===================================================================开始规则=======================================================================

    /// <summary>
    /// 检查是否开始所有设定的规则
    /// </summary>
    private void CheckSpecInStart()
    {
        // With V_NoviceTips at 0, all entry popups are skipped and the rule chain runs on the next
        // frame.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0)
        {
            m_IsCanSendFinsh = true;
            m_StartCheckFinsh = true;
            return;
        }

        //检测今天是否有奖励
        if (CheckIsSpecRuleNeedShow())
        {
            if (CheckFirstBuy())
            {
                if (CheckDailyBonus())//dailybonus
                {
                    if (CheckActivity())//活动弹框
                    {
                        if (CheckIsDoubleJackPot())
                        {
                            if (CheckIsFinshLastMiniGame())
                            {
                                if (CheckIsStandWildInStart())//攀升的
                                {
                                    if (CheckIsFreeSpinAniInStart())
                                    {
                                        if (CheckLastMiniGameCanPlayAnim())
                                        {
                                            // Reached once every entry step passes; from now on
                                            // SpinEnd events arm the post-spin wait.
                                            m_StartCheckFinsh = true;
                                            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeWinNum < 2)
                                            {
                                                // With fewer than two special wins, a just-ended
                                                // free spin run shows its end popup; otherwise the
                                                // rule chain is requested for the next frame.
                                                if (CheckIsEndFreeSpin(false))
                                                {
                                                    //免费旋转次数还没用完
                                                }
                                                else
                                                {
                                                    m_IsCanSendFinsh = true;
                                                }
                                            }

                                        }

                                    }

                                }
                            }


                        }
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// 查是否有小游戏播放
    /// </summary>
    /// <returns></returns>
    private bool CheckIsFinshLastMiniGame()
    {
        // A mini game finished with a special reward: the marker is reset and the chain continues.
        if (m_ControlMgr.m_DBMgr.m_RedoubleDB.V_PlayMiniGameGetSpc > 0)//看是否有特殊奖励
        {
            m_ControlMgr.m_DBMgr.m_RedoubleDB.V_PlayMiniGameGetSpc = 0;
            return true;
        }

        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsLeftMiniGame)
        {
            // An unfinished mini game shows an errInfo alert whose callback, CloseMiniGame,
            // reloads the game. The reward style is raised so the later display treats the spin as
            // special: noReward becomes SpecialReward, anything else goldAndSpecial.
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, "20002",this.gameObject, "CloseMiniGame");
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle = EM_RewardStyle.SpecialReward;
            }
            else
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle = EM_RewardStyle.goldAndSpecial;
            }
            if (m_NoSpecShow)
            {
                m_NoSpecShow = false;
            }
            return false;
        }

        return true;
    }

    private bool CheckLastMiniGameCanPlayAnim()
    {
        // The total is read before it is reset to 0, so the celebration below uses the mini game
        // payout. The notice gets 0 when nothing was won and 1 otherwise.
        int temGetAllReward = m_ControlMgr.m_DBMgr.m_RedoubleDB.V_GetAllReward;
        if (temGetAllReward == 0)
        {
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EndDiaMondNOtice, 0, null);
        }
        else
        {
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EndDiaMondNOtice, 1, null);
        }


        m_ControlMgr.m_DBMgr.m_RedoubleDB.V_GetAllReward = 0;
        // During free spins no celebration is shown for the mini game total.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0)
        {
            return true;
        }
        // Example with bet 100 and a total of 800: a big win celebration opens, and when it calls
        // back the stored total is 0 and m_IsShowWinAnim is set, so this step passes.
        bool r = IsPlayWinRewardAnim(temGetAllReward, "CheckSpecInStart");
        if (r)
        {
            if (m_NoSpecShow)
            {
                m_NoSpecShow = false;
            }
            return false;
        }

        return true;
    }

    private bool CheckIsSpecRuleNeedShow()
    {

        // Always continues; its only job is to raise m_NoSpecShow on the first entry.
        if (m_NoSpecShowOnece)
        {
            m_NoSpecShowOnece = false;
            m_NoSpecShow = true;
        }
        return true;
    }

    private bool CheckIsDoubleJackPot()
    {
       
        // Shown while double jackpot icons exist and none is selected, i.e.
        // V_SelectedDoubleJackPot is -1; the callback restarts the entry chain.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DoubleJackPotIconList.Count > 0 && m_ControlMgr.m_DBMgr.m_slotsDB.V_SelectedDoubleJackPot == -1)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DoubleJackPot, string.Empty, this.gameObject, "CheckSpecInStart");
            if (m_NoSpecShow)
            {
                m_NoSpecShow = false;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 关闭活动弹框
    /// </summary>
    private void CloseActive()
    {
        // Cancel moves to the next activity. Example with 3 activities: cancel at index 0 shows
        // activity 1, and cancel at index 2 reaches 3 and resumes the chain. Any other answer
        // jumps the index to the end so no further activity is shown.
        if (m_ControlMgr.m_AlertMgr.V_getLastAlertRetVal == EM_AlertRetVal.Cancel)
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex++;
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex < m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum)
            {
                CheckActivity();
            }
            else
            {
                CheckSpecInStart();
            }

        }
        else
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex = m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum;
            CheckSpecInStart();

        }
    }

    /// <summary>
    /// 检查活动
    /// </summary>
    private bool CheckActivity()
    {
        // Shows the activity at the current index, passing the index as a string.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex < m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex.ToString(), this.gameObject, "CloseActive");
            if (m_NoSpecShow)
            {
                m_NoSpecShow = false;
            }
            return false;
        }
        return true;
    }

    private bool CheckFirstBuy()
    {

        // Only players with VIP level -1 are checked, and the flag is lowered the first time that
        // is true. Above level 1 with first pay and the control enabled, the offer appears every
        // time on its first showing, and otherwise when Random.Range(0f, 1f) is above 0.5, about
        // half the time.
        if (m_IfOnceFirstPay)
        {
            if (m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv == -1)
            {
                m_IfOnceFirstPay = false;

                if (m_ControlMgr.m_DBMgr.m_LvDB.V_IfFirstPay && m_ControlMgr.m_DBMgr.m_LvDB.V_Level > 1)
                {
                    if (m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(EM_Ctls_Lv.FirstBacke))
                    {
                        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IfFirstPayScence)
                        {
                            m_ControlMgr.m_DBMgr.m_LvDB.V_IfFirstPayScence = false;
                            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, "-1", this.gameObject, "CheckSpecInStart");

                        }
                        else
                        {
                            float temRateTemp = UnityEngine.Random.Range(0f, 1.0f);
                            if (temRateTemp > 0.5f)
                            {
                                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, "-1", this.gameObject, "CheckSpecInStart");
                            }
                            else
                            {
                                return true;
                            }
                        }
                        if (m_NoSpecShow)
                        {
                            m_NoSpecShow = false;
                        }
                        return false;
                    }
                   
                }
            }
            return true;
        }
        return true;
    }

    /// <summary>
    /// 检查是否有daily bonus 可以获得
    /// </summary>
    private bool CheckDailyBonus()
    {
       
        // Shown once per instance when the daily bonus control is on and the bonus sign is set.
        if (m_IfCheckDailyBonusOnce)
        {
            if (m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(EM_Ctls_Lv.NoLimitDayBonuse))
            {
                if (m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.sign)
                {
                    m_IfCheckDailyBonusOnce = false;
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns2, "1", this.gameObject, "CheckSpecInStart");
                    if (m_NoSpecShow)
                    {
                        m_NoSpecShow = false;
                    }
                    return false;
                }
            }
         
        }
         
        return true;
        
    }

    private bool CheckIsStandWildInStart()
    {
        // Copies the start position into V_StandWildPos for the animation call, then clears both,
        // so CheckStandIconNeedPlay does not replay it after the spin.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_StartStandWildPos != string.Empty)
        {
            m_ControlMgr.m_DBMgr.m_slotsDB.V_StandWildPos = m_ControlMgr.m_DBMgr.m_slotsDB.V_StartStandWildPos;
            SlotsReward.F_PlayStandWildAnim(this.gameObject, "CheckSpecInStart");
            m_ControlMgr.m_DBMgr.m_slotsDB.V_StartStandWildPos = string.Empty;
            m_ControlMgr.m_DBMgr.m_slotsDB.V_StandWildPos = string.Empty;
            if (m_NoSpecShow)
            {
               m_NoSpecShow = false;
            }

            return false;
        }

        return true;
    }

    private bool CheckIsFreeSpinAniInStart()
    {

        // Consumes IfFreeSel and opens the SelectFreeSpin popup; V_IsSellectFreeSpin ends up
        // false, and the callback restarts the entry chain.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.IfFreeSel)
        {
            m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.IfFreeSel = false;
            m_ControlMgr.m_DBMgr.m_slotsDB.V_IsSellectFreeSpin = true;

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsSellectFreeSpin)
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IsSellectFreeSpin = false;
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.SelectFreeSpin, string.Empty, this.gameObject, "CheckSelectFreeSpinInStart");

                if (m_NoSpecShow)
                {
                    m_NoSpecShow = false;
                }
                return false;
            }
            else
            {
                return true;
            }

        }

        return true;
    }

    private void CheckSelectFreeSpinInStart()
    {
        // Callback of the entry free spin selection popup.
        CheckSpecInStart();
    }

    /// <summary>
    /// Starts the change-to-wild animation; V_IsNeedChangeWild is not cleared here, and the once
    /// flag guards the callback.
    /// </summary>
    private bool CheckChangeIconToWild()
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsNeedChangeWild)
        {
            m_IconToWildOnce = true;
            SlotsReward.F_StartChangeWildAnim(this.gameObject,"PlayEndChangeAnim");
            return true;
        }
        else
        {
            return false;
        }
    }

    private void PlayEndChangeAnim()
    {

        // Re-enters the chain only once per started animation.
        if(m_IconToWildOnce)
        {  
             m_IconToWildOnce = false;
             SpinEndShowWinRule();
        }
    }

    /// <summary>
    /// Second change-to-wild variant, checked in the turntable and diamond branch of
    /// CheckSpecEvent.
    /// </summary>
    private bool CheckChangeIconToWild2()
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsNeedChangeWild2)
        {
            m_IconToWildOnce2 = true;
            SlotsReward.F_CreateIconWildMain(this.gameObject ,"PlayEndChangeAnim2");
            return true;
        }
        else
        {
            return false;
        }
    }

    private void PlayEndChangeAnim2()
    {

        // Guarded re-entry for the second variant.
        if (m_IconToWildOnce2)
        {
            m_IconToWildOnce2 = false;
            SpinEndShowWinRule();
        }
    }

    /// <summary>
    /// Starts the big rank wild animation when the database asks for it; the once flag guards its
    /// callback.
    /// </summary>
    private bool CheckBigRankWild()
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsNeedBigRankWild)
        {
            m_BigRankWild = true;
            SlotsReward.F_CreateBigRankWildMain(this.gameObject, "PlayEndBigRankWild");
            return true;
        }
        else
        {
            return false;
        }
    }

    private void PlayEndBigRankWild()
    {

        // Guarded re-entry after the big rank wild animation.
        if (m_BigRankWild)
        {
            m_BigRankWild = false;
            SpinEndShowWinRule();
        }
    }

    /// <summary>
    /// 显示Block图标
    /// </summary>
    private void ShowBlockIcon()
    {
        // Runs after each display start; nothing happens when the block type is None.
        EM_IconBlockType temIconBlockType = m_ControlMgr.m_DBMgr.m_slotsDB.V_IconBlock;
        if (temIconBlockType != EM_IconBlockType.None)
        {
            SlotsReward.F_StartBlockIconAnim(temIconBlockType);
        }
    }

    /// <summary>
    /// 播放大BIG图标的动画
    /// </summary>
    /// <returns></returns>
    private bool BigIconAdminPlay()
    {
        // Starts the big icon animation for any type other than None.
        EM_BigAdminType tempBigIconAdminTye = m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminType;
        if (tempBigIconAdminTye != EM_BigAdminType.None)
        {
            m_BigIconAdminOnce = true;
            SlotsReward.F_StartBigIconAnim(tempBigIconAdminTye, this.gameObject, "MoviePlayEnd");
            return true;
        }
        return false;
    }//播放贴心大图标

    private void BigIconAdminEnd()
    {
        if (m_BigIconAdminOnce)
        {
            m_BigIconAdminOnce = false;
            SpinEndShowWinRule();
        }
    }

    private bool CheckMovieNeedPlay()
    {
        // Starts the combination movie; V_PlayCombMovie is not cleared here.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCombMovie)
        {
            SlotsReward.F_StartMoviePlay(this.gameObject, "MoviePlayEnd");
            return true;
        }
        return false;
    }//检查视频是否播放

    private void MoviePlayEnd()
    {
        // Movie callback; unlike the guarded callbacks it re-enters the chain on every call.
        SpinEndShowWinRule();
    }


    private bool CheckStandIconNeedPlay()
    {
        // Clears the position after starting the animation, so the chain passes this step on
        // re-entry.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_StandWildPos != string.Empty)
        {
            m_StandWildOnce = true;
            SlotsReward.F_PlayStandWildAnim(this.gameObject, "StandWildPlayFirstEnd");

            m_ControlMgr.m_DBMgr.m_slotsDB.V_StandWildPos = string.Empty;
            return true;
        }
        return false;
    }

    private void StandWildPlayFirstEnd()
    {

        if(m_StandWildOnce)
        {
            m_StandWildOnce = false;
            SpinEndShowWinRule();
        }

    }


    /// <summary>
    /// Jackpot相关操作
    /// </summary>
    /// <returns></returns>
    private bool CheckJackPotPlay()
    {

        // The jackpot flag is cleared as the animation starts, so re-entry moves past this step;
        // the callback below is guarded by m_JackPotOnce.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_JackPotValue)
        {
            m_JackPotOnce = true;
            SlotsReward.F_PlayJackPot(this.gameObject, "JackPotEnd");
            m_ControlMgr.m_DBMgr.m_slotsDB.V_JackPotValue = false;
            return true;
        }

        return false;
    }

    private void JackPotEnd()
    {
        // When the spin paid, the win sound is stopped before the chain resumes; the end callbacks
        // below follow the same pattern.
        if (m_JackPotOnce)
        {
            m_JackPotOnce = false;

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
            }
            SpinEndShowWinRule();
        }
    }

    /// <summary>
    /// Dragons 功能 random扔骰子
    /// </summary>
    /// <returns></returns>
    private bool CheckDragonsPlay()
    {

        // Same pattern as the jackpot: the flag is consumed, the dice animation starts and
        // DragonsEnd resumes the chain.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DragonsValue)
        {
            m_DragonsOnce = true;
            SlotsReward.F_PlayDragons(this.gameObject, "DragonsEnd");
            m_ControlMgr.m_DBMgr.m_slotsDB.V_DragonsValue = false;
            return true;
        }

        return false;
    }
    private void DragonsEnd()
    {
        if (m_DragonsOnce)
        {
            m_DragonsOnce = false;

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
            }
            SpinEndShowWinRule();
        }
    }


    /// <summary>
    /// RESPIN相关操作
    /// </summary>
    /// <returns></returns>
    private bool CheckRespinPlay()
    {
        // Two triggers: a respin saved on the mission starts with false as the last argument, a
        // respin from the current spin with true; either flag is cleared first.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.IfRespin)
        {
            m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.IfRespin = false;
            m_RespinOnce = true;
            SlotsReward.F_PlayRespin(this.gameObject, "RespinEnd", false);
            return true;
        }
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfRespin)
        {
            m_RespinOnce = true;
            m_ControlMgr.m_DBMgr.m_slotsDB.V_IfRespin = false;
            SlotsReward.F_PlayRespin(this.gameObject, "RespinEnd", true);
            return true;
        }

        return false;
    }

    private void RespinEnd()
    {
        if (m_RespinOnce)

        {
            m_RespinOnce = false;
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
            }

            // Resumes the chain first; when no respins remain, V_RespinNum is set to -1 and the
            // respin state is cleaned, so a count of 0 is handled once.
            SpinEndShowWinRule();
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum == 0)
            {
                m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum = -1;
                SlotsReward.CleanAllRespin();
            }
        }
    }

    /// <summary>
    /// 检查是否直接赠送金币
    /// </summary>
    /// <returns></returns>
    private bool CheckSendCoin()
    {
        // Gift coin popup, checked first in the chain; its flag is cleared before the popup opens.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SendCoinWithoutBuy)
        {
            m_ControlMgr.m_DBMgr.m_slotsDB.V_SendCoinWithoutBuy = false;
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.SendCoin, string.Empty, this.gameObject, "SendCoinEnd");
            return true;
        }

        return false;
    }
    private void SendCoinEnd()
    {
        SpinEndShowWinRule();
    }

    /// <summary>
    /// 检查是否获得道具
    /// </summary>
    /// <returns></returns>
    private bool CheckAddProp()
    {
        // Last step of the chain; the flag is cleared so the popup appears once.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfStartAddProp)
        {
            m_ControlMgr.m_DBMgr.m_slotsDB.V_IfStartAddProp = false;
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.AddProp, string.Empty, this.gameObject, "AddPropEnd");
            return true;
        }

        return false;
    }
    private void AddPropEnd()
    {
        SpinEndShowWinRule();
    }

    /// <summary>
    /// 热点图标 相关操作
    /// </summary>
    /// <returns></returns>
    private bool CheckHotSymbolPlay()
    {
        // Needs both a hot symbol string and its one-shot flag; the flag is cleared as the
        // animation starts.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_HotSymbol != string.Empty)
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfHotSymbolOnce)
            {
                
                m_HotSymbolOnce = true;
                SlotsReward.F_PlayHotSymbol(this.gameObject, "HotSymbolEnd");
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IfHotSymbolOnce = false;
                return true;
            }
            else
            {
                return false;
            }

            
        }
        else
        {
            return false;
        }
    }
    private void HotSymbolEnd()
    {
        if (m_HotSymbolOnce)
        {
            m_HotSymbolOnce = false;

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
            }
            SpinEndShowWinRule();
        }
    }


    /// <summary>
    /// 奖金图标 相关操作
    /// </summary>
    /// <returns></returns>
    private bool CheckPositionBonus()
    {
        // Same two-condition pattern for the position bonus.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonus != string.Empty)
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfPositionBonusOnce)
            {

                m_PositionBonusOnce = true;
                SlotsReward.F_PlayPositionBonus(this.gameObject, "PositionBonusEnd");
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IfPositionBonusOnce = false;
                return true;
            }
            else
            {
                return false;
            }


        }
        else
        {
            return false;
        }
    }
    private void PositionBonusEnd()
    {
        if (m_PositionBonusOnce)
        {
            m_PositionBonusOnce = false;

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
            }
            SpinEndShowWinRule();
        }
    }


    /// <summary>
    /// compassWild相关操作
    /// </summary>
    /// <returns></returns>
    private bool CheckCompassWildPlay()
    {
        
        // Same two-condition pattern for the compass wild.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_CompassWild != string.Empty)
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfCompassWild)
            {
                m_CompassWildOnce = true;
                SlotsReward.F_PlayCompassWild(this.gameObject, "CompassWildEnd");
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IfCompassWild = false;
                return true;
            }
            else
            {
                return false;
            }


        }
        else
        {
            return false;
        }
    }
    private void CompassWildEnd()
    {
        if (m_CompassWildOnce)
        {
            m_CompassWildOnce = false;

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
            }
            SpinEndShowWinRule();
        }
    }


    /// <summary>
    /// NtoNWild相关操作
    /// </summary>
    /// <returns></returns>
    private bool CheckNtoNWildPlay()
    {

        // Same two-condition pattern for the NtoNWild animation.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NtoNWild != string.Empty)
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfNtoNWild)
            {
                m_NtoNWildOnce = true;
                SlotsReward.F_PlayNtoNWild(this.gameObject, "NtoNWildEnd");
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IfNtoNWild = false;
                return true;
            }
            else
            {
                return false;
            }


        }
        else
        {
            return false;
        }
    }
    private void NtoNWildEnd()
    {
        if (m_NtoNWildOnce)
        {
            m_NtoNWildOnce = false;

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
            }
            SpinEndShowWinRule();
        }
    }


    /// <summary>
    /// Reveal相关操作
    /// </summary>
    /// <returns></returns>
    private bool CheckRevealPlay()
    {

        // Same two-condition pattern for the reveal animation.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Reveal != string.Empty)
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfReveal)
            {

                m_RevealOnce = true;
                SlotsReward.F_PlayReveal(this.gameObject, "RevealEnd");
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IfReveal = false;
                return true;
            }
            else
            {
                return false;
            }


        }
        else
        {
            return false;
        }
    }
    private void RevealEnd()
    {
        if (m_RevealOnce)
        {
            m_RevealOnce = false;

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
            }
            SpinEndShowWinRule();
        }
    }



    /// <summary>
    /// 道具WILD
    /// </summary>
    /// <returns></returns>
    private bool CheckWildPropPlay()
    {
        // Single flag, cleared as the prop wild animation starts.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfWildProp)
        {
            m_WildPropOnce = true;
            SlotsReward.F_PlayWildProp(this.gameObject, "WildPropEnd");
            m_ControlMgr.m_DBMgr.m_slotsDB.V_IfWildProp = false;
            return true;
        }

        return false;
    }
    private void WildPropEnd()
    {
        if (m_WildPropOnce)
        {
            m_WildPropOnce = false;

            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StopWinSound, null, null);
            }
            SpinEndShowWinRule();
        }
    }



    /// <summary>
    /// middleBigIcon
    /// </summary>
    /// <returns></returns>
    private bool CheckMiddleBigIconPlay()
    {
        // Two-condition pattern; here the flag is cleared before the effect starts.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_MiddleBigIcon != string.Empty)
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfMiddleBigIcon)
            {
                m_MiddleBigIconOnce = true;
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IfMiddleBigIcon = false;
                SlotsReward.F_PlayMiddleBigIconEff(this.gameObject, "MiddleBigIconEnd");
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

    }
    private void MiddleBigIconEnd()
    {
        // Unlike the other end callbacks, this one does not stop the win sound.
        if (m_MiddleBigIconOnce)
        {
            m_MiddleBigIconOnce = false;


            SpinEndShowWinRule();
        }
    }



    //检查免费旋转动画是否需要播放
    private void CheckFreeFpinAniNeedPlay()
    {
        // Plays the free spin intro whenever a position is stored, then clears it so the next pass
        // does not replay it.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAniPos != string.Empty)
        {
            SlotsReward.F_PlayFreeSpinAniAnim();
            m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAniPos = string.Empty;
        }
    }

    private void FreeSpinAniPlayFirstEnd()
    {
        SpinEndShowWinRule();
    }

    //======================================声音===============================
    /// <summary>
    /// 初始化Multi的随機intwild
    /// </summary>
    private void initMultiWildSoundEff()
    {
        // The random wild sound is looked up in the current mission's resource pack.
        string name = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        m_MultiWildSound = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(name, "RandWild");
    }

    private void InitGetAudio()
    {
        string name = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        // Each clip is loaded once; the bonus clip is only looked up when V_NoBonus is empty.
        if (m_ScatterAudio == null)
        {
            m_ScatterAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(name, "RandScatter");
        }

        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NoBonus == string.Empty)
        {
            if (m_BounsAudio == null)
            {
                m_BounsAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(name, "RandBonus");
            }
        }
    }

    /// <summary>
    /// Plays the bonus clip loaded by InitGetAudio, not looped.
    /// </summary>
    public void PlayBonusSound()
    {
        m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_BounsAudio, false);
    }

    /// <summary>
    /// Plays the scatter clip loaded by InitGetAudio, not looped.
    /// </summary>
    public void PlayScatterSound()
    {
        m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_ScatterAudio, false);
    }

}
