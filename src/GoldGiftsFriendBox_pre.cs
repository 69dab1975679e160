/*
 * Shows the player's gold and gem totals, a bag-count badge and several feature buttons. Start
 * registers this object for four game events, fills the counters from m_LvDB and turns on the pig,
 * diamond and VIP objects when F_CtrlsInfo reports them. HandleEventMsg and StartGoldChange set a
 * target gold value and a speed, and Update moves the shown gold toward that target each frame,
 * stopping once it reaches or passes it. Update also re-reads the bag count every five seconds.
 */
using UnityEngine;

public class GoldGiftsFriendBox_pre : ViewBase , EventHandler
{
    public GameObject DiamObj;
    public GameObject PigObj;
    public GameObject VipObj;
    public GameObject Vip2XObj;

    public UILabel GoldNum;
    public UILabel GensNum;

    public TweenPosition GoldChangeObj;
    public UILabel BagNumLab;

    public GameObject BagFlags;

    /// <summary>
    /// Seconds since the last bag refresh; reset to 0 once it reaches m_updateBagTime.
    /// </summary>
    private float m_updateBagTimeGo = 0f;
    private float m_updateBagTime = 5;

	void Start () 
    {
        RegisterEventHandle(EM_GAMEEVENT.PlayerInfoChange, this);
        RegisterEventHandle(EM_GAMEEVENT.OnlyAddCoinAdmin, this);
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
        RegisterEventHandle(EM_GAMEEVENT.RateUsWindow, this);

        // Sets the starting counters without animation, so later PlayerInfoChange events only
        // animate the difference from these values.
        OnChangeEnd();
        OnChangeGensEnd();

        ChangeBagNum();
        //2016-02-16如果拥有银行就显示银元银行
        if (m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(9))
        {
            PigObj.SetActive(true);
        }
        if (m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(11))
        {
            DiamObj.SetActive(true);
        }

        if (m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(3))
        {
            //美金打折 2X美金显示
            VipObj.SetActive(true);
            Vip2XObj.SetActive(true);
        }
    }

    private bool m_StartChange = false;
    private bool m_NewGoldAddNum = false;
    /// <summary>
    /// Gold value shown on the label; during an animation it trails m_newGoldNum, the target.
    /// </summary>
    private double m_GoldNum = 0;
    private int m_GensNum = 0;

    private double m_newGoldNum = 0;

    private double m_ChangeGoldNum = 0;
    /// <summary>
    /// Units per second, signed: negative while counting down.
    /// </summary>
    private double m_GoldChangeSpeed = 0;

    /// <summary>
    /// Unrounded running value; m_GoldNum is its truncation, so the fractional steps of a slow
    /// speed still add up over frames.
    /// </summary>
    private double m_ChangeingGold = 0;

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.PlayerInfoChange)
        {
            // Gold animates toward the new DB value, while gems are refreshed at once.
            if (m_GoldNum != m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint)
            {
                StartGoldChange();
            }
            if (m_GensNum != m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim)
            {
                OnChangeGensEnd();
            }
        }
        else if (EventId == EM_GAMEEVENT.OnlyAddCoinAdmin)
        {
            //在界面不变的情况下增加局内的数值（管理员，bonus游戏等）
            //需要增加的金额存在Parameter1中
            m_IsNeedAddCoinAnim = true;
            // Parameter1 must be a boxed int and Parameter2 a boxed bool, or the casts throw
            // InvalidCastException.
            StartGoldChange((int)Parameter1, (bool)Parameter2);
            // Doubles the speed StartGoldChange just set: a bonus of 3000 gets 3000 / 4 = 750 per
            // second, raised to 1500, so it counts up in 2 seconds instead of 4.
            m_GoldChangeSpeed = m_GoldChangeSpeed * 2;
        }
        else if (EventId == EM_GAMEEVENT.ActiveOk)
        {
            //以防活动晚开启，开启活动时刷新一下
            int num = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveEff(11);
            // A result of -1 leaves LabX2 unchanged.
            if (num != -1)
            {
                LabX2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10146), num.ToString("n0"));
            }
        }
        else if (EventId == EM_GAMEEVENT.RateUsWindow)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.RateUsGifts);
        }
    }

    void Update()
    {
        if (m_StartChange)
        {
            m_ChangeingGold += (Time.deltaTime * m_GoldChangeSpeed);
            m_GoldNum = (long)m_ChangeingGold;

            // The direction decides which crossing ends the animation; the shown value is then
            // clamped to the exact target, so the last frame's overshoot is never displayed.
            if (m_NewGoldAddNum)
            {
                if (m_GoldNum >= m_newGoldNum)
                {
                    m_GoldNum = m_newGoldNum;
                    m_StartChange = false;
                }
            }
            else
            {
                if (m_GoldNum <= m_newGoldNum)
                {
                    m_GoldNum = m_newGoldNum;
                    m_StartChange = false;
                }
            }
            ShowGoldChange();
        }

        // Because the counter is reset to 0 rather than left at the limit, this stays true and the
        // badge refreshes every 5 seconds.
        if (m_updateBagTimeGo < m_updateBagTime)
        {
            m_updateBagTimeGo += Time.deltaTime;
            if (m_updateBagTimeGo >= m_updateBagTime)
            {
                m_updateBagTimeGo = 0;
                ChangeBagNum();
            }
        }

    }

    private void ChangeBagNum()
    {
        int num = m_ControlMgr.m_DBMgr.m_LvDB.V_BagNum;
        if (num > 0)
        {
            BagNumLab.enabled = true;
            BagFlags.SetActive(true);
            BagNumLab.text = num.ToString();
        }
        else
        {
            BagNumLab.enabled = false;
            BagFlags.SetActive(false);
        }
    }

    private void ShowGoldChange()
    {
        GoldNum.text = m_GoldNum.ToString("n0");
    }

    #region 界面增加金额

    public UILabel MoveGoldNum;
    public TweenScale EffPreScale;
    public TweenAlpha EffPreAlpha;
    public GameObject Father;
    private bool m_IsNeedAddCoinAnim = false;

    public UILabel LabX2;

    private void AlphaEnd()
    {
        Father.SetActive(false);
    }
    public ScenceAddCoins_pre addCoinsAnim;
    /// <summary>
    /// Bonus 0 re-syncs to the DB total; a nonzero Bonus is added to the shown value. If an
    /// animation is already running, the shown value first jumps to its target so bonuses stack:
    /// showing 1000 on the way to 1500 with a bonus of 200 gives a target of 1700.
    /// </summary>
    private void StartGoldChange(int Bonus = 0, bool eff = false)
    {
        if (Bonus == 0)
        {
            m_newGoldNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint;
            m_ChangeGoldNum = m_newGoldNum - m_GoldNum;
        }
        else
        {
            if (m_StartChange)
            {
                m_GoldNum = m_newGoldNum;
            }
            m_newGoldNum = m_GoldNum + Bonus;
            m_ChangeGoldNum = Bonus;
        }
        if (m_ChangeGoldNum != 0)
        {
            if (m_ChangeGoldNum > 0)
            {
                m_NewGoldAddNum = true;
                m_GoldChangeSpeed = ChangeGoldSpeedByValue(m_ChangeGoldNum);
                // Counting starts from what is shown now, not from the old target.
                m_ChangeingGold = m_GoldNum;
                m_StartChange = true;

                // The +amount popup only runs for OnlyAddCoinAdmin increases, and eff additionally
                // starts addCoinsAnim; AlphaEnd hides Father again.
                if (m_IsNeedAddCoinAnim)
                {
                    m_IsNeedAddCoinAnim = false;
                    if (eff)
                    {
                        addCoinsAnim.F_StartPlay(true);
                    }
                    EffPreAlpha.Reset();
                    EffPreAlpha.enabled = true;
                    EffPreScale.Reset();
                    EffPreScale.enabled = true;
                    MoveGoldNum.text = "+" + m_ChangeGoldNum.ToString("n0");
                    Father.SetActive(true);
                }
            }
            else
            {
                // A decrease jumps straight to the target when nothing is animating; if a count is
                // running, it restarts downward from the shown value at the negative speed.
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
    #endregion

    private void OnClickPig()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.PigCoins);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_pig", "CLICK", "UI", 1);
    }
    private void OnClickBuy()
    {
        //这里增加会员
        m_ControlMgr.m_PhoneHelper.F_GooglePlayPay();
    }
    private void OnClickBuyDiam()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "2");
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_shop", "CLICK", "UI", 1);
    }
    private void OnClickGiftsSystem()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.GiftsSystem);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_gift", "CLICK", "UI", 1);
    }
    private void OnClickFriend()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.InviteFriend);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_facebook", "CLICK", "UI", 1);
    }
    private void OnClickGift()//2015.10.26 开启新功能
    {
        
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.SendGift);
        }
        else
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NeedFBLogin);
        }
    }
    private void OnChangeEnd()
    {
        m_StartChange = false;
        m_GoldNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint;

        // While the novice display is active and V_NoviceTips is 0, fixed starting amounts are
        // shown instead of the DB total: 7000 with Facebook login, 2,000 without.
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IFNoviceShow)
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0)
            {
                if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
                {
                    m_GoldNum = 7000;
                    GoldNum.text = "7000";
                }
                else
                {
                    m_GoldNum = 2000;
                    GoldNum.text = "2,000";
                }
            }
            else
            {
                GoldNum.text = m_GoldNum.ToString("n0");
            }
        }
        else
        {
            GoldNum.text = m_GoldNum.ToString("n0");
        }
    }
    private void OnChangeGensEnd()
    {
        m_GensNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim;
        GensNum.text = m_GensNum.ToString("n0");
    }


    /// <summary>
    /// The speed depends on the size of the change within its power of ten: above half of the next
    /// power of ten it is three tenths of that power, otherwise a quarter of the change. So 40 gets
    /// 10 per second and takes 4 seconds, 80 gets 30 and takes about 2.7, and 600 gets 300 and
    /// takes 2. From 10,000,000 up the speed is fixed at 60,000,000.
    /// </summary>
    private double ChangeGoldSpeedByValue(double ChangeNum)
    {
        double Bl = 0;
        if (ChangeNum < 0)
            ChangeNum = -ChangeNum;
        if (ChangeNum < 10)
        {
            if (ChangeNum > 5)
                Bl = 3;
            else
                Bl = ChangeNum / 4;
        }
        else if (ChangeNum < 100)
        {
            if (ChangeNum > 50)
                Bl = 30;
            else
                Bl = ChangeNum / 4;
        }
        else if (ChangeNum < 1000)
        {
            if (ChangeNum > 500)
                Bl = 300;
            else
                Bl = ChangeNum / 4;
        }
        else if (ChangeNum < 10000)
        {
            if (ChangeNum > 5000)
                Bl = 3000;
            else
                Bl = ChangeNum / 4;
        }
        else if (ChangeNum < 100000)
        {
            if (ChangeNum > 50000)
                Bl = 30000;
            else
                Bl = ChangeNum / 4;
        }
        else if (ChangeNum < 1000000)
        {
            if (ChangeNum > 500000)
                Bl = 300000;
            else
                Bl = ChangeNum / 4;
        }
        else if (ChangeNum < 10000000)
        {
            if (ChangeNum > 5000000)
                Bl = 3000000;
            else
                Bl = ChangeNum / 4;
        }
        else
        {
            Bl = 60000000;
        }
        return Bl;
    }
}
