/*
 * Shows a shop cooldown banner for activity slot 3. While the slot's CountTime is positive, Update
 * decrements it once per second and rewrites the countdown label. Every 10 seconds it checks for
 * the slot's back image and, if the image exists, turns the banner on. While on, the Title and
 * CoolDown labels swap every 3 seconds. A zero countdown or a null slot hides everything and
 * disables clicks.
 */
using UnityEngine;
using LitJson;
using System;

public class CoolDownShopping_pre : ViewBase, EventHandler
{
    public UILabel Title;
    public UILabel CoolDown;
    public UISprite CollDownBg;
    public BoxCollider CollBox;
    public GameObject Eff;

    private bool m_IfStartChange = false;
    private float m_ChangeTimeGo = 0;
    /// <summary>
    /// Seconds between Title/CoolDown swaps.
    /// </summary>
    private float m_ChangeTime = 3;

    private SettingDB.ActivityInfo m_LimitInfo;

    //计时变量
    private float m_Refresh = 0;

    //图片存在就开启可点击
    private float m_checkPicTimeGo = 10;
    /// <summary>
    /// The check timer starts at its 10 second period, so the first image check runs on the first
    /// frame with time elapsed.
    /// </summary>
    private float m_checkPicTime = 10;
    private string m_BackImg = string.Empty;

    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
        m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(3);
   }

    void Update()
    {
        // After SetInfoOn exactly one of the two labels is active, and each swap flips which one.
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
                    // The label text is written only on these once-per-second ticks.
                    SetInfoStr();
                }
                if (m_checkPicTimeGo > m_checkPicTime)
                {
                    m_checkPicTimeGo = 0;
                    m_BackImg = "active/" + m_LimitInfo.Id + "_back.png";
                    if(m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg))
                    {
                        SetInfoOn();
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
            m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(3);
        }
    }

    private void SetInfoStr()
    {
        // Hours include whole days. For example, 90061 seconds is 1 day 1:01:01 and is shown as
        // "25:01:01".
        TimeSpan ThisTime = new TimeSpan(0, 0, m_LimitInfo.CountTime);
        if (ThisTime.Days > 0)
        {
            CoolDown.text = string.Format("{0:00}:{1:00}:{2:00}", ThisTime.Days * 24 + ThisTime.Hours, ThisTime.Minutes, ThisTime.Seconds);
        }
        else
        {
            // 3725 seconds is shown as "01:02:05".
            CoolDown.text = string.Format("{0:00}:{1:00}:{2:00}", ThisTime.Hours, ThisTime.Minutes, ThisTime.Seconds);
        }
    }

    public void SetInfoOn()
    {
        m_IfStartChange = true;
        // SetInfoOn runs every 10 seconds while active, so the swap timer restarts each time.
        // Swaps fall at 3, 6 and 9 seconds into each 10 second window.
        m_ChangeTimeGo = 0;

        CollDownBg.gameObject.SetActive(true);
        Eff.SetActive(true);
        // On first activation neither label is visible, so Title is shown first.
        if (!CoolDown.gameObject.activeSelf && !Title.gameObject.activeSelf)
        {
            CoolDown.gameObject.SetActive(false);
            Title.gameObject.SetActive(true);
        }
        CollBox.enabled = true;
    }

    public void SetInfoOff()
    {
        // SetInfoOff hides every part and the collider, and stops the swap timer.
        m_IfStartChange = false;

        CollDownBg.gameObject.SetActive(false);
        Eff.SetActive(false);
        CoolDown.gameObject.SetActive(false);
        Title.gameObject.SetActive(false);
        CollBox.enabled = false;
    }

    private void OnClick()
    {
        // Clicking shows the info alert for slot 3.
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDoubleIndex(3), null, string.Empty);
    }
}
