/*
 * Drives the player level panel: the level number, the experience percentage, a progress slider,
 * the VIP experience boost, a slide-out counter panel built from the player's log, and a nested
 * history panel. PlayerInfoChange refreshes the display through showInfo. SelfLog rebuilds the
 * counter object, StartSpin closes the panel, slotsResultOk recomputes the slider target, and
 * PropCoinDiamEff spawns an effect with a sound. Update animates the percentage text and makes the
 * slider follow the x position of AddExpAnim. The end callbacks CountInfoMoveEnd and OnHistoryEnd
 * finish the open and close steps and turn ArrowBox back on.
 */
using UnityEngine;

public class LvExpShow_pre : ViewBase, EventHandler
{
    /// if the script is in commmon for game and scence
    public bool IfScence = true;

    public AudioClip m_AudioWait;
    private AudioSource m_SourceWait;

    public GameObject[] EffListList;
    public GameObject EffListFather;

    public UILabel LvNum;       //玩家等级
    public UILabel ExpNum;      //玩家Exp信息

    public UILabel VipBoostNum;     //Vip加成Exp信息

    public UISlider ExpSlider;      //等级Slider
    public TweenPosition AddExpAnim;    //加Exp动画

    public TweenPosition ShowCountAnim; //查看计数器动画
    public UILabel BigWin;      //玩家计数器部分信息
    public UILabel RatioWin;
    public UILabel FreeSpin;
    public UILabel BonusWon;
    public UILabel LevelExp;
    public UILabel LevelBonus;
    public UILabel LevelBet;
    public UILabel ContestWin;

    public RaceScenceHistory_pre HistoryInfo;   //玩家历史记录信息

    public TweenPosition HistoryAnim;   //历史记录动画
    public UISprite ArrawPre;       //箭头
    private string arrowLeft = "arrowLeft";
    private string arrowRight = "arrowRight";

    public BoxCollider ArrowBox;
    public BoxCollider ClickBox1;
    public BoxCollider ClickBox2;

    public GameObject CountLevelPre;    //计数器预设
    private GameObject m_CountLevelObj; //计数器对应GameObject

    void Start()
    {
        RegisterEventHandle(EM_GAMEEVENT.PlayerInfoChange, this);
        RegisterEventHandle(EM_GAMEEVENT.SelfLog, this);
        RegisterEventHandle(EM_GAMEEVENT.StartSpin, this);
        RegisterEventHandle(EM_GAMEEVENT.slotsResultOk, this);

        RegisterEventHandle(EM_GAMEEVENT.PropCoinDiamEff, this);
        // Starting from the current ratio means the showInfo call that follows finds no rise, so
        // it sets the slider directly instead of tweening from zero.
        m_UpLevelPercent = (float)m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum / (float)m_ControlMgr.m_DBMgr.m_LvDB.V_NowNeedExpNum;
        showInfo();
    }

    /// <summary>
    /// Ratio the slider last settled at, which is also the start of the next tween.
    /// </summary>
    private float m_UpLevelPercent;
    /// <summary>
    /// Target ratio: current exp divided by needed exp, clamped to at most 1.
    /// </summary>
    private float m_NeedUpInfo;

    private bool m_CountShow = false;   //是否查看计数器
    private bool m_AnimPlay = false;    //加Exp动画计时器开关
    private bool m_AnimPlayValue = false;
    private double m_nowExp;//玩家当前Exp
    /// <summary>
    /// Exp per second for the text count-up. It is set to the whole gap, so the text reaches its
    /// target in about one second.
    /// </summary>
    private double m_Speed;

    private bool m_IfShowHistory = false;
    private bool m_IfHistoryCloseCall = false;
    private bool m_CloseAfterHistory = false;

    #region 动画
    void Update()
    {
        if (m_AnimPlayValue)
        {
            // Example: counting from 0 toward 250 of 1000 gives m_Speed 250, so about 60 frames at
            // 60 fps take the text from 0% to 25%.
            m_nowExp += m_Speed * Time.deltaTime;
            ExpNum.text = (m_nowExp * 100 / (double)m_ControlMgr.m_DBMgr.m_LvDB.V_NowNeedExpNum).ToString("n0") + "%";
            // Clamping at the target removes the overshoot from the last frame's step.
            if (m_nowExp >= m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum)
            {
                m_nowExp = m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum;
                m_AnimPlayValue = false;
                ExpNum.text = (m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum * 100 / m_ControlMgr.m_DBMgr.m_LvDB.V_NowNeedExpNum).ToString("n0") + "%";
            }
        }
        if (m_AnimPlay)
        {
            if (IfScence)
            {
                // The tween's x holds a ratio, mapped into the slider's visible range. With
                // IfScence, 0 shows as 0.1 and 0.5 as 0.55; otherwise 0.5 shows as 0.62.
                ExpSlider.sliderValue = AddExpAnim.gameObject.transform.localPosition.x * 0.9f + 0.1f;
            }
            else
            {
                ExpSlider.sliderValue = AddExpAnim.gameObject.transform.localPosition.x * 0.76f + 0.24f;
            }

            // Once x reaches the target, that ratio becomes the next start and the tween is reset
            // for its next use.
            if (AddExpAnim.gameObject.transform.localPosition.x >= m_NeedUpInfo)
            {
                m_AnimPlay = false;
                m_UpLevelPercent = m_NeedUpInfo;
                AddExpAnim.Reset();
            }
        }
    }
    #endregion

    #region Event事件

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.SelfLog)   //初始化计数器
        {
            InstantiateCountLevel();
        }
        else if (EventId == EM_GAMEEVENT.PlayerInfoChange)   //玩家信息变化
        {
            showInfo();
        }
        else if (EventId == EM_GAMEEVENT.PropCoinDiamEff)
        {
            PlayDiamondStartEffWait();
            GameObject newEff;
            // Parameter1 is a boxed int indexing EffListList. The copy is parented to
            // EffListFather with zero offset and unit scale.
            newEff = (GameObject)GameObject.Instantiate(EffListList[(int)Parameter1]);
            newEff.gameObject.transform.parent = EffListFather.transform;
            newEff.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            newEff.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (EventId == EM_GAMEEVENT.StartSpin)   //旋转
        {
            // An open counter panel is closed through the same toggle a click uses. Otherwise only
            // the counter object is removed and its ExpIcon atlas resources are released.
            if (m_CountShow)
            {
                OnClick();
            }
            else if (m_CountLevelObj)
            {
                Destroy(m_CountLevelObj.gameObject);
                m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("ExpIcon", true);
            }
        }
        else if (EventId == EM_GAMEEVENT.slotsResultOk)
        {
            // The target stays unchanged only during free spins with novice tips on, unless this
            // result added a new free spin or a free spin is being selected. Every other path
            // recomputes the clamped ratio. Only the target changes here; a tween started in
            // showInfo stops in Update when x reaches it.
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0 || m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin)
            {
                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
                {
                    if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NewFreeSpin == m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum + 1 || m_ControlMgr.m_DBMgr.m_slotsDB.V_IsSellectFreeSpin)
                    {
                        m_NeedUpInfo = (float)m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum / (float)m_ControlMgr.m_DBMgr.m_LvDB.V_NowNeedExpNum;

                        if (m_NeedUpInfo > 1f)
                        {
                            m_NeedUpInfo = 1f;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    m_NeedUpInfo = (float)m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum / (float)m_ControlMgr.m_DBMgr.m_LvDB.V_NowNeedExpNum;

                    if (m_NeedUpInfo > 1f)
                    {
                        m_NeedUpInfo = 1f;
                    }
                }
            }
            else
            {
                m_NeedUpInfo = (float)m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum / (float)m_ControlMgr.m_DBMgr.m_LvDB.V_NowNeedExpNum;

                if (m_NeedUpInfo > 1f)
                {
                    m_NeedUpInfo = 1f;
                }
            }
        }
    }
    #endregion

    #region 界面刷新
    void showInfo()
    {
        LvNum.text = m_ControlMgr.m_DBMgr.m_LvDB.V_Level.ToString();
        // m_nowExp is 0 until the first count-up, so the first call with any exp animates the
        // text. A lower value, for example after a level-up, is shown at once.
        if (m_nowExp < m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum)
        {
            m_Speed = m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum - m_nowExp;
            m_AnimPlayValue = true;
        }
        else
        {
            m_nowExp = m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum;
            ExpNum.text = (m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum * 100 / m_ControlMgr.m_DBMgr.m_LvDB.V_NowNeedExpNum).ToString("n0") + "%";
        }

        m_NeedUpInfo = (float)m_ControlMgr.m_DBMgr.m_LvDB.V_CutExpNum / (float)m_ControlMgr.m_DBMgr.m_LvDB.V_NowNeedExpNum;

        if (m_NeedUpInfo > 1f)
        {
            m_NeedUpInfo = 1f;
        }

        // Only a rise is tweened. A drop, such as a new level starting near zero, moves the slider
        // immediately.
        if (m_NeedUpInfo > m_UpLevelPercent)
        {
            AddExpAnim.from.x = m_UpLevelPercent;
            AddExpAnim.to.x = m_NeedUpInfo;
            AddExpAnim.Play(true);
            m_AnimPlay = true;
        }
        else
        {
            m_UpLevelPercent = m_NeedUpInfo;

            if (IfScence)
            {
                ExpSlider.sliderValue = m_UpLevelPercent * 0.9f + 0.1f;
            }
            else
            {
                ExpSlider.sliderValue = m_UpLevelPercent * 0.76f + 0.24f;
            }
        }
        // A VIP AddExp of "-" is displayed as 0%.
        if (m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.AddExp == "-")
        {
            VipBoostNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10076), "0%");
        }
        else
        {
            VipBoostNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10076), m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.AddExp);
        }
    }

    /// <summary>
    /// 初始化计数器
    /// </summary>
    void InstantiateCountLevel()
    {
        SettingDB.WinsLog SelfLog = m_ControlMgr.m_DBMgr.m_SettingDB.V_SelfLog;

        // Any earlier counter object is destroyed and its ExpIcon resources released before the
        // new one is built, so at most one exists.
        if (m_CountLevelObj)
        {
            Destroy(m_CountLevelObj.gameObject);
            m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("ExpIcon", true);
        }

        m_CountLevelObj = (GameObject)GameObject.Instantiate(CountLevelPre);
        m_CountLevelObj.name = "CountLevel";
        m_CountLevelObj.transform.parent = this.transform;
        m_CountLevelObj.transform.localScale = new Vector3(1f, 1f, 1f);
        m_CountLevelObj.transform.localPosition = new Vector3(0, 0, -24);

        CountLevel_pre countLv = m_CountLevelObj.GetComponent<CountLevel_pre>();
        if (countLv != null)
        {
            countLv.InitCountLevel(SelfLog.MyLevel, SelfLog.LeftLevel, SelfLog.RightLevel, SelfLog.LeftName, SelfLog.RightName, SelfLog.NextLevelExp, SelfLog.NextLevelBonus, SelfLog.NextLevelBet, false);
        }
    }

    /// <summary>
    /// 计数器动画
    /// </summary>
    void ShowCountInfo()
    {
        // The counter object built on SelfLog is removed whenever the panel toggles, in either
        // direction.
        if (m_CountLevelObj)
        {
            Destroy(m_CountLevelObj.gameObject);
            m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("ExpIcon", true);
        }

        if (m_CountShow)
        {
            ShowCountAnim.Play(true);
            ClickBox1.enabled = true;
            ClickBox2.enabled = true;

            ShowCountNum();

            // The arrow collider stays off during the slide until CountInfoMoveEnd turns it back
            // on.
            ArrowBox.enabled = false;

        }
        else
        {
            // With history open, the counter panel is not closed here. The history tween is
            // reversed, and m_CloseAfterHistory makes OnHistoryEnd close the counter panel once
            // that finishes.
            if (m_IfShowHistory)
            {
                HistoryAnim.Play(false);
                HistoryInfo.CleamAllHistoryObj();

                m_CloseAfterHistory = true;
                m_IfHistoryCloseCall = true;

            }
            else
            {
                ShowCountAnim.Play(false);
                ClickBox1.enabled = false;
                ClickBox2.enabled = false;
                ArrowBox.enabled = false;

            }
        }
    }

    void CountInfoMoveEnd()
    {
        ArrowBox.enabled = true;
    }

    /// <summary>
    /// 控制查看数据开关
    /// </summary>
    private void OnClick()
    {
        // The flag flips before ShowCountInfo so that it reads the new state. Opening also asks
        // SettingDB for the self log.
        m_CountShow = !m_CountShow;
        ShowCountInfo();

        
        if (m_CountShow)
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.F_GetSelfLog();
        }

        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_exp", "CLICK","UI",1);
      
    }

    void ShowCountNum()
    {
        SettingDB.WinsLog _SelfLog = m_ControlMgr.m_DBMgr.m_SettingDB.V_SelfLog;
        BigWin.text = _SelfLog.HightWin;
        RatioWin.text = _SelfLog.Hightration;
        FreeSpin.text = _SelfLog.FreeSpin;
        BonusWon.text = _SelfLog.MiniGame;
        LevelExp.text = _SelfLog.NextLevelExp;
        LevelBonus.text = _SelfLog.NextLevelBonus;
        LevelBet.text = _SelfLog.NextLevelBet;
        ContestWin.text = _SelfLog.RaceHighWin;
    }

    private void OnClickHistory()
    {
        // ArrowBox stays off until OnHistoryEnd. A click while history is open closes it.
        ArrowBox.enabled = false;
        if (m_IfShowHistory)
        {
            OnClickHistoryEnd();
        }
        else
        {
            m_IfShowHistory = true;
            m_IfHistoryCloseCall = false;
            HistoryInfo.gameObject.SetActive(true);
            HistoryAnim.Play(true);
        }
    }

    void OnClickHistoryEnd()
    {
        HistoryAnim.Play(false);
        HistoryInfo.CleamAllHistoryObj();
        m_IfHistoryCloseCall = true;
    }

    /// <summary>
    /// Runs at both ends of the history tween. m_IfHistoryCloseCall tells the two apart: a closing
    /// run hides history and points the arrow right, while an opening run points it left and fills
    /// the history list.
    /// </summary>
    void OnHistoryEnd()
    {
        ArrowBox.enabled = true;
        if (m_IfHistoryCloseCall)
        {
            m_IfHistoryCloseCall = false;
            HistoryInfo.gameObject.SetActive(false);
            m_IfShowHistory = false;
            ArrawPre.spriteName = arrowRight;

            if (m_CloseAfterHistory)
            {
                m_CloseAfterHistory = false;
                ShowCountAnim.Play(false);
                ClickBox1.enabled = false;
                ClickBox2.enabled = false;
                // ArrowBox, enabled above, is turned off again because the counter panel is now
                // closing too.
                ArrowBox.enabled = false;
            }
        }
        else
        {
            ArrawPre.spriteName = arrowLeft;
            HistoryInfo.F_InitAllHistory();
        }
    }


    private void PlayDiamondStartEffWait() //播放等待音乐
    {

        // Plays only when effects are on. The clip restarts only if none has played or the last
        // one finished, so rapid effects do not stack it.
        if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            if (m_SourceWait == null)
            {
                m_SourceWait = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_AudioWait, false);
            }
            else
            {
                if (!m_SourceWait.isPlaying)
                {
                    m_SourceWait = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_AudioWait, false);
                }
            }
        }
    }

    #endregion
}
