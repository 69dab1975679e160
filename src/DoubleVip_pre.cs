/*
 * Shows a double-VIP badge and its effect for activity slot 6 while the slot's CountTime is
 * positive and its back image exists in resources. Update counts CountTime down once per second
 * and checks for the image every 10 seconds. A zero countdown or a null slot hides both objects on
 * every frame. An ActiveOk event fetches the slot again.
 */
using UnityEngine;
using LitJson;
using System;

public class DoubleVip_pre : ViewBase, EventHandler
{
    public GameObject Father;
    public GameObject Eff;

    private SettingDB.ActivityInfo m_LimitInfo;

    //计时变量
    private float m_Refresh = 0;

    //图片存在就开启可点击
    private float m_checkPicTimeGo = 10;
    private float m_checkPicTime = 10;
    private string m_BackImg = string.Empty;

    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
        m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(6);
    }

    void Update()
    {
        // This timer keeps growing while the slot is null, so when ActiveOk supplies a slot with
        // time left, the image check runs on the next frame.
        m_checkPicTimeGo += Time.deltaTime;
        if (m_LimitInfo != null)
        {
            if (m_LimitInfo.CountTime > 0)
            {
                m_Refresh += Time.deltaTime;
                if (m_Refresh >= 1)
                {
                    m_Refresh--;
                    // The remainder carries over: 1.3 seconds becomes 0.3.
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
            // The new slot only takes visible effect on the next Update.
            m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(6);
        }
    }

    public void SetInfoOn()
    {
        Father.SetActive(true);
        Eff.SetActive(true);
    }

    public void SetInfoOff()
    {
        Father.SetActive(false);
        Eff.SetActive(false);
    }
}
