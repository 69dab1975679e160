/*
 * Handles the login panel's buttons. A Facebook or guest choice writes the identity fields into
 * the DB objects and asks ViewObj to show the loading panel.
 */
using UnityEngine;

public class UserLoginMgr : ViewBase
{
    public GameObject ViewObj;

    private void OnClickFBLogin()
    {
        // An existing SDK session skips the Facebook login dialog and goes straight to the loading
        // panel.
        if (FB.IsLoggedIn && FB.UserId != string.Empty)
        {
            IfIsLoginSucce(string.Empty);
        }
        else
        {
            CallFBLogin();
        }
    }

    void OnClickGuestLogin()
    {
        //匿名登陆
        m_ControlMgr.m_DBMgr.m_LvDB.V_UserId = "0";
        m_ControlMgr.m_DBMgr.m_SettingDB.F_FBUserLogin(false, "0");
        m_ControlMgr.m_DBMgr.m_LvDB.V_FBAccount = "0";
        m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin = false;
        m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState = EM_AccoutStyle.Guest;

        ViewObj.SendMessage("ShowGetServerInfo");
    }

    /// <summary>
    /// 调用Facebook登录
    /// </summary>
    private void CallFBLogin()
    {
        // No callback is passed, so this class does not itself continue after the login finishes.
        m_ControlMgr.m_FbHelper.FB_CallFBLogin(null);
    } 

    private void IfIsLoginSucce(string xml)
    {
        m_ControlMgr.m_DBMgr.m_LvDB.V_UserId = "0";
        m_ControlMgr.m_DBMgr.m_SettingDB.F_FBUserLogin(true, FB.UserId);
        m_ControlMgr.m_DBMgr.m_LvDB.V_FBAccount = FB.UserId;
        m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin = true;

        ViewObj.SendMessage("ShowGetServerInfo");
    }
}
