/*
 * Drives one slot-machine reel column. It stacks icon sprites, slides its own transform down each
 * frame, and recycles the lowest icon to the top at each checkpoint. Once a result arrives it
 * writes those symbols near the end of the stack and eases into an overshoot-and-return bounce.
 * F_InitImg must run before Start, which divides by the per-column icon count that F_InitImg sets.
 * F_RunOut starts a spin; F_RecvEnd or the SpinStop, SpinEnd and CanSpin events begin the stop
 * through CountStopIconPos. When the bounce settles, OnBounceInEnd notifies recvObj and rebases
 * coordinates so positions stay bounded across spins.
 */
using UnityEngine;
using System.Collections.Generic;

public class Slots_RowPre : ViewBase, EventHandler
{
    // 图标预设
    public GameObject SlotsPic_pre;
    /// <summary>
    /// Sprites of the created icons, ordered bottom to top by local y; MoveIcon keeps that order by
    /// taking the first entry and appending it after moving it to the top.
    /// </summary>
    private List<UISprite> m_ImgObj = new List<UISprite>();    // 保存图片

    /// <summary>
    /// Inspector value; InitStartRoll rounds it up to the next multiple of the column's icon count
    /// into m_StartIconNum, which is also the stack size (28 with 3 icons per column becomes 30).
    /// </summary>
    public int StartIconNum = 28;
    private int m_StartIconNum = 40;
    /// <summary>
    /// Icons recycled per checkpoint, rounded like StartIconNum into m_AddIconNum; an exact
    /// multiple still gains a full column, so 6 with 3 icons per column becomes 9.
    /// </summary>
    public int AddIconNum = 6;
    private int m_AddIconNum = 12;
    /// <summary>
    /// Speed in icon heights per second; m_movePos is this times m_IconH. F_RunOut sets 12 or 16,
    /// and stop requests set 35.
    /// </summary>
    private int m_RollSpeed = 12;
    /// <summary>
    /// Base of the bounce return speed: the upward m_movePos lerps from -100 to -5 times this
    /// value, i.e. from -1800 to -90.
    /// </summary>
    private int m_RollSlowSpeed = 18;
    /// <summary>
    /// Divides the bounce depth to give the distance from the rest point at which RowStartEnd fires
    /// (82 / 3, about 27.3 units, when m_IconH is 138).
    /// </summary>
    private float m_RollSlowLevel = 3; // 滑动停止分级回弹

    /// <summary>
    /// Centring offset, computed in F_InitImg as -((n - 1) / 2) * m_IconH for n icons per column,
    /// e.g. -138 for 3 icons of height 138.
    /// </summary>
    private int m_RollFixPosY = -69;
    /// <summary>
    /// These defaults are replaced by F_InitImg from the slots DB; m_IconH is the vertical step
    /// between icon slots, while m_IconHPic and m_IconW are used as the sprite scale.
    /// </summary>
    private int m_IconH = 138;
    private int m_IconHPic = 184;
    private int m_IconW = 184;
    private int m_IconStart = -138;

    private int m_RowNum = 0;
    /// <summary>
    /// Scroll velocity in local units per second; positive moves the column down, negative moves it
    /// back up during the bounce.
    /// </summary>
    private float m_movePos = 0;
    /// <summary>
    /// Target y at which Update acts next: recycle icons, start the overshoot, or finish the
    /// bounce.
    /// </summary>
    private float m_NextCheckPos = 0;
    private float m_nowRollPos = 0;
    
    private bool m_isRecv = false;
    private bool m_isRoll = false;
    private bool m_IfRollStart = false;
    /// <summary>
    /// Seconds a spin may run after F_RunOut before Update cleans loaded resources and switches to
    /// the UserLogin scene.
    /// </summary>
    private float m_RollStartTime = 50;
    private float m_RollStartGo = 0;
    private bool m_IsDestroy = false;
    private bool m_IsFirstNew = false;
    private bool m_IsEndAnimStart = false;

    /// <summary>
    /// Bounce state: m_IsRollEndNeedAnim waits for the overshoot point, m_IsSlowDownStart covers
    /// the rise back to rest, and m_IsSlowDown times the speed reset after slowDownTime.
    /// </summary>
    private bool m_IsRollEndNeedAnim = false;
    private bool m_IsSlowDown = false;
    private bool m_IsSlowDownStart = false;
    /// <summary>
    /// Bounce depth, set in Start to (int)(-m_IconH * 0.6), e.g. -82 for height 138; it is
    /// negative, so adding it lowers a target.
    /// </summary>
    private int m_RollBackHeight = 0;//范围

    private float slowDownTime = 2f;
    private float slowDownTimeGo = 0.0f;

    private bool m_ifFreeSpin = false;

    public GameObject recvObj;

    public float m_BonusScatterDelayTime = 2.0f;
    public float m_BonusScatterDelayLongTime = 4.0f;
    /// <summary>
    /// Countdown for the bonus/scatter delay; F_RecvEnd loads it from one of the two public
    /// durations.
    /// </summary>
    private float m_BonusScatterDelayTimeGo = 3.0f;
    bool m_IfBonusScatterDelay = false;

    bool m_SlowDownFirst = false;
    float m_SlowDownTimeAdd = 0f;

    bool m_NewStopVoice = false;
    public AudioClip SlotsStopSoundEff;

    bool m_DelayNext = false;

    //表现手法
    List<GameObject> m_PosBonusObj = new List<GameObject>();//只创建一个个，然后马上销毁，只是用来上次表现手法的资源
    /// <summary>
    /// Label prefab instantiated in splitImgList; it needs a UILabel. The created labels live in
    /// m_PosBonusObj, shift with the icons in OnBounceInEnd and are destroyed by ClearPositionLab
    /// at the next spin.
    /// </summary>
    public GameObject IconAdnimWormAnim;

    //转转
    public TweenPosition StartAnim;

    /// <summary>
    /// Queued by F_EndChangeIcon and applied in Update when the bounce ends, if V_ChangeIcon has
    /// this column.
    /// </summary>
    bool m_EndChangeIcon = false;
    int m_EndChangeIconIndex = 0;

    /// <summary>
    /// Set at the start of the rise so RowStartEnd and the stop sounds fire once per stop.
    /// </summary>
    bool m_checkOnceEnd = false;

    /// <summary>
    /// 2n for n = m_IconSlotRow: the last 2n entries of m_ImgObj hold the n result symbols followed
    /// by n more icons.
    /// </summary>
    int m_IconSlotIndex;//  IconSlotRow * 2

    /// <summary>
    /// n, the icons per column, read from V_IconEachRow in F_InitImg; it is 0 until then.
    /// </summary>
    int m_IconSlotRow;//区域大小

    //在该列中标记的图标位置
    int m_nowIconPos = 0;

    /// <summary>
    /// 设置一列的图标的个数：@rowNum列数
    /// </summary>
    public void F_InitImg(int rowNum, bool isFirst, int SlotType, float StartY)
    {
        safeUseDB();
        m_RowNum = rowNum;
        m_IsFirstNew = isFirst;
        m_IconH = m_ControlMgr.m_DBMgr.m_slotsDB.V_RowPexW;
        m_IconHPic = m_ControlMgr.m_DBMgr.m_slotsDB.V_RowPexL;
        // With a zero start, icon slot k sits at y = k * m_IconH.
        m_IconStart = 0;

        //一行几个图标
        m_IconSlotRow = m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow[m_RowNum];

        //视图区域上下多出一个return区域
        m_IconSlotIndex = m_IconSlotRow * 2;

        //转成开始填充地方，填充次数 视图区域上下多出一个return区域
        m_RollFixPosY = (int)(-((m_IconSlotRow - 1) / 2f) * m_IconH);
        // Empties this column's DB image list; Start then refills it with m_StartIconNum random
        // entries through AddRollIcon.
        m_ControlMgr.m_DBMgr.m_slotsDB.F_GetImg(m_RowNum).Clear();
    }

    /// <summary>
    /// 开始滚动的开始阶段
    /// </summary>
    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.SpinStop, this);
        RegisterEventHandle(EM_GAMEEVENT.SpinEnd, this);
        RegisterEventHandle(EM_GAMEEVENT.CanSpin, this);
        InitStartRoll();
        // Computed after InitStartRoll; it is only read once the column starts stopping.
        m_RollBackHeight = (int)(-m_IconH * 0.6f);
    }

    /// <summary>
    /// Each stop event forces speed 35 (4830 units/s with height 138), sets m_isRecv and lays out
    /// the stop through CountStopIconPos, unless m_IsDestroy is set. SpinStop with no pending bonus
    /// delay only raises m_RollSpeed, which takes effect the next time m_movePos is derived from
    /// it.
    /// </summary>
    public void HandleEventMsg(EM_GAMEEVENT EventId, System.Object Parameter1, System.Object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.SpinStop)
        {
            // A pending bonus/scatter delay is cut short, so the stop begins now rather than when
            // the countdown ends.
            if (m_IfBonusScatterDelay)
            {
                m_IfBonusScatterDelay = false;
                m_RollSpeed = 35;
                m_movePos = m_RollSpeed * m_IconH;
                if(m_IsDestroy == false)
                {
                    m_isRecv = true;
                    CountStopIconPos();
                }
               
            }
            else
                m_RollSpeed = 35;
        }
        else if (EventId == EM_GAMEEVENT.SpinEnd)
        {
            // Drops any icon change queued by F_EndChangeIcon before the stop could apply it.
            m_EndChangeIcon = false;
            if (m_isRoll == true)
            {
                if (m_IsDestroy == false)
                {
                    m_RollSpeed = 35;
                    m_movePos = m_RollSpeed * m_IconH;
                    m_isRecv = true;
                    CountStopIconPos();
                }
            }
        }
        else if (EventId == EM_GAMEEVENT.CanSpin)
        {
            if (m_isRoll == true)
            {
                if (m_IsDestroy == false)
                {
                    m_RollSpeed = 35;
                    m_movePos = m_RollSpeed * m_IconH;
                    m_isRecv = true;
                    CountStopIconPos();
                }
            }
        }
    }

    /// <summary>
    /// 开始滚动
    /// </summary>
    void Update()
    {
        // Spin timeout: every stop path clears m_IfRollStart, so reaching m_RollStartTime means
        // the column has not finished stopping since F_RunOut.
        if (m_IfRollStart == true)
        {
            m_RollStartGo += Time.deltaTime;
            if (m_RollStartGo > m_RollStartTime)
            {
                m_IfRollStart = false;
                m_RollStartGo = 0;
                // Skipped when a scene change is already in progress.
                if (m_ControlMgr.m_DBMgr.V_IfChangeing == false)
                {
                    m_ControlMgr.m_ResHelper.F_CleanAllLoadResPack();
                    m_ControlMgr.m_DBMgr.F_ChangeScence("UserLogin", false, true, false);
                }
            }
        }

        // When the bonus/scatter delay runs out, the column returns to its normal spin speed (16
        // in free spin, 12 otherwise) and only then starts stopping.
        if (m_IfBonusScatterDelay == true)
        {
            m_BonusScatterDelayTimeGo -= Time.deltaTime;
            if (m_BonusScatterDelayTimeGo <= 0)
            {
                m_IfBonusScatterDelay = false;

                if (m_ifFreeSpin == true)
                    m_RollSpeed = 16;
                else
                    m_RollSpeed = 12;

                m_movePos = m_RollSpeed * m_IconH;

                if (m_IsDestroy == false)
                {
                    m_isRecv = true;
                    CountStopIconPos();
                }
            }
        }
        

        if (m_isRoll == true)
        {
            // Candidate y for this frame; it is written to the transform at the end of the block
            // unless the finishing branch returns first.
            m_nowRollPos = this.transform.localPosition.y - m_movePos * Time.deltaTime;

            //滚动时间超过多少s
            if (m_IsSlowDown == true)
            {
                // After slowDownTime (2 s), the speed magnitude is reset to m_RollSpeed * m_IconH
                // with its direction kept; a zero m_movePos stays zero.
                slowDownTimeGo += Time.deltaTime;
                if (slowDownTimeGo > slowDownTime)
                {
                    if (m_movePos > 0)
                        m_movePos = m_RollSpeed * m_IconH;
                    
                    if (m_movePos < 0)
                        m_movePos = -m_RollSpeed * m_IconH;
                   
                    m_IsSlowDown = false;
                }
            }

            //检测是否真正的停止
            if (m_IsSlowDownStart == true)
            {
                //在队列回弹之前检测最后位置,背光，拉炮，掉转等      a>=b&&c<d  true则继续执行
                if (m_checkOnceEnd == true && m_NextCheckPos - m_nowRollPos <= -m_RollBackHeight / m_RollSlowLevel && m_DelayNext == false)
                {
                    // Fires once per stop, when the rising column is within m_RollBackHeight /
                    // m_RollSlowLevel of its rest point (it starts 73.8 units away with height 138
                    // and fires at about 27.3), and never while F_RecvEndDelay holds this column.
                    m_checkOnceEnd = false;

                    //通知队形结束回弹
                    recvObj.SendMessage("RowStartEnd");

                    // A pending speed-change sound from F_ChangeSpeedSound replaces the usual stop
                    // sound, which plays only when the effect setting is non-zero.
                    if (m_NewStopVoice)
                    {
                        m_NewStopVoice = false;
                        PlayNewSpeedEff();
                    }
                    else
                    {
                        //停止音效
                        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
                            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(SlotsStopSoundEff, false);
                    }

                    //播放lockwild图标的提示音
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_LockWildSound != string.Empty)
                    {
                        // The lock-wild cue plays only for columns listed in V_LockWildSoundList.
                        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_LockWildSoundList.Contains(m_RowNum))
                            PlayLockWildEff();
                    }

                    //播放freespinwild图标的提示音
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreespinWildSound != string.Empty)
                    {
                        // During or just after free spins, plays the free-spin wild cue when the
                        // DB icon at index m_RowNum * 3 equals 11; int.Parse throws if that entry
                        // is not numeric.
                        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0 || m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin == true)
                        {
                            if (int.Parse(m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconByIndex(m_RowNum * 3)) == 11)
                                PlayFreeSpinWildEff();
                        }
                    }
                }

                if (m_SlowDownFirst == true)
                {
                    if (m_IsEndAnimStart == true)
                        m_IsEndAnimStart = false;
                }

                if (m_SlowDownFirst == true)
                {
                    // Lerp clamps t at 1, and t grows by 25 per second, so after 0.04 s the return
                    // speed settles at -m_RollSlowSpeed * 5, i.e. 90 units/s upward.
                    m_SlowDownTimeAdd += Time.deltaTime * 25;
                    m_movePos = Mathf.Lerp(-m_RollSlowSpeed * 100, -m_RollSlowSpeed * 5, m_SlowDownTimeAdd);
                }

                // Rest point reached: clamp to it, clear every roll flag, rebase coordinates in
                // OnBounceInEnd, then apply any queued icon change.
                if (m_nowRollPos >= m_NextCheckPos)
                {
                    m_nowRollPos = m_NextCheckPos;
                    m_IsSlowDownStart = false;
                    slowDownTimeGo = 0.0f;
                    m_IsSlowDown = false;
                    m_isRoll = false;
                    m_IfRollStart = false;
                    m_movePos = m_RollSpeed * m_IconH;
                    m_SlowDownFirst = false;
                    m_SlowDownFirst = false;
                    m_SlowDownTimeAdd = 0;
                    OnBounceInEnd();
                    if (m_EndChangeIcon == true)
                    {
                        m_EndChangeIcon = false;
                        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeIcon.ContainsKey(m_RowNum))
                            F_RealEndChangeIcon(m_EndChangeIconIndex);
                    }
                    // Ends the frame here; OnBounceInEnd has already positioned the transform.
                    return;
                }
            }
            else
            {
                // Downward phase: each time the column passes m_NextCheckPos, only the first
                // matching state below acts.
                if (m_nowRollPos <= m_NextCheckPos)
                {
                    if (m_IsDestroy == true)
                    {
                        // Teardown waits until the column reaches a checkpoint.
                        CanEndAnim();
                    }
                    else if (m_isRecv == true)
                    {
                             //滚动窗口获取数据后的操作：减速回弹()                      
                            m_isRecv = false;
                            // First checkpoint after a result: pushes the target a further bounce
                            // depth down so the column overshoots.
                            InitStartAnim();
                        
                    }
                    else if (m_IsRollEndNeedAnim == true)
                    {
                        //在队列回弹之前告诉下一行状况
                        m_checkOnceEnd = true;
                        // Overshoot reached: snap to it, start a tenth of the bounce depth back up
                        // (8.2 units for depth 82), and move the target back up by the full depth,
                        // which is the original rest point; m_movePos turns negative so the column
                        // rises.
                        m_nowRollPos = m_NextCheckPos;
                        m_nowRollPos += -m_RollBackHeight * 0.1f;
                        m_IsRollEndNeedAnim = false;
                        m_NextCheckPos -= m_RollBackHeight;
                        m_movePos = -m_RollSpeed * m_IconH;
                        m_IsSlowDown = true;
                        m_IsSlowDownStart = true;
                        m_IsEndAnimStart = true;
                        m_SlowDownFirst = true;
                    }
                    else
                    {
                        //增加m_AddIconNum个图标（回到原来的位置，方便滚动时显示）
                        AddRollIcon(m_AddIconNum, false);                     
                        // No result yet: the recycled icons sit above the stack, and the next
                        // checkpoint moves down by their height, e.g. 9 * 138 = 1242 units.
                        m_NextCheckPos += -m_IconH * m_AddIconNum;
                    }
                }
            }
            //重新复值
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, m_nowRollPos, this.transform.localPosition.z);
        }
    }

    //增减速音效
    public void F_ChangeSpeedSound()
    {
        // Only flags the next stop to play the speed-change sound instead of the stop sound.
        m_NewStopVoice = true;
    }

    /// <summary>
    /// 开始逆时针滚动(在netreconnect之后执行)
    /// @isAccelerate true为进行加速
    /// </summary>
    public void F_RunOut(bool isAccelerate = false)
    {

        // Clears any hold set by F_RecvEndDelay; the chosen speed is also remembered in
        // m_ifFreeSpin for the return after a bonus delay.
        m_DelayNext = false;
        if (isAccelerate == true)
            m_RollSpeed = 16;
        else
            m_RollSpeed = 12;
        
        m_ifFreeSpin = isAccelerate;
        m_isRoll = true;
        m_RollStartGo = 0;
        // Arms the spin timeout checked in Update.
        m_IfRollStart = true;
        m_movePos = m_RollSpeed * m_IconH;

        // Removes bonus labels from the previous spin before splitImgList can create new ones.
        ClearPositionLab();
    }

    //临时更新图片
    public void F_EndChangeIcon(int index)
    {
        // Defers the change until the bounce finishes; a SpinEnd event discards it.
        m_EndChangeIcon = true;
        m_EndChangeIconIndex = index;
    }

    //临时更新图片
    public void F_RealEndChangeIcon(int index)
    {
        // The n result slots are m_ImgObj[Count - 2n] to [Count - n - 1], the same slots
        // splitImgList writes; with 30 icons and n = 3 that is 24 to 26.
        int startIndex = m_ImgObj.Count - m_IconSlotIndex;

        for (int i = 0; i < m_IconSlotRow; i++ )
        {
            m_ImgObj[startIndex + i].spriteName = index.ToString();
        }
    }

    //延时下一列，为了表现bonus,scatter spin
    public void F_RecvEndDelay()
    {
        // Suppresses this stop's RowStartEnd notification and its stop sounds; only F_RunOut
        // clears the flag.
        m_DelayNext = true;
    }

    /// <summary>
    /// 滚动窗口获取数据后的操作：减速回弹
    /// </summary>
    /// <param name="ifDelay">判断bouns是否需要延时</param>
    /// <param name="SpinStop">替换滚动响应速度的</param>
    public void F_RecvEnd(bool ifDelay,bool SpinStop = false ,bool SpinResult = false)
    {
        // SpinStop stops at once at speed 35 and ignores ifDelay.
        if (SpinStop)
        {
            if (m_IsDestroy == false)
            {
                m_RollSpeed = 35;
                m_movePos = m_RollSpeed * m_IconH;
                m_isRecv = true;
                CountStopIconPos();
            }
            return;
        }

        // ifDelay keeps the column spinning at speed 16 and plays the bonus/scatter effect; the
        // stop starts when the countdown expires or SpinStop arrives.
        if (ifDelay)
        {
            PlayBonusScatterEff();
            m_IfBonusScatterDelay = true;
            m_RollSpeed = 16;
            m_movePos = m_RollSpeed * m_IconH;
            // SpinResult picks the long duration (default 4 s) over the short one (default 2 s).
            if (SpinResult)
            {
                m_BonusScatterDelayTimeGo = m_BonusScatterDelayLongTime;
            }
            else
            {
                m_BonusScatterDelayTimeGo = m_BonusScatterDelayTime;
            }
        }
        else
        {
            // Normal result: the stop is laid out at the current speed.
            if (m_IsDestroy == false)
            {
                m_isRecv = true;
                CountStopIconPos();
            }
        }
    }

    /// <summary>
    /// 播放bonus,scatter音效
    /// </summary>
    private void PlayBonusScatterEff()
    {
        // Effects are delegated to the Slots_5_3Pre on the grandparent transform, as in the sound
        // helpers below.
        transform.parent.parent.GetComponent<Slots_5_3Pre>().PlayBonusScatterEff();
    }

    /// <summary>
    /// 停止bonus,scatter音效
    /// </summary>
    private void StopBonusScatterEff()
    {
        if (this.transform != null)
            transform.parent.parent.GetComponent<Slots_5_3Pre>().StopBonusScatterEff();
    }

    /// <summary>
    /// 播放新的速度音效
    /// </summary>
    private void PlayNewSpeedEff()
    {
        transform.parent.parent.GetComponent<Slots_5_3Pre>().PlayNewSpeedEff();
    }

    /// <summary>
    /// 播放lockwild图标的提示音
    /// </summary>
    private void PlayLockWildEff()
    {
        transform.parent.parent.GetComponent<Slots_5_3Pre>().PlayLockWildEff();
    }

    /// <summary>
    /// 播放freespinwild图标的提示音
    /// </summary>
    private void PlayFreeSpinWildEff()
    {
        transform.parent.parent.GetComponent<Slots_5_3Pre>().PlayFreeSpinWildEff();
    }

    
    /// <summary>
    /// 产生一定数量的图片开始向下移动
    /// @NeedNum为产生数目 @Start是否是开始阶段
    /// </summary>
    private void AddRollIcon(int NeedNum, bool Start)
    {
        // Start mode appends new DB entries and creates sprites. Otherwise the DB list keeps its
        // length (it drops the first entry and appends one) and the lowest sprite is reused, so
        // neither list grows during a spin. Each icon goes to slot m_nowIconPos, which then
        // advances.
        int fick = 0;
        if (Start == true)
        {
            for (int i = 0; i < NeedNum; i++)
            {
                fick = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetRandomSlotsIcon();
                m_ControlMgr.m_DBMgr.m_slotsDB.F_GetImg(m_RowNum).Add(fick.ToString());
                CreateIcon(m_nowIconPos);
                ++m_nowIconPos;
            }
        }
        else
        {
            for (int i = 0; i < NeedNum; i++)
            {
                fick = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetRandomSlotsIcon();
                m_ControlMgr.m_DBMgr.m_slotsDB.F_GetImg(m_RowNum).RemoveAt(0);
                m_ControlMgr.m_DBMgr.m_slotsDB.F_GetImg(m_RowNum).Add(fick.ToString());
                MoveIcon(m_nowIconPos);
                ++m_nowIconPos;
            }
        }
    }

    /// <summary>
    /// 滚动显示前的初始化阶段（复制、校正显示位置）
    /// </summary>
    private void InitStartRoll()
    {
        //需要适配的填充数目
        m_AddIconNum = AddIconNum + (m_IconSlotRow - ((int)AddIconNum % m_IconSlotRow));
        //前面填充图标的数目
        m_StartIconNum = StartIconNum + (m_IconSlotRow - ((int)StartIconNum % m_IconSlotRow));

        // With StartIconNum 28 and 3 icons per column, this creates 30 icons at y = 0 up to 29 *
        // 138.
        AddRollIcon(m_StartIconNum, true);
        // The initial speed covers the whole stack height in one second.
        m_movePos = m_StartIconNum * m_IconH;

        // First checkpoint: the stack height minus the 2n tail, plus the centring offset; 30
        // icons, n = 3 and height 138 give -138 * 24 - 138 = -3450.
        m_NextCheckPos = -m_IconH * (m_StartIconNum - m_IconSlotIndex) + m_RollFixPosY;

        if (m_IsFirstNew == true)
        {
            // On first entry the lowest icons show the column's current row info instead of random
            // symbols.
            ChangeIconInStart();
        }

        CheckLongIconNeedChange();
    }

    /// <summary>
    /// 开始进入的时候的图标想要显示不同的图标
    /// </summary>
    private void ChangeIconInStart()
    {
        //老虎机的显示信息
        string fick = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetSlotsRowInfo(m_RowNum);
        // Row-info entry i goes to m_ImgObj[i], the bottom of the stack; with variable-height
        // icons each also gets its depth from V_AddIconDList[row * n + i].
        string[] NewSlotInfo = fick.Split(',');

        for (int i = 0; i < NewSlotInfo.Length; i++)
        {
            //高低的要访问下面的深度列表
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotsIconNumLow.Count > 0 || m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotsIconNumHigh.Count > 0)
                {
                    m_ImgObj[i].depth = m_ControlMgr.m_DBMgr.m_slotsDB.V_AddIconDList[m_RowNum * m_IconSlotRow + i];
                }

                m_ImgObj[i].spriteName = NewSlotInfo[i];
            
        }
    }

    /// <summary>
    /// 图标的移动操作:将队列中顶部最上面的图标替换到顶部重新滚动
    /// </summary>
    /// <param name="index">要放入的位置</param>
    private void MoveIcon(int index)
    {
        //这个图标要放入的位置
        int NewY = m_IconStart + index * m_IconH;

        // Reuses the lowest sprite: it gets the newest DB entry (index m_StartIconNum - 1, the
        // last one, since the list keeps that length) and moves to the top slot.
        UISprite ImgObj = m_ImgObj[0].GetComponentInChildren<UISprite>();
        if (ImgObj != null)
        {
            //设置图标值
            ImgObj.spriteName = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetImg(m_RowNum)[m_StartIconNum-1];

            ImgObj.transform.localPosition = new Vector3(0, NewY, 0);
            m_ImgObj.RemoveAt(0);
            m_ImgObj.Add(ImgObj);
        }
    }

    /// <summary>
    /// 开始flash的时候，创建图标
    /// </summary>
    private bool CreateIcon(int index)
    {
        // 创建图标预设
        if (SlotsPic_pre != null)
        {
            // Returns false without adding a sprite if the prefab is unset or has no UISprite
            // child.
            GameObject IconObj = (GameObject)Instantiate(SlotsPic_pre);
            if (IconObj != null)
            {
                IconObj.name = "SlotsIcon_" + m_RowNum + "_" + index;
                IconObj.transform.parent = this.transform;

                int NewY = m_IconStart + index * m_IconH;
                //一个图标图标的信息，每个图标的位置（不随深度而增大）
                IconObj.transform.localPosition = new Vector3(0, NewY, 0);
                IconObj.transform.localScale = new Vector3(m_IconW, m_IconHPic, 1);
                
                UISprite SpriteImgObj = IconObj.GetComponentInChildren<UISprite>();
                if (SpriteImgObj != null)
                {
                    // The symbol comes from the DB entry with the same index, so the sprite and DB
                    // lists line up.
                    SpriteImgObj.spriteName = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetImg(m_RowNum)[index];
                    m_ImgObj.Add(SpriteImgObj);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 先清除上一组的数据
    /// </summary>
    private void ClearPositionLab()
    {
        //不用bonus不用清除
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonus != string.Empty && m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonus != "2")
        {
            // Labels exist only in position-bonus mode (V_PositionBonus set and not "2"), so other
            // modes leave the list untouched.
            foreach (GameObject fickF in m_PosBonusObj)
            {
                Object.Destroy(fickF);
            }

            m_PosBonusObj.Clear();
        }
    }


    /// <summary>
    /// 逆时针拉的时候，图标的实际填充操作
    /// </summary>
    private void splitImgList()
    {

        //老虎机的显示信息
        string fick = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetSlotsRowInfo(m_RowNum);
        string[] NewSlotInfo = fick.Split(',');
        if (NewSlotInfo.Length == 0)
        {
            Debug.LogError("当前老虎机图标信息数目不足！");
            return;
        }

        //从base层开始获取（图标信息开始填充的地方）
        int NewSlotIndex = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetImg(m_RowNum).Count - 1 - NewSlotInfo.Length;
        // Both lists are filled backward from Count - 1 - L, so result entry i lands at Count - 2L
        // + i; with L = n this matches the slots that the index-based helpers address.
        int NewImgIndex = m_ImgObj.Count - 1 - NewSlotInfo.Length;
        for (int i = NewSlotInfo.Length - 1; i >= 0; i--)
        {
            // The DB list and the sprite get the same symbol, so later lookups by index agree with
            // what is shown.
            m_ControlMgr.m_DBMgr.m_slotsDB.F_GetImg(m_RowNum)[NewSlotIndex] = NewSlotInfo[i];//相同算法修改图标信息
            m_ImgObj[NewImgIndex].spriteName = NewSlotInfo[i];//相同算法修改图标信息


            
            //创建了posbonuslab
            if ((m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonus != string.Empty && m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonus != "2") && (NewSlotInfo[i] == "18" && m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonusPos.Contains(m_RowNum * m_IconSlotRow + i)))
            {
                // For a symbol "18" at a listed position (row * n + i), a bonus amount label is
                // placed 42 units below the icon and one unit nearer in z.
                GameObject FickObj = (GameObject)Instantiate(IconAdnimWormAnim);
                FickObj.transform.parent = this.transform;
                FickObj.transform.localPosition = new Vector3(m_ImgObj[NewImgIndex].transform.localPosition.x, m_ImgObj[NewImgIndex].transform.localPosition.y - 42, m_ImgObj[NewImgIndex].transform.localPosition.z - 1);
                FickObj.transform.localScale = new Vector3(34, 34, 1);

                // Fractional amounts show two decimals and whole ones none, e.g. 2.5 gives "$2.50"
                // and 3 gives "$3"; the n format also adds group separators for the current
                // culture.
                if(m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonusBonusOne - (int)m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonusBonusOne > 0)
				    FickObj.transform.GetComponent<UILabel>().text = "$" + m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonusBonusOne.ToString("n2");
                else
                   FickObj.transform.GetComponent<UILabel>().text = "$" + m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonusBonusOne.ToString("n0");

                    m_PosBonusObj.Add(FickObj);
            }

            //高低可变图片的深度要进行改变
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotsIconNumLow.Count > 0 || m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotsIconNumHigh.Count > 0)
            {
                m_ImgObj[NewImgIndex].depth =  m_ControlMgr.m_DBMgr.m_slotsDB.V_AddIconDList[m_RowNum*m_IconSlotRow + i];

            }

            // Once NewSlotIndex reaches 0, both indices stop moving, so any remaining entries are
            // written to that same slot.
            if (NewSlotIndex > 0)
            {
                NewSlotIndex--;
                NewImgIndex--;
            }
        }
    }

    /// <summary>
    /// 给给定的滚动列表填充det图片
    /// </summary>
    private void CountStopIconPos()
    {
        //逆时针拉的情况下（弹出的图标的滚动距离） 多滚动了 区域的(14*36)
        if ((m_nowRollPos - m_NextCheckPos) >= (m_IconSlotIndex * m_IconH))
        {
        }
        else
        {
            // Fewer than 2n heights remain before the checkpoint, so StopAddNoneIcon adds random
            // icons. With n = 3, height 138 and 300 units left, ceil(2.17) = 3 icons are covered
            // and 6 - 3 = 3 are missing; rounding up to the next multiple of 3 gives 6, and the
            // checkpoint moves 828 units lower.
            StopAddNoneIcon();
        }

        // Result symbols are written after any extension, so they go into the tail of the extended
        // stack.
        splitImgList();//进行图片的替补
        CheckLongIconNeedChange();

        // Only logs; the stop proceeds either way.
        if (m_nowRollPos < m_NextCheckPos)
        {
            Debug.Log("当前位置:" + m_nowRollPos + "\n停下位置:" + m_NextCheckPos + "\n有异常");
        }
    }

    /// <summary>
    /// 当前填充一个区域图片块（区域内的）
    /// </summary>
    private void StopChangeHasIcon2()
    {
        //将申请的图标区域转换为图标数目（有数据的部分）
        float fick = (m_nowRollPos - m_NextCheckPos) / m_IconH;

        //将转换为图标的数目向上取整
        int fick2 = Mathf.CeilToInt(fick);
        // Scales the speed by the icons left over 2n, e.g. 12 * 3 / 6 = 6 with 3 icons left and n
        // = 3.
        m_RollSpeed = (int)((m_RollSpeed * fick2) / (float)m_IconSlotIndex);

    }

    /// <summary>
    /// 用给定的区域图片填充不了，，转而用随机图片填充
    /// </summary>
    private void StopAddNoneIcon()
    {
        //将申请的图标区域转换为图标数目（有数据的部分）
        float fick = (m_nowRollPos - m_NextCheckPos) / m_IconH;

        //将转换为图标的数目向上取整
        int fick2 = Mathf.CeilToInt(fick);

        //向上取整后的区域大小-14，（给定区域中用给定图片填充n个，则需要随机图片填充区域14-n）
        int fick3 = m_IconSlotIndex - fick2;

        //将需要填充的图片调整为大于等于原来的数目并且，给定图片占一半随机图片占一半
        int fickF = fick3 + (m_IconSlotRow - ((int)fick3 % m_IconSlotRow));

        //增加图片数目
        AddRollIcon(fickF, false);

        //计算停下的位置
        m_NextCheckPos -= fickF * m_IconH;
    }

    /// <summary>
    /// 轮播图显示对应的图标数目
    /// 隐藏特定的图标，用来显示轮播图
    /// </summary>
    public void F_HideIconByIndexSpec(int index)
    {
        //隐藏元素的索引的值
        int fick = m_ImgObj.Count - m_IconSlotIndex;

        //隐藏元素的索引的值
        fick += index;

        // Index k maps to m_ImgObj[Count - 2n + k], and values outside the list only log; unlike
        // the helpers below, no state check applies.
        if (fick >= 0 && fick < m_ImgObj.Count)
        {
            m_ImgObj[fick].enabled = false;
        }
        else
        {
            Debug.Log("需要显示的图标超出了控制范围");
        }
    }

    public void F_StartPropWildAnim(int index,int Result)
    {
        // Acts only while m_IsDestroy or m_IsFirstNew is true; otherwise the call does nothing.
        if (m_IsDestroy == true || m_IsFirstNew == true)
        {
            int fick = m_ImgObj.Count - m_IconSlotIndex;
            fick += index;

            if (fick >= 0 && fick < m_ImgObj.Count)
            {

                // Requires a SlotsIcon_pre component on the sprite's object.
                m_ImgObj[fick].GetComponent<SlotsIcon_pre>().StartPropWildAnim(Result);
            }
            else
            {
                Debug.Log("需要显示的图标超出了控制范围");
            }
        }
    }
    /// <summary>
    /// 隐藏特定一个图标
    /// @index为隐藏的图标的位置
    /// </summary>
    public void F_HideIconByIndex(int index)
    {
        // Same mapping and the same m_IsDestroy / m_IsFirstNew guard as F_StartPropWildAnim.
        if (m_IsDestroy == true || m_IsFirstNew == true)//切换场景倒计时，destroy也会return
        {
            int fick = m_ImgObj.Count - m_IconSlotIndex;
            fick += index;

            if (fick >= 0 && fick < m_ImgObj.Count)
            {
                m_ImgObj[fick].enabled = false;
            }
            else
            {
                Debug.Log("需要显示的图标超出了控制范围");
            }
        }
    }

    /// <summary>
    /// 改变指定的图标的sprite的值
    /// </summary>
    public void F_ChangeIconPicByIndex(int index, int Result)
    {
        // The symbol is set from the integer, so Result must name an existing sprite.
        if (m_IsDestroy == true || m_IsFirstNew == true)//切换场景倒计时，destroy也会return
        {
            int fick = m_ImgObj.Count - m_IconSlotIndex;
            fick += index;

            if (fick >= 0 && fick < m_ImgObj.Count)
            {
                m_ImgObj[fick].spriteName = Result.ToString();
            }
            else
            {
                Debug.Log("需要显示的图标超出了控制范围");
            }
        }
    }

    /// <summary>
    /// 改变指定的图标的sprite的值
    /// </summary>
    public void F_ChangeIconPicByIndexAlpha(int index, int Result)
    {
        if (m_IsDestroy == true || m_IsFirstNew == true)//切换场景倒计时，destroy也会return
        {
            int fick = m_ImgObj.Count - m_IconSlotIndex;
            fick += index;

            if (fick >= 0 && fick < m_ImgObj.Count)
            {
                // Besides switching the symbol, enables the sprite's TweenAlpha, which must be
                // present.
                m_ImgObj[fick].spriteName = Result.ToString();

                //设置alpha效果
                m_ImgObj[fick].GetComponent<TweenAlpha>().enabled = true;
            }
            else
            {
                Debug.Log("需要显示的图标超出了控制范围");
            }
        }
    }

     /// <summary>
    /// 显示隐藏的图标
    /// </summary>
    public void F_ShowHideIcon()
    {
        // Runs n times, from m_ImgObj[Count - n - 1] down to [Count - 2n], the result slots,
        // restoring each one's prop-wild state and visibility.
        for (int i = 0; i < m_IconSlotIndex - m_IconSlotRow; i++)
        {
            int fick = m_ImgObj.Count - i - m_IconSlotRow - 1;
            m_ImgObj[fick].GetComponent<SlotsIcon_pre>().ResetPropWildAnim();
            m_ImgObj[fick].enabled = true;
        }
    }


    /// <summary>
    /// 重新绘制一下图片 
    /// </summary>
    public void F_RefrushIcon()
    {
        // Flags every sprite as changed so NGUI rebuilds it.
        for (int i = m_ImgObj.Count - 1; i >= 0; i--)
        {
            m_ImgObj[i].MarkAsChangedLite();
        }
    }

    /// <summary>
    /// 初始化滚动停止动画
    /// </summary>
    private void InitStartAnim()
    {
        // Only arms the overshoot; the target moves one bounce depth lower, so Update acts again
        // at that crossing.
        m_IsRollEndNeedAnim = true;
        m_NextCheckPos += m_RollBackHeight;
    }

    /// <summary>
    /// 这里回弹动画执行完成
    /// </summary>
    private void OnBounceInEnd()
    {  
        // RowInEnd carries the column index and, unlike RowStartEnd, is sent without requiring a
        // receiver.
        m_isRoll = false;
        m_IfRollStart = false;

        //执行滚动，发送回调信号通知（列信息改变完毕，）一个slots接受
        recvObj.SendMessage("RowInEnd", m_RowNum, SendMessageOptions.DontRequireReceiver);

        //这次图标填充的偏移量
        int FickInt = m_IconH * (m_nowIconPos - m_StartIconNum);

        //赋值要显示的图标的信息
        for (int i = 0; i < m_StartIconNum; i++)
        {
            // FickInt is the height of all icons recycled this spin, e.g. 24 recycled at height
            // 138 gives 3312; every icon shifts down by it, since the loop covers m_StartIconNum
            // entries, the full stack.
            m_ImgObj[i].transform.localPosition =
                new Vector3(0, m_ImgObj[i].transform.localPosition.y - FickInt, 0);
        }

        //赋值表现元素的信息
        if (m_PosBonusObj.Count > 0)
        {
            // Bonus labels shift with the icons so they stay on their symbols.
            for (int i = 0; i < m_PosBonusObj.Count; i++)
            {
                m_PosBonusObj[i].transform.localPosition = new Vector3(m_PosBonusObj[i].transform.localPosition.x, m_PosBonusObj[i].transform.localPosition.y - FickInt, m_PosBonusObj[i].transform.localPosition.z);
            }
        }

        // Together with the raise below, the parent moves up by exactly what the icons moved down,
        // so nothing shifts on screen while coordinates return to their starting range.
        this.transform.localPosition = new Vector3(0, (m_NextCheckPos), 0);

        // Slot numbering restarts, so the next recycled icon again goes directly above the stack.
        m_nowIconPos = m_StartIconNum;
        //追赶位置
        m_NextCheckPos += FickInt;
        m_nowRollPos += FickInt;

        transform.localPosition = new Vector3(0, transform.localPosition.y + FickInt, 0);
    }

    private void CanEndAnim()
    {
        // Teardown used when a checkpoint is reached while m_IsDestroy is set.
        OnLevelQuit();
    }

    public void OnLevelQuit()
    {
        // 卸载事件
        UnregisterObjEvent(this);
        // Clears only the sprite list; the icons go with the GameObject destroyed next, as Unity
        // destroys children with their parent.
        CleanAllRes();
        Object.Destroy(this.gameObject);
    }

    private void LongIconNeedChange()
    {
        // For n - 1 offsets on each side, asks the DB whether a tall icon needs a different piece,
        // and applies any answer other than "-1". Offset o maps to m_ImgObj[Count - 2n + o]: with
        // n = 3, offsets -2 and -1 lie just below the result slots and 3 and 4 just above.
        string fick = string.Empty;
        int j = -1;
        for (int i = 0; i < m_IconSlotRow - 1; i++)
        {
            fick = m_ControlMgr.m_DBMgr.m_slotsDB.F_IsNeedChangeForBigIcon(m_RowNum, -m_IconSlotRow + 1 + i);
            j = m_ImgObj.Count - m_IconSlotRow * 3 + 1 + i;
            if (fick != "-1")
                m_ImgObj[j].spriteName = fick;

            fick = m_ControlMgr.m_DBMgr.m_slotsDB.F_IsNeedChangeForBigIcon(m_RowNum, m_IconSlotRow + i);
            j = m_ImgObj.Count - m_IconSlotRow + i;
            if (fick != "-1")
                m_ImgObj[j].spriteName = fick;

        }
    }

    //判断如超过一个格子，的大图块内容要进行更改
    void CheckLongIconNeedChange()
    {

        // Applies only in LongIcon games, and is skipped during free spins (V_IsStartFreeSpin or
        // V_FirstEndFreeSpin) when V_FreeNotLongIcon is set.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.F_IsExitsSlotsType(EM_SlotsGameStyle.LongIcon))
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeNotLongIcon != string.Empty)
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsStartFreeSpin || m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin)
                {
 
                }
                else
                    LongIconNeedChange();
            }
            else
                LongIconNeedChange();
        }
    }


    /// <summary>
    /// 清除所有资源
    /// </summary>
    private void CleanAllRes()
    {
        // Only empties the list; the sprites themselves are not destroyed here.
        m_ImgObj.Clear();
    }
}
