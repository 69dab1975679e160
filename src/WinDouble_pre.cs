/*
 * Shows a limited-time activity badge with a countdown. m_LimitInfo is read from the settings
 * database at Start and again on ActiveOk. Update counts its CountTime down once per accumulated
 * second and updates the countdown text. While the badge is shown, it swaps Title and CoolDown
 * every three seconds, and every ten seconds it enables the click collider if the activity's
 * background file exists locally. When the info is missing or the countdown reaches zero,
 * everything is hidden on every frame.
 */
using UnityEngine;

public class WinDouble_pre : ViewBase, EventHandler
{
    public GameObject Father;
    public UILabel Title;
    public UILabel CoolDown;
    public BoxCollider CollBox;

    public GameObject Eff;

    private SettingDB.ActivityInfo m_LimitInfo;
    private float m_Refresh = 0f;

    private bool m_IfStartChange;
    private float m_ChangeTime = 3f;
    private float m_ChangeTimeGo;

    /// <summary>
    /// Starts at the check period, so the first file check happens on the first frame.
    /// </summary>
    private float m_checkPicTimeGo = 10;
    private float m_checkPicTime = 10;

    private string m_BackImg = string.Empty;

    // Use this for initialization
    void Start ()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
        m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(13);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (m_IfStartChange)
        {
            m_ChangeTimeGo += Time.deltaTime;
            if (m_ChangeTimeGo > m_ChangeTime)
            {
                m_ChangeTimeGo = 0f;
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

        //! 计时显示时间
        m_checkPicTimeGo += Time.deltaTime;
        if (m_LimitInfo != null)
        {
            if (m_LimitInfo.CountTime > 0)
            {
                m_Refresh += Time.deltaTime;
                if (m_Refresh >= 1f)
                {
                    m_Refresh -= 1;
                    // Decrements CountTime on the object returned by the settings database, not on
                    // a local copy.
                    m_LimitInfo.CountTime--;
                    SetInfoStr();
                }

                if (m_checkPicTimeGo > m_checkPicTime)
                {
                    m_checkPicTimeGo = 0f;
                    // The collider stays disabled until this file exists locally. Once enabled,
                    // only SetInfoOff turns it off again.
                    m_BackImg = "active/" + m_LimitInfo.Id + "_back.png";
                    if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg))
                    {
                        SetInfoOnBox();
                    }
                }
            }
            else
            {
                // Runs every frame while the countdown is at zero or the info is missing.
                SetInfoOff();
            }
        }
        else
        {
            SetInfoOff();
        }
    }

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        switch(EventId)
        {
            case EM_GAMEEVENT.ActiveOk:
                m_LimitInfo = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDouble(13);
                // Only this event turns the badge on; Update only turns it off or enables the
                // collider.
                if (m_LimitInfo != null && m_LimitInfo.CountTime > 0)
                {
                    SetInfoOn();
                }
                break;
        }
    }

    //! 按需要改变显示的样式
    private void SetInfoStr()
    {
        System.TimeSpan span = new System.TimeSpan(0, 0, m_LimitInfo.CountTime);
        // Days are folded into the hours; for example, 90000 s becomes 25:00:00.
        if (span.Days > 0)
        {
            CoolDown.text = string.Format("{0:00}:{1:00}:{2:00}", (span.Days * 24 + span.Hours), span.Minutes, span.Seconds);
        }
        else
        {
            CoolDown.text = string.Format("{0:00}:{1:00}:{2:00}", span.Hours, span.Minutes, span.Seconds);
        }
    }

    public void SetInfoOn()
    {
        m_IfStartChange = true;
        m_ChangeTimeGo = 0f;
        Father.SetActive(true);
        Eff.SetActive(true);
        // When both labels are hidden, Title shows first and the swap timer starts from zero.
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
        CollBox.enabled = false;
    }

    void OnClick()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDoubleIndex(13), null);
    }
}
