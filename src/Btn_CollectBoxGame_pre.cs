/*
 * Drives a timed-payout button from the player pay data. Once CollectOk arrives, Update advances
 * the shared m_PassTime by one for each accumulated second and calls ShowDayImg. ShowDayImg picks
 * one of two display routines, which work out the ready intervals, their cap, the gold amounts and
 * the countdown text. OnClick uses that state to open the shop, show the bonus alert or request a
 * collect. CloseDayBonus and the collect events then make the button usable again, while m_notBtn
 * pauses refreshing whenever a request or alert is pending.
 */
using UnityEngine;

public class Btn_CollectBoxGame_pre : ViewBase, EventHandler
{
    public GameObject CollectEff;
    public GameObject MegaSpinEff;
    public UISprite Collect;
    public UISprite CollectBG1;
    public UISprite CollectBG2;
    public UISprite MegaSpin;
    public UILabel ContionNum;
    public UILabel ContionNum2;

    /// <summary>
    /// Countdown text as hh:mm:ss. ShowDayImg rebuilds it after the display routines have used it,
    /// so the labels show the value from the previous refresh.
    /// </summary>
    string m_CoolStr = string.Empty;

    string m_Collect = "timebonus";
    string m_MegaSpin = "megaspin";

    public AudioClip GetCollectAudioClip;

    /// <summary>
    /// Click gate: false sends the player to the shop. ShowDayImg sets it from m_GetPart, and
    /// OnClick clears it when a request or alert starts.
    /// </summary>
    private bool m_IfCollect = false;
    private LevelDB.PlayerPay m_PayInfo;
    private int m_CanGetGold;
    private int m_NextGetGold;
    private int m_NextPassTime;

    /// <summary>
    /// Whole intervals elapsed: m_PassTime / m_PayInterval. For example, 7300 / 3600 = 2.
    /// </summary>
    private int m_GetPart;
    /// <summary>
    /// Intervals that can be stored: m_coolPayTime / m_PayInterval. For example, 14400 / 3600 = 4.
    /// </summary>
    private int m_AllPart;

    private float m_PassTime = 0f;
    private float m_TimeSlider;
    private bool m_IsRecvInfo;

    /// <summary>
    /// True while a collect request or bonus alert is pending; Update then skips the per-second
    /// refresh.
    /// </summary>
    private bool m_notBtn;

    /// <summary>
    /// Set when CollectOk carries 1 or 2. It routes ShowDayImg to CheckCanGetInfoEnd and OnClick to
    /// the bonus alert with "1".
    /// </summary>
    private bool m_IfEngBonus = false;

    // Use this for initialization
    void Start ()
    {
        RegisterEventHandle(EM_GAMEEVENT.CollectOk, this);
        RegisterEventHandle(EM_GAMEEVENT.CollectNotOk, this);

        RegisterEventHandle(EM_GAMEEVENT.CheckDayBonus, this);

        // Update does nothing until this is non-null and m_IsRecvInfo has been set by CollectOk.
        m_PayInfo = m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay;
    }

    public void F_NoviceError()
    {
        if(!m_ControlMgr.m_DBMgr.m_LvDB.V_isNew)
        {
        }
    }

	// Update is called once per frame
	void Update ()
    {
        if (m_IsRecvInfo && m_PayInfo != null)
        {
            m_PassTime += Time.deltaTime;
            if (m_PassTime >= 1f)
            {
                // Subtracting 1 instead of zeroing keeps the leftover fraction, so the tick count
                // stays in step with real seconds. At most one tick happens per frame.
                m_PassTime -= 1;
                m_PayInfo.m_PassTime++;
                if (!m_notBtn)
                {
                    ShowDayImg();
                }
            }
        }
    }

    #region EventHandler implementation
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        switch (EventId)
        {
            case EM_GAMEEVENT.CollectOk:
                // Parameter1 is unboxed as int, so any other boxed type throws
                // InvalidCastException.
                if ((int)Parameter1 == 1 || (int)Parameter1 == 2)
                {
                    m_IfEngBonus = true;
                }
                else if((int)Parameter1 == 0)
                {
                    if (m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_GetPay > 0)
                    {
                        Debuger.Log("OnlyAddCoinAdmin4");
                        // Passes false so the gold display skips its add-coins animation but still
                        // shows the +N pop-up.
                        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_GetPay, false);
                        GetCollectPayAudio();
                    }
                    m_IfEngBonus = false;
                }
                // Every CollectOk marks the info as received, refreshes the display and resumes
                // the per-second refresh.
                m_IsRecvInfo = true;
                ShowDayImg();
                m_notBtn = false;
                break;
            case EM_GAMEEVENT.CheckDayBonus:
                if (m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.Bonus > 0)
                {
                }
                    break;
            case EM_GAMEEVENT.CollectNotOk:

                // Only resumes the refresh; the next ShowDayImg restores m_IfCollect from
                // m_GetPart.
                m_notBtn = false;
                break;
        }
    }
    #endregion

    void OnClick()
    {
        // 能量为0弹出商店界面
        if(!m_IfCollect)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "0", null);
            m_ControlMgr.m_PhoneHelper.GetEventTrack("click_shop", "CLICK", "UI");
       
            return;
        }
        if (m_IsRecvInfo)
        {
            if (!m_IfEngBonus)
            {
                // This is the same ready test as in CheckCanGetInfo. Example: with progress 0.6,
                // m_GetPart 3 and m_AllPart 4, the result is 0.6 + 3 × 0.2 = 1.2, so the bonus
                // alert opens. With m_GetPart 1, it is 0.8, so a collect is requested instead.
                if (m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress == 1f || ((m_GetPart >= m_AllPart) ? m_AllPart : m_GetPart) * 0.2f + m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress >=1f)
                {
                    // Each path clears the gate and freezes the display, so further clicks open
                    // the shop until an answer event or the alert closing resets the state.
                    m_IfCollect = false;
                    m_notBtn = true;
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns, string.Empty, gameObject, "CloseDayBonus");
                }
                else
                {
                    m_IfCollect = false;
                    m_notBtn = true;
                    m_ControlMgr.m_DBMgr.m_LvDB.F_GetUserCollect(1);
                }
            } else
            {
                m_IfCollect = false;
                m_notBtn = true;
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns, "1", gameObject, "CloseDayBonus");
            }
            //! 记录用户  点击收集按钮
        }
        // Logged for every click that gets past the shop gate, even before pay info has arrived.
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_bonus", "CLICK", "UI");
    }

    void CloseDayBonus()
    {
        // Cancel restores the received state and refreshes at once. Any other result only
        // re-enables clicking and refreshing.
        if (m_ControlMgr.m_AlertMgr.V_getLastAlertRetVal == EM_AlertRetVal.Cancel)
        {
            m_IsRecvInfo = true;
            ShowDayImg();
            m_notBtn = false;
        }
        else
        {
            m_IfCollect = true;
            m_notBtn = false;
        }
    }

    void ShowDayImg()
    {
        if (m_IfEngBonus)
            CheckCanGetInfoEnd();
        else
            CheckCanGetInfo();

        // In end mode, m_GetPart is forced to 1, so the button stays clickable.
        if (m_GetPart == 0)
        {
            m_IfCollect = false;
        }
        else
        {
            m_IfCollect = true;
        }

        if(m_NextPassTime > 0)
        {
            // TimeSpan normalises the seconds; for example, 3725 becomes 01:02:05.
            System.TimeSpan span = new System.TimeSpan(0, 0, m_NextPassTime);
            m_CoolStr = string.Format("{0:00}:{1:00}:{2:00}", span.Hours, span.Minutes, span.Seconds);
        }
    }


    void CheckCanGetInfoEnd()
    {
        CollectEff.SetActive(false);
        MegaSpinEff.SetActive(false);
        Collect.spriteName = m_Collect;
        MegaSpin.enabled = false;
        ContionNum.enabled = true;
        ContionNum2.enabled = true;
        CollectBG1.enabled = true;
        CollectBG2.enabled = true;

        //! 如果存满这个时间端
        ContionNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10134));
        ContionNum2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10212), m_CoolStr);
        // Pinning both parts to 1 and progress to 1 keeps m_IfCollect true and the ready test
        // passing.
        m_GetPart = 1;
        m_AllPart = 1;
        m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress = 1f;
        // Seconds to the next interval boundary: 3600 - (7300 % 3600) = 3500. A zero interval
        // throws DivideByZeroException.
        m_NextPassTime = m_PayInfo.m_PayInterval - (m_PayInfo.m_PassTime % m_PayInfo.m_PayInterval);
        m_TimeSlider = 1f;
    }


    void CheckCanGetInfo()
    {
        m_GetPart = m_PayInfo.m_PassTime / m_PayInfo.m_PayInterval;
        m_AllPart = m_PayInfo.m_coolPayTime / m_PayInfo.m_PayInterval;

        // There are three display states: bonus ready (mega spin), storage full (full amount
        // shown) and still accumulating.
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress == 1f ||((m_GetPart >= m_AllPart) ? m_AllPart : m_GetPart) * 0.2f + m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress >= 1f)
        {
            CollectEff.SetActive(false);
            MegaSpinEff.SetActive(true);
            Collect.spriteName = m_MegaSpin;
            MegaSpin.enabled = true;
            ContionNum.enabled = false;
            ContionNum2.enabled = false;
            CollectBG1.enabled = false;
            CollectBG2.enabled = false;
            // The gold amount is capped at m_AllPart parts; for example, 4 × 500 = 2000.
            m_CanGetGold = (int)(m_AllPart * m_PayInfo.m_PartPay);

            m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress = 1f;
        }
        else if (m_GetPart >= m_AllPart)
        {
            CollectEff.SetActive(true);
            MegaSpinEff.SetActive(false);
            m_CanGetGold = (int)(m_AllPart * m_PayInfo.m_PartPay);
            ContionNum.enabled = false;
            ContionNum2.enabled = true;
            CollectBG1.enabled = false;
            CollectBG2.enabled = true;
            ContionNum2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), m_CanGetGold.ToString("n0"));
        }
        else
        {
            CollectEff.SetActive(false);
            MegaSpinEff.SetActive(false);
            m_CanGetGold = (int)(m_GetPart * m_PayInfo.m_PartPay);
            m_NextGetGold = (int)m_PayInfo.m_PartPay;

            // When progress is at least 0.8, the mega spin sprite shows even though the ready test
            // has not passed.
            if(m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress >= 0.8f)
            {
                Collect.spriteName = m_MegaSpin;
                MegaSpin.enabled = true;
                ContionNum.enabled = false;
                ContionNum2.enabled = true;
                CollectBG1.enabled = false;
                CollectBG2.enabled = true;
                ContionNum2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10212), m_CoolStr);
            }
            else if (m_GetPart == 0)
            {
                // This branch and the next set the same labels: the countdown and the next
                // single-part amount.
                ContionNum.enabled = true;
                ContionNum2.enabled = true;
                CollectBG1.enabled = true;
                CollectBG2.enabled = true;
                ContionNum2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10212), m_CoolStr);
                ContionNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), m_NextGetGold.ToString("n0"));
            }
            else
            {
                ContionNum.enabled = true;
                ContionNum2.enabled = true;
                CollectBG1.enabled = true;
                CollectBG2.enabled = true;
                ContionNum2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10212), m_CoolStr);
                ContionNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), m_NextGetGold.ToString("n0"));
            }
        }
        m_NextPassTime = m_PayInfo.m_PayInterval - (m_PayInfo.m_PassTime % m_PayInfo.m_PayInterval);
        m_TimeSlider = m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress;
    }

    void GetCollectPayAudio()
    {
        m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(GetCollectAudioClip, false);
    }
}
