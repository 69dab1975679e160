/// <summary>
/// Shows a free-spin panel that slides in while free spins remain and slides out when they end,
/// reading every count from the slots DB. CanSpin, SpinEnd and FreeSpin refresh the labels, and
/// EndFreeSpin may close the panel; all four act only when V_NoviceTips is 1. m_FreeNumAll and
/// m_FreeBonusAll cache the last values written, with -1 meaning nothing written yet, so the total
/// labels change only when the DB value changes.
/// </summary>
public class ShowFreeSpin_pre : ViewBase, EventHandler {
    public TweenPosition MoveTOShowAnim;
    public UILabel FreeNumLab;
    public UILabel FreeNumAllLab;
    public UILabel FreeBonusAllLab;
    int m_FreeNumAll = -1;
    float m_FreeBonusAll = -1;
    bool m_isPanelShow;

	// Use this for initialization
	void Start () {
        RegisterEventHandle(EM_GAMEEVENT.CanSpin, this);
        RegisterEventHandle(EM_GAMEEVENT.SpinEnd, this);
        RegisterEventHandle(EM_GAMEEVENT.FreeSpin, this);
        RegisterEventHandle(EM_GAMEEVENT.EndFreeSpin, this);
        RegisterEventHandle(EM_GAMEEVENT.EndFreeSpinStart, this);

        // Start runs the check once, so free spins that are already pending open the panel without
        // waiting for an event, unless V_IsNewFreeSpin2 is set.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1 && !m_ControlMgr.m_DBMgr.m_slotsDB.V_IsNewFreeSpin2)
        {
            CheckNeedShow();
        }
    }


    #region INPUT
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        switch (EventId)
        {
            case EM_GAMEEVENT.CanSpin:
                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
                {
                    CheckNeedShow();
                    ShowFreeNumRestart();
                }
                break;
            case EM_GAMEEVENT.SpinEnd:
                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
                {
                    ShowFreeNum();
                }
                break;
            case EM_GAMEEVENT.FreeSpin:
                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
                {
                    ShowFreeNumRestart();
                }
                break;
            case EM_GAMEEVENT.EndFreeSpin:
                // Parameter1 must be a boxed int or the unboxing cast throws; only the value 1
                // leads to the close check.
                if ((int)Parameter1 == 1 && m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
                {
                    CheckNeedClose();
                }
                break;
            case EM_GAMEEVENT.EndFreeSpinStart:
                    ShowFreeBonusAll();
                break;
        }
    }
    #endregion
    // Update is called once per frame
	void Update () {

	}
    // 判断是否需要显示数字
    void CheckNeedShow()
    {
        //需要显示
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0 && !m_isPanelShow)
        {
            // The flag is set before the tween plays, so later CanSpin events do not replay it
            // while the panel is up; Play(true) runs the tween forward and Play(false) in
            // CheckNeedClose runs it back.
            m_isPanelShow = true;
            MoveTOShowAnim.Play(m_isPanelShow);
            ShowFreeNum();
            ShowFreeNumRestart();
            ShowFreeNumStart();
        }

    }

    // 显示免费次数
    void ShowFreeNum()
    {
        // Shows the spins used so far as total minus remaining, e.g. V_FreeSpinAll 10 and
        // V_FreeSpinNum 7 give "3".
        FreeNumLab.text = (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll - m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum).ToString();
    }
    void ShowFreeBonusAll()
    {
        if (m_FreeBonusAll != m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinBonusAll)
        {
            m_FreeBonusAll = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinBonusAll;
            // The float bonus is truncated to int, and "n0" adds group separators, e.g. 12345.6
            // becomes "12,345" under a culture that uses commas.
            FreeBonusAllLab.text = ((int)m_FreeBonusAll).ToString("n0");
        }
    }

    void ShowFreeNumRestart()
    {
        if (m_FreeNumAll != m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll)
        {
            m_FreeNumAll = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll;
            FreeNumAllLab.text = m_FreeNumAll.ToString();
        }
        if (m_FreeBonusAll != m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinBonusAll)
        {
            m_FreeBonusAll = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinBonusAll;
            FreeBonusAllLab.text = ((int)m_FreeBonusAll).ToString("n0");
        }
    }
    void ShowFreeNumStart()
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll == 0)
        {
            // A zero total is seeded from the remaining count and written back into the slots DB,
            // so the first display reads 0 used.
            m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum;
        }
        FreeNumLab.text = (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll - m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum).ToString();
        FreeNumAllLab.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll.ToString();
    }
    // 判断需不需要关闭
    void CheckNeedClose()
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum <= 0 && m_isPanelShow)
        {

            // Resetting the caches to -1 makes the next show rewrite both total labels even if the
            // DB values are unchanged.
            m_FreeNumAll = -1;
            m_FreeBonusAll = -1;
            m_FreeBonusAll = -1;
            m_isPanelShow = false;
            MoveTOShowAnim.Play(m_isPanelShow);
        }
    }
}
