/*
 * Runs the first startup screen. It checks free storage, then starts a version check and Facebook
 * SDK initialisation, and counts these three completions in m_FinshNum. The free-space result and
 * the Facebook callback only raise flags, which Update turns into counts, while the version-check
 * event adds to the count directly. Once all three are in and the version check has passed,
 * CheckShowPanel restores the saved account type into the DB objects and sets m_StartNext.
 * Meanwhile Update fills the bar toward 30 percent, and once m_StartNext is set and the bar is at
 * 0.3 it tells ViewObj to show the loading panel.
 */
using UnityEngine;
using System;
using LitJson;

public class UserInitMgr : ViewBase, EventHandler
{
    public GameObject ViewObj;
    public UILabel LoadingNum;
    public UILabel LoadingNumP;
    public UISlider prog_Load;
    /// <summary>
    /// Three completions are counted: free space, the CheckVerOk event and the Facebook init
    /// callback.
    /// </summary>
    private int m_NeedFinshNum = 3;
    private bool m_CheckFreePlace;
    private bool m_CheckFBFinsh;

    private int m_FinshNum;

    private bool m_StartNext;

    void Start()
    {
        RegisterEventHandle(EM_GAMEEVENT.CheckVerOk, this);

        CheckFreePlace();

        LoadingNum.text = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWel();
        LoadingNum.enabled = true;

        prog_Load.sliderValue = 0.0f;
        LoadingNumP.text = (prog_Load.sliderValue * 100).ToString("n0");
    }

    void Update()
    {
        // The bar stops at 0.3 because the loading panel starts its own bar at that value. At the
        // slow rate of deltaTime/10 the bar takes 3 seconds to go from 0 to 0.3. Once m_StartNext
        // is set, the rate of deltaTime/3 closes any remaining gap in under a second.
        if (prog_Load.sliderValue < 0.3f)
        {
            if (m_StartNext)
            {
                prog_Load.sliderValue += Time.deltaTime / 3;
            }
            else
            {
                prog_Load.sliderValue += Time.deltaTime / 10;
            }
            LoadingNumP.text = (prog_Load.sliderValue * 100).ToString("n0");
        }
        else
        {
            prog_Load.sliderValue = 0.3f;
            LoadingNumP.text = (prog_Load.sliderValue * 100).ToString("n0");
            // The message goes out once because m_StartNext is cleared here. ShowGetServerInfo is
            // resolved by name on ViewObj's components.
            if (m_StartNext)
            {
                m_StartNext = false;
                ViewObj.SendMessage("ShowGetServerInfo");
            }
        }

        if (m_CheckFreePlace)
        {
            m_CheckFreePlace = false;
            m_FinshNum += 1;
        }
        if (m_CheckFBFinsh)
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0" && m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1A)
            {
                m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1A = false;
                m_ControlMgr.m_PhoneHelper.GetEventTrack("0_BeforeLogin_N_A", "TutorialStep", "Tutorial", 1);
            }
            m_CheckFBFinsh = false;
            m_FinshNum += 1;
        }

        // Raising the count past m_NeedFinshNum after CheckShowPanel stops this block from running
        // again on later frames. If V_CheckNewVer is false, the count simply waits.
        if (m_FinshNum == m_NeedFinshNum && m_ControlMgr.m_PhoneHelper.V_CheckNewVer)
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0" && m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1C)
            {
                m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1C = false;
                m_ControlMgr.m_PhoneHelper.GetEventTrack("0_BeforeLogin_N_C", "TutorialStep", "Tutorial", 1);
            }
            CheckShowPanel();
            m_FinshNum += 1;
        }
    }

    /// <summary>
    /// EventId is not inspected, and Start registers this handler for CheckVerOk. A failed version
    /// check shows alert 99994, whose button calls CheckVerAgain. The count rises only when
    /// V_CheckNewVer is true.
    /// </summary>
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (m_ControlMgr.m_PhoneHelper.V_CheckNewVer)
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0" && m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1B)
            {
                m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1B = false;
                m_ControlMgr.m_PhoneHelper.GetEventTrack("0_BeforeLogin_N_B", "TutorialStep", "Tutorial", 1);
            }
            m_FinshNum += 1;
        }
        else
        {
            int iTemp = 99994;
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, iTemp.ToString(), this.gameObject, "CheckVerAgain", true);
        }
    }

    private void CallFBInit()
    {
        m_ControlMgr.m_FbHelper.FB_CallFBInit(this.OnInitComplete);
    }

    /// <summary>
    /// The argument is ignored. The flag is consumed by Update, so this callback may arrive on any
    /// frame.
    /// </summary>
    private void OnInitComplete(string xml)
    {
        m_CheckFBFinsh = true;
    }

    /// <summary>
    /// Checks the show panel.
    /// </summary>
    private void CheckShowPanel()
    {
        // Each branch sets m_StartNext, so the flow always moves on to the loading panel. A saved
        // Facebook state with a live SDK session uses FB.UserId with V_IsFbLogin true. Without a
        // session it falls back to the stored V_UsedFBId and nickname with V_IsFbLogin false. A
        // saved guest state reuses V_UsedUserId, and any other state starts a new guest with user
        // id "0".
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState == EM_AccoutStyle.FaceBook)
        {
            //查找配置是否是facebook账户登陆,是的话曾经登陆过
            if (FB.IsLoggedIn && FB.UserId != string.Empty)
            {
                //初始化显示登陆界面
                Debug.Log("玩家登录过,fbid=" + FB.UserId + "是否登陆过：" + FB.IsLoggedIn + "玩家旧id为：" + m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedFBId);
                m_ControlMgr.m_DBMgr.m_SettingDB.F_FBUserLogin(true, FB.UserId);
                m_ControlMgr.m_DBMgr.m_LvDB.V_FBAccount = FB.UserId;
                m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin = true;
                m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState = EM_AccoutStyle.FaceBook;

                m_StartNext = true;
            }
            else
            {
                m_ControlMgr.m_DBMgr.m_LvDB.V_UserId = "0";
                //曾经是fb登陆需要自动登陆，但是失败了，仅仅用昵称登陆
                Debug.LogWarning("上次是fb登录，本次初始化fb有问题，没有正常登陆");
                m_ControlMgr.m_DBMgr.m_SettingDB.F_FBUserLogin(true, m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedFBId);
                m_ControlMgr.m_DBMgr.m_LvDB.V_FBAccount = m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedFBId;
                m_ControlMgr.m_DBMgr.m_LvDB.V_UserNickName = m_ControlMgr.m_DBMgr.m_SettingDB.V_FBNickName;
                m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin = false;
                m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState =EM_AccoutStyle.FaceBook;

                m_StartNext = true;
            }
        }
        else if (m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState == EM_AccoutStyle.Guest)
        {
            //上次是匿名登陆的
            Debug.Log("以前匿名登录过，直接获得信息");
            m_ControlMgr.m_DBMgr.m_LvDB.V_UserId = m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedUserId;
            m_ControlMgr.m_DBMgr.m_LvDB.V_UserNickName = "0";
            m_ControlMgr.m_DBMgr.m_LvDB.V_FBAccount = "0";
            m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin = false;
            m_ControlMgr.m_DBMgr.m_SettingDB.F_FBUserLogin(false, "0");
            m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState = EM_AccoutStyle.Guest;

            m_StartNext = true;
        }
        else
        {
            //上次是没有登录的
            //直接获得匿名登录初始化
            m_ControlMgr.m_DBMgr.m_LvDB.V_UserId = "0";
            m_ControlMgr.m_DBMgr.m_SettingDB.F_FBUserLogin(false, "0");
            m_ControlMgr.m_DBMgr.m_LvDB.V_FBAccount = "0";
            m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin = false;
            m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState = EM_AccoutStyle.Guest;

            m_StartNext = true;
        }
    }

    void CheckVerAgain()
    {
        m_ControlMgr.m_PhoneHelper.F_CheckNewVersion();
    }

    private void CheckFreePlace()
    {
        // Below 1024*1024 = 1,048,576 units of free space, an alert is shown whose callback
        // repeats this check. The version check and Facebook init start only after the check
        // passes.
        if (m_ControlMgr.m_PhoneHelper.F_GetCanUseSpace() < 1024 * 1024 * 1)
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, 30002.ToString(), this.gameObject, "CallBack_FreeSpace", true);
        }
        else
        {
            m_CheckFreePlace = true;
            CheckOtherNeed();
        }
    }

    private void CheckOtherNeed()
    {
        m_ControlMgr.m_PhoneHelper.F_CheckNewVersion();

        CallFBInit();
    }

    void CallBack_FreeSpace()
    {
        CheckFreePlace();
    }
}
