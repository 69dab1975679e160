/*
 * Shows a timed "round double" activity icon with a countdown. Start and each ActiveOk event fetch
 * the activity info and turn the icon on when time remains. Update counts the time down once per
 * second, swaps the title and countdown labels every m_ChangeTime seconds, and every
 * m_checkPicTime seconds enables the click collider if the activity's back image exists. When the
 * info is missing or the time has run out, Update turns everything off on every frame.
 */
using UnityEngine;

public class RaceDouble_pre : ViewBase, EventHandler
{
    public GameObject Father;
    public UILabel Title;
    public UILabel CoolDown;
    public BoxCollider CollBox;
    public GameObject Eff;
    private SettingDB.ActivityInfo m_LimitInfo;
    private float m_Refresh;
    private bool m_IfStartChange;
    private float m_ChangeTime=3;
    private float m_ChangeTimeGo;
    private string m_BackImg=string.Empty;
    /// <summary>
    /// Because this timer starts equal to the interval, the first image check runs as soon as any
    /// time has passed.
    /// </summary>
    private float m_checkPicTimeGo=10;
    private float m_checkPicTime=10;
	void Start () {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
        m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble((int)HForGame.activeType.rounddouble);
        if (m_LimitInfo != null && m_LimitInfo.CountTime > 0)
            SetInfoOn();
	}
	
    void Update()
    {
        /*0727
         * 百万疯狂中心图标倒计时更新，并且处理其他机制
         */
        if (m_IfStartChange)
        {
            m_ChangeTimeGo += Time.deltaTime;
            if (m_ChangeTimeGo > m_ChangeTime)
            {
                //转换
                m_ChangeTimeGo = 0;
                // Whichever label is showing is hidden and the other is shown, so the two
                // alternate every 3 seconds.
                if (Title.gameObject.activeSelf)
                {
                    CoolDown.gameObject.SetActive(true);
                    Title.gameObject.SetActive(false);
                }
                else
                {
                    CoolDown.gameObject.SetActive(false);
                    Title.gameObject.SetActive(true);
                }
            }
        }

        m_checkPicTimeGo += Time.deltaTime;

        if (m_LimitInfo != null)
        {
            if (m_LimitInfo.CountTime > 0)
            {
                m_Refresh += Time.deltaTime;
                // Subtracting one instead of resetting to zero keeps the leftover fraction; 1.3
                // seconds accumulated leaves 0.3 toward the next tick.
                if (m_Refresh >= 1)
                {
                    m_Refresh--;
                    m_LimitInfo.CountTime--;
                    SetInfoStr();
                }
                if (m_checkPicTimeGo > m_checkPicTime)
                {
                    m_checkPicTimeGo = 0;
                    // The image path is built from the activity Id, and the icon becomes clickable
                    // only when that file exists.
                    m_BackImg = "active/" + m_LimitInfo.Id + "_back.png";
                    if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg))
                        SetInfoOnBox();
                }
            }
            else
                SetInfoOff();
        }
        else
            SetInfoOff();
	}
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.ActiveOk)
        {
            m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble((int)HForGame.activeType.rounddouble);
            if (m_LimitInfo != null && m_LimitInfo.CountTime > 0)
                SetInfoOn();
        }
    }
    private void SetInfoStr()
    {
        // Days are folded into the hours, so 90061 seconds shows "25:01:01" and 3725 seconds shows
        // "01:02:05".
        System.TimeSpan ts = new System.TimeSpan(0, 0, m_LimitInfo.CountTime);
        if (ts.Days > 0)
        {
            CoolDown.text = string.Format("{0:00}:{1:00}:{2:00}", ts.Days * 24 + ts.Hours, ts.Minutes, ts.Seconds);
        }
        else
        {
            CoolDown.text = string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
        }


    }
    public void SetInfoOn()
    {
        m_IfStartChange = true;
        m_ChangeTimeGo = 0;
        Father.SetActive(true);
        Eff.SetActive(true);
        // Title is shown first only when neither label is active; otherwise the running
        // alternation keeps its current label.
        if (!CoolDown.gameObject.activeSelf && !Title.gameObject.activeSelf)
        {
            CoolDown.gameObject.SetActive(false);
            Title.gameObject.SetActive(true);
        }
    }
    public void SetInfoOnBox()
    {
        CollBox.enabled = true;
    }
    public void SetInfoOff()
    {
        m_IfStartChange = false;
        Father.SetActive(false);
        Eff.SetActive(false);
        CoolDown.gameObject.SetActive(false);
        Title.gameObject.SetActive(false);
        // Disabling the collider stops NGUI click delivery until a later image check enables it
        // again.
        CollBox.enabled = false;
    }

    private void OnClick()
    {
        // Opens the ActiveInfo alert for this activity's index.
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDoubleIndex((int)HForGame.activeType.rounddouble),null,string.Empty,true);
    }
}
