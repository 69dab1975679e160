/*
 * Shows a double-experience banner for activity slot 1. The visuals turn on only from an ActiveOk
 * event that brings a slot with time left. Update's periodic image check only enables the
 * collider. While on, the Title and CoolDown labels swap every 3 seconds. Update decrements
 * CountTime once per second and rewrites the countdown label. A zero countdown or a null slot
 * hides everything, including the collider.
 */
using UnityEngine;
using LitJson;
using System;

public class ExpDouble_pre : ViewBase,EventHandler
{
    public GameObject Father;
    public UILabel Title;
    public UILabel CoolDown;
    public BoxCollider CollBox;
    public GameObject Eff;

    private SettingDB.ActivityInfo m_LimitInfo;

    //计时变量
    private float m_Refresh = 0;

    private bool m_IfStartChange = false;
    private float m_ChangeTimeGo = 0;
    private float m_ChangeTime = 3;

    //图片存在就开启可点击
    private float m_checkPicTimeGo=10;
    /// <summary>
    /// Both check values are 10 and the test is '&gt;', so the first image check runs as soon as
    /// any time has passed.
    /// </summary>
    private float m_checkPicTime=10;
    private string m_BackImg = string.Empty;

    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
       // Start only fetches slot 1; Update never calls SetInfoOn, so the banner stays hidden until
       // ActiveOk arrives.
       m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(1);
    }

    void Update()
    {
        if (m_IfStartChange)
        {
            m_ChangeTimeGo += Time.deltaTime;
            if (m_ChangeTimeGo > m_ChangeTime)
            {
                m_ChangeTimeGo = 0;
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
                if (m_Refresh >= 1)
                {
                    m_Refresh--;
                    m_LimitInfo.CountTime--;
                    SetInfoStr();
                }

                if (m_checkPicTimeGo > m_checkPicTime)
                {
                    m_checkPicTimeGo = 0;
                    m_BackImg = "active/" + m_LimitInfo.Id + "_back.png";
                    if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg))
                    {
                        // Unlike SetInfoOn, this only makes the banner clickable.
                        SetInfoOnBox();
                    }
                }
            }
            else
            {
                SetInfoOff();
            }
        }
        else
        {
            SetInfoOff();
        }
    }

    /// <summary>
    /// 接收事件函数
    /// </summary>
    /// <param name="EventId"></param>
    /// <param name="Parameter1"></param>
    /// <param name="Parameter2"></param>
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.ActiveOk)
        {
            m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(1);
            // The banner is shown only when the refetched slot exists and has time left.
            if (m_LimitInfo != null&&m_LimitInfo.CountTime > 0)
            {
                SetInfoOn();
            }
        }
    }

    private void SetInfoStr()
    {
        // For example, 90061 seconds is shown as "25:01:01" and 3725 seconds as "01:02:05".
        TimeSpan ThisTime = new TimeSpan(0, 0, m_LimitInfo.CountTime);
        if (ThisTime.Days > 0)
        {
            CoolDown.text = string.Format("{0:00}:{1:00}:{2:00}", ThisTime.Days * 24 + ThisTime.Hours, ThisTime.Minutes, ThisTime.Seconds);
        }
        else
        {
            CoolDown.text = string.Format("{0:00}:{1:00}:{2:00}", ThisTime.Hours, ThisTime.Minutes, ThisTime.Seconds);
        }
    }

    public void SetInfoOn()
    {
        m_IfStartChange = true;
        m_ChangeTimeGo = 0;

        Father.SetActive(true);
        Eff.SetActive(true);
        // On first activation Title is shown and CoolDown stays hidden.
        if (!CoolDown.gameObject.activeSelf&&!Title.gameObject.activeSelf)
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
        // SetInfoOff runs every frame while inactive and also disables the collider.
        m_IfStartChange = false;

        Father.SetActive(false);
        Eff.SetActive(false);
        CoolDown.gameObject.SetActive(false);
        Title.gameObject.SetActive(false);
        CollBox.enabled = false;
    }

    private void OnClick()
    {
        // Clicking shows the info alert for slot 1.
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDoubleIndex(1), null, string.Empty);
    }
}
