/*
 * Drives a turbo badge and an ad-based speed-up button for activity slot 9. Update counts the
 * slot's CountTime down once per second. Every 10 seconds it checks whether the slot's back image
 * exists in resources and, if so, shows the turbo badge. When the countdown reaches zero or the
 * slot is null, it hides the badge. MoneyNotEnoughAd events with codes 6 and 1 show or hide the
 * speed-up button. A click on the speed-up button opens an ad alert whose EndVideo callback posts
 * a sync request; any other click shows the activity info.
 */
using UnityEngine;
using LitJson;
using System;

public class CollectFast_pre : ViewBase,EventHandler
{
    public GameObject TruboIsOn;
    //显示加速按钮
    public GameObject SpeedUp;
    //碰撞盒
    public BoxCollider CollBox;

    private SettingDB.ActivityInfo m_LimitInfo;

    private float m_Refresh = 0;
    private float m_ChangeTimeGo = 0;

    //图片存在就开启可点击
    private float m_checkPicTimeGo = 10;
    /// <summary>
    /// The check timer starts equal to its 10 second period and the test uses '&gt;', so the first
    /// resource check runs on the first frame with a non-zero deltaTime.
    /// </summary>
    private float m_checkPicTime = 10;
    private string m_BackImg = string.Empty;

    private float m_ChangeTime=10;
    private bool m_IfSpeedUp = true;
    private bool m_IfSpeedUpCheck = false;

    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
        RegisterEventHandle(EM_GAMEEVENT.MoneyNotEnoughAd, this);

        // The slot may be null; Update treats null as inactive and keeps the badge hidden.
        m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(9);
    }

    void Update()
    {
        m_checkPicTimeGo += Time.deltaTime;
        if (m_LimitInfo != null)
        {
            if (m_LimitInfo.CountTime > 0)
            {
                m_Refresh += Time.deltaTime;
                if (m_Refresh >= 1)
                {
                    // Subtracting 1 keeps the fractional remainder (1.02 becomes 0.02), so the
                    // countdown stays in step with real time.
                    m_Refresh--;
                    m_LimitInfo.CountTime--;
                }
                if (m_checkPicTimeGo > m_checkPicTime)
                {
                    m_checkPicTimeGo = 0;
                    m_BackImg = "active/" + m_LimitInfo.Id + "_back.png";
                    if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg))
                    {
                        SetInfoOn();
                    }
                }
            }
            else
            {
                // While inactive, SetInfoOff runs on every frame.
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
            m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(9);
        }
        else if (EventId == EM_GAMEEVENT.MoneyNotEnoughAd)
        {
            // Parameter1 must be a boxed int for these casts.
            if ((int)Parameter1 == 7)
            {
                m_IfSpeedUpCheck = false;
            }
            else if ((int)Parameter1 == 6)
            {
                // Code 6 shows the speed-up button only while turbo is off: m_IfSpeedUp is true
                // and the badge is inactive.
                if (m_IfSpeedUp)
                {
                    if (!TruboIsOn.activeSelf)
                    {
                        CollBox.enabled = true;
                        SpeedUp.SetActive(true);
                    }
                    else
                    {
                        m_IfSpeedUpCheck = false;
                    }
                }
                else
                {
                    m_IfSpeedUpCheck = false;
                }
            }
            else if ((int)Parameter1 == 1)
            {
                SpeedUp.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clearing m_IfSpeedUp here stops a later code 6 event from showing the speed-up button while
    /// turbo is on.
    /// </summary>
    public void SetInfoOn()
    {
        CollBox.enabled = true;
        TruboIsOn.SetActive(true);
        SpeedUp.SetActive(false);
        m_IfSpeedUp = false;
    }

    public void SetInfoOff()
    {
        // If the speed-up button is visible, its collider and m_IfSpeedUp are left alone, so the
        // button stays clickable after turbo ends.
        if (!SpeedUp.activeSelf)
        {
            CollBox.enabled = false;
            m_IfSpeedUp = true;
        }
        TruboIsOn.SetActive(false);
    }

    private void OnClick()
    {
        if (SpeedUp.activeSelf)
        {
            // Disabling the collider before the ad alert blocks repeated clicks; the alert reports
            // back through EndVideo on this object.
            CollBox.enabled = false;
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NotEnoughCoinsAd, "1", gameObject, "EndVideo");
        }
        else
        {
            // Otherwise the click shows the info alert for slot 9.
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDoubleIndex(9), null, string.Empty);
        }
    }

    private void EndVideo()
    {
        SyncMissionAndPay();
    }

    //同步游戏信息（任务，gem，gold）
    private void SyncMissionAndPay()
    {
        // Posts getSlotDynamicInfo with no payload; MissionAndPay_CallBack receives the response.
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getSlotDynamicInfo", null, MissionAndPay_CallBack, false);
    }

    private void MissionAndPay_CallBack(string xml)
    {
        m_IfSpeedUpCheck = false;
        m_ChangeTimeGo = 0;
        // Passes the raw response text to LvDB to apply.
        m_ControlMgr.m_DBMgr.m_LvDB.UserCollect_CallBack(xml);
    }
}
