/*
 * Shows gold and gem counts and animates changes to the gold count. Events call StartGoldChange,
 * which sets the target, the direction and the speed. Update then moves m_ChangeingGold toward the
 * target at m_GoldChangeSpeed units per second and clamps it when the target is reached.
 * OnlyAddCoinAdmin adds a bonus to the shown value, doubles the speed and plays a "+N" pop-up.
 * Update also refreshes the bag badge every five seconds.
 */
using UnityEngine;

public class GoldGiftFriendBoxGame_pre : ViewBase , EventHandler
{
    public GameObject DiamObj;
    public GameObject PigObj;
    public GameObject VipObj;
    public GameObject Vip2XObj;

    public UILabel GoldNum;
    public UILabel GensNum;

    public TweenPosition GoldChangeObj;
    public ScenceAddCoins_pre addCoinsAnim;

    public UILabel BagNumLab;

    public GameObject BagFlags;

    /// <summary>
    /// Bag timer: it counts up to m_updateBagTime, calls ChangeBagNum, then resets to 0, so the
    /// refresh repeats every 5 s. The first refresh comes 5 s after start.
    /// </summary>
    float m_updateBagTimeGo;
    float m_updateBagTime = 5f;

    /// <summary>
    /// True while Update is animating the gold count toward m_newGoldNum.
    /// </summary>
    private bool m_StartChange;

    /// <summary>
    /// Direction of the running animation; true means counting up, which decides which overshoot
    /// test Update applies.
    /// </summary>
    private bool m_NewGoldAddNum;

    /// <summary>
    /// The gold value currently shown, which can lag the stored value while an animation runs.
    /// </summary>
    private double m_GoldNum;
    private int m_GensNum;

    private double m_newGoldNum;
    private double m_ChangeGoldNum;
    private double m_GoldChangeSpeed;
    /// <summary>
    /// Fractional accumulator; m_GoldNum is its truncated value, so slow speeds still progress
    /// across frames.
    /// </summary>
    private double m_ChangeingGold;

    public TweenAlpha EffPreAlpha;
    public TweenScale EffPreScale;

    public UILabel MoveGoldNum;

    public GameObject Father;

    public UILabel LabX2;

    private bool m_IsNeedAddCoinAnim;

    // Use this for initialization
    void Start ()
    {
        RegisterEventHandle(EM_GAMEEVENT.PlayerInfoChange, this);
        RegisterEventHandle(EM_GAMEEVENT.OnlyAddCoinAdmin, this);
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
        RegisterEventHandle(EM_GAMEEVENT.RateUsWindow, this);

        // Start shows the stored values directly, without animation.
        OnChangeEnd();
        OnChangeGensEnd();
    }

    #region EventHandler implementation
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        switch (EventId)
        {
            case EM_GAMEEVENT.PlayerInfoChange:
                // Gold animates only when the shown value differs; gems jump straight to the new
                // value.
                if (m_GoldNum != m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint)
                {
                    StartGoldChange();
                }
                if (m_GensNum != m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim)
                {
                    OnChangeGensEnd();
                }
                break;

            case EM_GAMEEVENT.OnlyAddCoinAdmin:
                // Set before the call so StartGoldChange plays the pop-up. The speed is doubled
                // after StartGoldChange has set it, so a bonus counts up in half the time.
                m_IsNeedAddCoinAnim = true;
                StartGoldChange((int)Parameter1, (bool)Parameter2);
                m_GoldChangeSpeed *= 2;
                break;
            case EM_GAMEEVENT.ActiveOk:
                int tempenegye = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveEff(0xB);
                // A return of -1 leaves LabX2 unchanged.
                if(tempenegye != -1)
                {
                    LabX2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10146), tempenegye.ToString("n0"));
                }
                break;
            case EM_GAMEEVENT.RateUsWindow:
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.RateUsGifts);
                break;
        }
    }
    #endregion

    // Update is called once per frame
    void Update ()
    {
        if (m_StartChange)
        {
            m_ChangeingGold += Time.deltaTime * m_GoldChangeSpeed;
            // Truncation keeps whole numbers on screen while the accumulator keeps the fractions.
            // For example, 250 per second at 60 fps adds about 4.17 per frame.
            m_GoldNum = (long)m_ChangeingGold;
            if (m_NewGoldAddNum)
            {
                // Clamps any overshoot to the target and stops the animation.
                if (m_GoldNum >= m_newGoldNum)
                {
                    m_GoldNum = m_newGoldNum;
                    m_StartChange = false;
                }
            } else
            {
                if (m_GoldNum <= m_newGoldNum)
                {
                    m_GoldNum = m_newGoldNum;
                    m_StartChange = false;
                }
            }
            ShowGoldChange();
        }

        if (m_updateBagTimeGo < m_updateBagTime)
        {
            m_updateBagTimeGo += Time.deltaTime;
            if (m_updateBagTimeGo >= m_updateBagTime)
            {
                m_updateBagTimeGo = 0f;
                ChangeBagNum();
            }
        }
    }

    /// <summary>
    /// 改变礼物冲
    /// </summary>
    void ChangeBagNum()
    {
        int a = m_ControlMgr.m_DBMgr.m_LvDB.V_BagNum;
        if (a > 0)
        {
            BagNumLab.enabled = true;
            BagFlags.SetActive(true);
            BagNumLab.text = a.ToString();
        }
        else
        {
            BagNumLab.enabled = false;
            BagFlags.SetActive(false);
        }
    }

    /// <summary>
    /// 显示金币数改变
    /// </summary>
    void ShowGoldChange()
    {
        // n0 adds group separators according to the current culture.
        GoldNum.text = m_GoldNum.ToString("n0");
    }

    void AlphaEnd()
    {
        // Hides the pop-up parent that StartGoldChange shows.
        Father.SetActive(false);
    }

    /// <summary>
    /// 开始改变gold
    /// </summary>
    void StartGoldChange(int Bonus = 0,bool eff = false)
    {
        // With a bonus of 0, the target comes from the stored gold and the change is measured from
        // the shown value. With a nonzero bonus, a running animation is first snapped to its
        // target so bonuses stack: animating to 5000 plus a bonus of 300 gives 5300.
        if (Bonus == 0)
        {
            m_newGoldNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint;
            m_ChangeGoldNum = m_newGoldNum - m_GoldNum;
        }
        else
        {
            if(m_StartChange)
            {
                m_GoldNum = m_newGoldNum;
            }
            m_newGoldNum = m_GoldNum + Bonus;
            m_ChangeGoldNum = Bonus;
        }
       
        // 只有需要改变时候才会
        if (m_ChangeGoldNum != 0)
        {
            if(m_ChangeGoldNum > 0)
            {
                m_NewGoldAddNum = true;
                m_GoldChangeSpeed = ChangeGoldSpeedByValue(m_ChangeGoldNum);
                m_ChangeingGold = m_GoldNum;
                m_StartChange = true;
                if (m_IsNeedAddCoinAnim)
                {
                    m_IsNeedAddCoinAnim = false;
                    if (eff)
                    {
                        addCoinsAnim.F_StartPlay();
                    }
                    // Resetting the tweens before enabling them replays the pop-up from its start.
                    EffPreAlpha.Reset();
                    EffPreAlpha.enabled = true;
                    EffPreScale.Reset();
                    EffPreScale.enabled = true;
                    MoveGoldNum.text = "+" + m_ChangeGoldNum.ToString("n0");
                    Father.SetActive(true);
                }
            } else {
                
                // A decrease with no animation running jumps straight to the lower value. If an
                // animation is running, it continues downward from the current shown value at a
                // negative speed.
                m_NewGoldAddNum = false;
                m_GoldChangeSpeed = (-1) * ChangeGoldSpeedByValue(m_ChangeGoldNum);
                if(!m_StartChange)
                {
                    m_GoldNum = m_newGoldNum;
                    ShowGoldChange();
                }
                else
                {
                    m_ChangeingGold = m_GoldNum;
                    m_StartChange = true;
                }
            }
        }
    }

    void OnClickGiftsSystem()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.GiftsSystem);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_gift", "CLICK", "UI");
    }

    /// <summary>
    /// 金币改变结束
    /// </summary>
    void OnChangeEnd()
    {
        m_StartChange = false;
        m_GoldNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint;
        // In the novice display, fixed amounts are shown instead of the stored gold, chosen by
        // V_IsFbLogin.
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IFNoviceShow && m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0)
        {
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
            {
                m_GoldNum = 7000;
                GoldNum.text = "7000";
            } else
            {
                m_GoldNum = 2000;
                GoldNum.text = "2,000";
            }
        } else
        {
            GoldNum.text = m_GoldNum.ToString("n0");
        }
    }

    /// <summary>
    /// 神话改变结束
    /// </summary>
    void OnChangeGensEnd()
    {
        m_GensNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim;
        GensNum.text = m_GensNum.ToString("n0");
    }

    /// <summary>
    /// 根据值决定改变速度
    /// </summary>
    /// <param name="ChangeNum"></param>
    /// <returns></returns>
    double ChangeGoldSpeedByValue(double ChangeNum)
    {
        // Returns the animation speed in units per second, based on the size of the change. Within
        // each decade, changes up to half use a quarter of the change, taking about 4 s: 40 gives
        // 10 per second. Changes above half use a fixed cap: 80 gives 30 per second, about 2.7 s.
        // Changes of 10,000,000 or more use 60,000,000 per second.
        double tempMaxNum = 0;
        if(ChangeNum < 0)
        {
            ChangeNum = (-1) * ChangeNum;
        }
        if(ChangeNum < 10)
        {
            if(ChangeNum > 5)
            {
                tempMaxNum = 3;
            } else
            {
                tempMaxNum = ChangeNum / 4;
            }
        }
        else if (ChangeNum < 100)
        {
            if (ChangeNum > 50)
            {
                tempMaxNum = 30;
            } else
            {
                tempMaxNum = ChangeNum / 4;
            }
        }
        else if (ChangeNum < 1000)
        {
            if (ChangeNum > 500)
            {
                tempMaxNum = 300;
            } else
            {
                tempMaxNum = ChangeNum / 4;
            }
        }
        else if (ChangeNum < 10000)
        {
            if (ChangeNum > 5000)
            {
                tempMaxNum = 3000;
            } else
            {
                tempMaxNum = ChangeNum / 4;
            }
        }
        else if (ChangeNum < 100000)
        {
            if (ChangeNum > 50000)
            {
                tempMaxNum = 30000;
            } else
            {
                tempMaxNum = ChangeNum / 4;
            }
        }
        else if (ChangeNum < 1000000)
        {
            if (ChangeNum > 500000)
            {
                tempMaxNum = 300000;
            }
            else
            {
                tempMaxNum = ChangeNum / 4;
            }
        }
        else if (ChangeNum < 10000000)
        {
            if (ChangeNum > 5000000)
            {
                tempMaxNum = 3000000;
            }
            else
            {
                tempMaxNum = ChangeNum / 4;
            }
        }
        else
        {
            tempMaxNum = 60000000;
        }

        return tempMaxNum;
    }
}
