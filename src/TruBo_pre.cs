/*
 * Shows a limited-time activity button for SettingDB entry 8. It has a countdown that ticks once
 * per second and a countdown label that swaps with the title every three seconds. While CountTime
 * is positive, Update counts down and every ten seconds turns the button on if the activity's back
 * image exists in resources; otherwise it turns the button off on every frame. ActiveOk refetches
 * the activity info, and a click opens its alert.
 */
using System;

public class TruBo_pre : ViewBase, EventHandler {

    public UnityEngine.GameObject Father;
    public UILabel Title;
    public UILabel CoolDown;
    public UnityEngine.BoxCollider CollBox;
    public UnityEngine.GameObject Eff;

    SettingDB.ActivityInfo m_LimitInfo;
    float m_Refresh = 0;
    bool m_IfStartChange = false;
    float m_ChangeTimeGo = 0;
    /// <summary>
    /// Starts equal to m_checkPicTime, so the first image check runs on the first frame instead of
    /// ten seconds in.
    /// </summary>
    float m_checkPicTimeGo = 10;
    float m_checkPicTime = 10;
    string m_BackImg = string.Empty;
    float m_ChangeTime = 3;
	// Use this for initialization
	void Start () {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk,this);
        m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(8);
        
	}
	
	// Update is called once per frame
	void Update () {
        //做文字间隔变化
        if (m_IfStartChange)
        {
            m_ChangeTimeGo += UnityEngine.Time.deltaTime;
            //到时间间隔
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

        // 是向地址监测时间
        m_checkPicTimeGo += UnityEngine.Time.deltaTime;

        if (m_LimitInfo != null)
        {
            if (m_LimitInfo.CountTime > 0)
            {
                m_Refresh += UnityEngine.Time.deltaTime;
                if (m_Refresh >= 1)
                {
                    // Subtracting 1 instead of zeroing keeps the fractional remainder, so the
                    // countdown does not fall behind real time.
                    m_Refresh -= 1;
                    m_LimitInfo.CountTime --;
                    SetInfoStr();
                }

                if (m_checkPicTimeGo > m_checkPicTime)
                {
                    m_checkPicTimeGo = 0;
                    m_BackImg = "active/"+m_LimitInfo.Id+"_back.png";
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

    #region EventHandle

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if(EventId == EM_GAMEEVENT.ActiveOk)
        {
            m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(8);
        }
    }

    #endregion


    void SetInfoStr()
    {
        // CountTime is in seconds, and any days are folded into hours, e.g. 90061 seconds shows
        // "25:01:01" rather than "01:01:01".
        TimeSpan ts = new TimeSpan(0, 0, m_LimitInfo.CountTime);

        if (ts.Days > 0)
        {
            CoolDown.text = String.Format("{0:00}:{1:00}:{2:00}", ts.Days * 24 + ts.Hours, ts.Minutes, ts.Seconds);
        }
        else
        {
            CoolDown.text = String.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
        }
    }

    public void SetInfoOn()
    {
        m_IfStartChange = true;
        // Each ten-second image check calls this and restarts the swap timer, pushing the next
        // title/countdown swap back.
        m_ChangeTimeGo = 0;
        Father.SetActive(true);
        Eff.SetActive(true);
        // After SetInfoOff both labels are hidden, so the title is shown first to give the swap a
        // visible label.
        if (!CoolDown.gameObject.activeSelf && !Title.gameObject.activeSelf)
        {
            CoolDown.gameObject.SetActive(false);
            Title.gameObject.SetActive(true);
        }
        // The collider is enabled only while the button is shown, so clicks are received only
        // then.
        CollBox.enabled = true;
    }

    public void SetInfoOff()
    {
        m_IfStartChange = false;
        Father.SetActive(false);
        Eff.SetActive(false);
        CoolDown.gameObject.SetActive(false);
        Title.gameObject.SetActive(false);
        CollBox.enabled = false;
    }

    void OnClick()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDoubleIndex(8));
    }
}
