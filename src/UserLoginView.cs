/*
 * Hosts the three startup panels and shows one at a time. Child panels switch to the loading panel
 * by sending ShowGetServerInfo through SendMessage, which reaches these private methods by name.
 * It also sends the first tutorial tracking steps and handles the back key.
 */
using UnityEngine;
using LitJson;

public class UserLoginView : ViewBase
{
    public UserInitMgr InitPanel;
    public UserLoginMgr LoginPanel;
    public UserLoadingMgr LoadingPanel;

    void Start()
    {
        safeUseDB();

        m_ControlMgr.m_PhoneHelper.GetTimingTrackLoadingStart();

        m_ControlMgr.m_DBMgr.m_LvDB.V_IfFirstPayScence = true;

        // Each step flag is cleared as it is sent, so each event goes out once while V_TestInfo is
        // "0".
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0" && m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep0)
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep0 = false;
            m_ControlMgr.m_PhoneHelper.GetEventTrack("0_BeforeLogin", "TutorialStep", "Tutorial", 1);
        }

        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0" && m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1)
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1 = false;
            m_ControlMgr.m_PhoneHelper.GetEventTrack("0_BeforeLogin_N", "TutorialStep", "Tutorial", 1);
        }
    }

    void Update()
    {
        // The back key first closes an open alert through EscCloseAlert. With no alert open, it
        // shows the quit alert and records a quit timing event.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (m_ControlMgr.m_AlertMgr.F_IsHasAlert())
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EscCloseAlert, null, null);
            }
            else
            {
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Quit, string.Empty);
                m_ControlMgr.m_PhoneHelper.GetTimingTrackQuit();
            }
        }
    }

    private void ShowLoginPanel()
    {
        InitPanel.transform.gameObject.SetActive(false);
        LoginPanel.transform.gameObject.SetActive(true);
        LoadingPanel.transform.gameObject.SetActive(false);
    }

    private void ShowGetServerInfo()
    {
        InitPanel.transform.gameObject.SetActive(false);
        LoginPanel.transform.gameObject.SetActive(false);
        LoadingPanel.transform.gameObject.SetActive(true);
    }

    private void OnClickHelp()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ContactUs, string.Empty);
    }

}
