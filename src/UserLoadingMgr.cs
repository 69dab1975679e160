/*
 * Runs the loading screen that takes over at 30 percent: it requests the player's base data from
 * the server, counts completion events, and moves the bar through two phases before switching to
 * the Game scene. m_complateNum rises from HandleEventMsg and the Facebook profile callback, and
 * must reach m_needInfoNum (5, or 6 for a Facebook login). The middle phase runs the bar to 0.7
 * and goes fast only once all data is in. The percent phase runs the bar to 1, starts the scene
 * change and then completes it. A resource pack named by string 50010 loads alongside, and its
 * completion gates one branch of the scene change.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using System.Xml;
using System.Collections;

public class UserLoadingMgr : ViewBase, EventHandler
{
    public GameObject ViewObj;
    public GameObject LoadingAnim;//旋转的图标
    public UISlider prog_Load;//进度条
    public UILabel LoadingNum;//进度显示

    /// <summary>
    /// Both values are passed unchanged to the resource helper's file cleanup for the "active" and
    /// "ms" folders, after ActiveOk and missionInfoOk. They are public, so they can be set on each
    /// scene object.
    /// </summary>
    public float DeleteTimeAct = 15;
    public float DeleteTimeRes = 20;

    private int m_complateNum = 0;
    /// <summary>
    /// The default of 4 is replaced in CheckLoginStateLoading before counting matters. It becomes 5
    /// for guest or stored-Facebook logins and 6 when a Facebook session is active, the extra item
    /// being the nickname-and-friends callback.
    /// </summary>
    private int m_needInfoNum = 4;
    /// <summary>
    /// Raised whenever a count arrives. Update uses it only to start the base-info request after
    /// the first Facebook callback.
    /// </summary>
    private bool m_NewInfoOk = false;
    private bool m_IsFBLogin = false;
    private bool m_IfStartPrecent = false;
    private bool m_IfStartMiddle = false;
    private bool m_StartNext = false;
    private bool m_IfChangeScence = false;
    private bool m_CheckFacebookLogin = false;
    /// <summary>
    /// Set by the resource-pack callback. m_IfLoadEnd2 marks that the scene change has begun and is
    /// cleared once the change is completed.
    /// </summary>
    private bool m_IfLoadEnd = false;
    private bool m_IfLoadEnd2 = false;
    private List<string> m_DescList = new List<string>();

    /// <summary>
    /// 加载所有东西
    /// </summary>
    void Start()
    {
        safeUseDB();

        RegisterEventHandle(EM_GAMEEVENT.playerInfoOk, this);
        RegisterEventHandle(EM_GAMEEVENT.missionInfoOk, this);
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
        RegisterEventHandle(EM_GAMEEVENT.CheckDayBonus, this);
        RegisterEventHandle(EM_GAMEEVENT.AllNewsOk, this);
        RegisterEventHandle(EM_GAMEEVENT.ShopOk, this);

        // The bar starts where UserInitMgr stopped, so the whole startup reads as one continuous
        // count from 0 to 100.
        prog_Load.sliderValue = 0.3f;
        LoadingNum.text = (prog_Load.sliderValue * 100).ToString("n0"); ;

        CheckLoginStateLoading();


        string[] ss = m_ControlMgr.m_PhoneHelper.m_Desc.Split('|');
        foreach (var item in ss)
        {
            m_DescList.Add(item);
        }


        string name = m_ControlMgr.m_DBMgr.F_GetStrById(50010);
        PackName = name;
        PackNameRes = name;
        // For example, a name "abc" gives PackName and PackNameRes "abc" and the path
        // "ms/abc.assetbundle". PackNameRes later selects the chapter passed to F_InitSlots.
        PackPath = "ms/" + name + ".assetbundle";
        m_ControlMgr.m_ResHelper.F_LoadResPack(PackName, PackPath, this.gameObject, "LoadResFinsh_CallBack",false);
    }

    /// <summary>
    /// 加载 所有本地数据（已经下载好）
    /// 如果更新，则在一些界面出来后才开始更新东西
    /// </summary>
    void Update()
    {
        if (m_IfStartMiddle)
        {
            // Without all the data, the bar creeps at deltaTime/10 and takes 4 seconds to go from
            // 0.3 to 0.7. Once m_StartNext is set it moves at deltaTime/3. Reaching 0.7 with
            // m_StartNext set hands over to the percent phase.
            if (prog_Load.sliderValue < (0.7f))
            {
                if (m_StartNext)
                {
                    prog_Load.sliderValue += Time.deltaTime / 3;
                }
                else
                {
                    prog_Load.sliderValue += Time.deltaTime / 10;
                }
            }
            else
            {
                prog_Load.sliderValue = (0.7f);
                if (m_StartNext)
                {
                    m_IfStartMiddle = false;
                    m_StartNext = false;
                    m_IfStartPrecent = true;
                }
            }
            LoadingNum.text = (prog_Load.sliderValue * 100).ToString("n0");
        }

        if (m_IfStartPrecent)
        {
            // The cap is the completed fraction. With all data in, for example 5 of 5, the cap is
            // 1, so the bar runs from 0.7 to 1 in about 0.9 seconds at deltaTime/3.
            if (prog_Load.sliderValue <= (float)m_complateNum / m_needInfoNum)
            {
                if (!m_CheckFacebookLogin)
                {
                    // A Facebook account, or V_NoviceTips equal to 0, starts the Game scene change
                    // at once without waiting for the resource pack. Otherwise the change waits
                    // until the bar reaches 0.75 and LoadResFinsh_CallBack has fired.
                    // m_CheckFacebookLogin makes either path run only once.
                    if (m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState == EM_AccoutStyle.FaceBook || m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips==0)
                    {
                        m_CheckFacebookLogin = true;
                        m_ControlMgr.m_DBMgr.m_slotsDB.F_InitSlots(m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByName(PackNameRes));
                        m_ControlMgr.m_DBMgr.F_ChangeScence("Game", true, true);
                        m_IfLoadEnd2 = true;
                    }
                    else if (prog_Load.sliderValue >= 0.75f && m_IfLoadEnd)
                    {
                        Debuger.Log("dayu 0.75");
                        m_CheckFacebookLogin = true;
                        // CloseFacebookLogin sets the flag back to true straight away, so the
                        // percent phase keeps running and the bar still reaches 1.
                        m_IfStartPrecent = false;
                        CloseFacebookLogin();
                        m_ControlMgr.m_DBMgr.m_slotsDB.F_InitSlots(m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByName(PackNameRes));
                        m_ControlMgr.m_DBMgr.F_ChangeScence("Game", true, true);
                        m_IfLoadEnd2 = true;
                    }
                }
                prog_Load.sliderValue += Time.deltaTime / 3;
                if (prog_Load.sliderValue >= 1)
                {
                    prog_Load.sliderValue = 1;
                }
                LoadingNum.text = (prog_Load.sliderValue * 100).ToString("n0");
            }

        }
        else
        {
            // Outside the percent phase, full data sets m_StartNext for the middle phase and hides
            // the spinner. Once the scene change has started, m_CheckFacebookLogin stops this.
            if (!m_CheckFacebookLogin && m_complateNum >= m_needInfoNum)
            {
                m_StartNext = true;
                LoadingAnim.SetActive(false);
            }
        }


        // The scene change is completed only after the bar is full and a change has begun.
        // m_IfChangeScence and the cleared m_IfLoadEnd2 keep this to a single call.
        if (!m_IfChangeScence && prog_Load.sliderValue >= 1 && m_IfLoadEnd2)
        {
            m_IfLoadEnd2 = false;
            Debuger.Log("m_IfChangeScence 1");
            m_IfChangeScence = true;
            m_ControlMgr.m_ResHelper.F_CheckResFileNoWrite();
            m_ControlMgr.m_DBMgr.F_ChangeScenceEnd();
        }


        //信息来了
        if (m_NewInfoOk)
        {
            m_NewInfoOk = false;
            // On a Facebook login, the base-info request waits for the nickname-and-friends
            // callback, which is the first count, before the middle phase starts. m_IsFBLogin is
            // cleared so that later counts do not send the request again.
            if (m_IsFBLogin && m_complateNum >= 1)
            {
                m_IsFBLogin = false;
                m_IfStartMiddle = true;
                LoadingAllBaseInfo();
            }
        }
    }

    public string PackName = string.Empty;
    public string PackNameRes = string.Empty;
    public string PackPath = string.Empty;


    void LoadResFinsh_CallBack(string xml)
    {
        m_IfLoadEnd = true;
    }

    private void CloseFacebookLogin()
    {
        m_IfStartPrecent = true;
    }

    /// <summary>
    /// Five events add to the count, which gives 5 for a guest. CheckDayBonus is accepted but does
    /// nothing.
    /// </summary>
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        switch (EventId)
        {
            case EM_GAMEEVENT.playerInfoOk:
                // Stores the current user id, and for a Facebook login the nickname, in SettingDB,
                // where CheckShowPanel reads them on the next start.
                m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedUserId = m_ControlMgr.m_DBMgr.m_LvDB.V_UserId;
                if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
                {
                    m_ControlMgr.m_DBMgr.m_SettingDB.V_FBNickName = m_ControlMgr.m_DBMgr.m_LvDB.V_UserNickName;
                }
                m_complateNum++;
                m_NewInfoOk = true;
                break;
            case EM_GAMEEVENT.missionInfoOk:
                // Parameter1 must be a boxed int, or the cast throws. Any nonzero value is not
                // counted, so loading waits for another event.
                if ((int)Parameter1 == 0)
                {
                    m_complateNum++;
                    m_NewInfoOk = true;

                    m_ControlMgr.m_ResHelper.F_DeleteFileNearRes("ms", DeleteTimeRes);
                }
                break;
            case EM_GAMEEVENT.ActiveOk:
                m_ControlMgr.m_ResHelper.F_DeleteFileNearActive("active", DeleteTimeAct);
                m_complateNum++;
                m_NewInfoOk = true;
                break;
            case EM_GAMEEVENT.CheckDayBonus:
                break;
            case EM_GAMEEVENT.AllNewsOk:
                m_complateNum++;
                m_NewInfoOk = true;
                break;
            case EM_GAMEEVENT.ShopOk:
                m_complateNum++;
                m_NewInfoOk = true;
                break;
        }
    }

    private void CheckLoginStateLoading()
    {
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
        {
            m_needInfoNum = 6;
            m_IsFBLogin = true;
            GetFBUserInfo();
        }
        else
        {
            //正常阶段
            m_IfStartMiddle = true;
            m_needInfoNum = 5;
            LoadingAllBaseInfo();
            // The guest path also reports tutorial step 1D, once, while V_TestInfo is "0".
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0" && m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1D)
            {
                m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1D = false;
                m_ControlMgr.m_PhoneHelper.GetEventTrack("0_BeforeLogin_N_D", "TutorialStep", "Tutorial", 1);
            }
        }


    }

    private void GetFBUserInfo()
    {
        Debug.Log("玩家fbID为：" + FB.UserId + "开始请求玩家昵称好友");
        m_ControlMgr.m_FbHelper.FB_GetUserNickNameAndFriend(NickNameAndFriend_CallBack);
    }

    void NickNameAndFriend_CallBack(string json)
    {
        // The JSON is not read here; the callback only counts as one completed item.
        m_NewInfoOk = true;
        m_complateNum++;
    }

    /// <summary>
    /// 加载玩家信息，在其他异步执行完后加载玩家数据（有数据后在加载后台需要得到数据的东西）
    /// </summary>
    void LoadingAllBaseInfo()
    {
        // The request carries the game version, the saved nickname, the account type as its int
        // value, the saved Facebook id and the head image address. BaseInfo_CallBack parses the
        // reply.
        Hashtable args = new Hashtable();
        args.Add("v", m_ControlMgr.m_PhoneHelper.V_GameVer);
        args.Add("acc", m_ControlMgr.m_DBMgr.m_SettingDB.V_FBNickName);
        args.Add("accType", (int)m_ControlMgr.m_DBMgr.m_SettingDB.V_FBState);
        args.Add("aid", m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedFBId);
        args.Add("icon", m_ControlMgr.m_DBMgr.m_LvDB.V_FBHeadImgAddress);
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getLoadingInfo", args, BaseInfo_CallBack, true);
        Debuger.Log("LoadingAllBaseInfo");

    }


    private void BaseInfo_CallBack(string xml)
    {
        // An empty root element means no data. Alert 99999 retries through GetBaseInfoAgain, and
        // nothing is parsed.
        if (xml == "<root></root>")
        {
            int iTemp = 99999;
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, iTemp.ToString(), this.gameObject, "GetBaseInfoAgain", true);
            return;
        }

        XmlDocument xmlDoc = new XmlDocument();
        // A null XmlResolver stops XmlDocument from fetching external DTDs or entities while it
        // loads the reply.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xml);
        Debuger.Log("解析玩家信息" + xml);
        // Each optional section is looked up under root, and its outer XML is handed to the
        // matching DB object; missing sections are skipped. The mission, shop, preferential and
        // news parsers get the whole reply instead.
        XmlNode sigleNode = xmlDoc.SelectSingleNode("root/account");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_LvDB.UserInfo_CallBack(sigleNode.OuterXml);
        }

        sigleNode = xmlDoc.SelectSingleNode("root/player");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_LvDB.UserInfo_CallBack(sigleNode.OuterXml);
        }

        Debuger.Log("解析关卡");
        m_ControlMgr.m_DBMgr.m_MissionDB.SlotsInfo_CallBack(xml, false);

        Debuger.Log("商城信息");
        m_ControlMgr.m_DBMgr.m_ShopDB.ShopInfo_CallBack(xml);

        Debuger.Log("钻石商城信息");
        sigleNode = xmlDoc.SelectSingleNode("root/diams");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_ShopDB.DiamInfo_CallBack(sigleNode.OuterXml);
        }

        // Every mall node is passed on separately, and V_IfShopProp is set only when at least one
        // was found.
        XmlNodeList multinode = xmlDoc.SelectNodes("root/mall");
        if (multinode.Count > 0 && multinode != null)
        {
            for (int i = 0; i < multinode.Count; i++)
            {
                m_ControlMgr.m_DBMgr.m_ShopDB.PropInfo_CallBack(multinode[i].OuterXml);
            }

            m_ControlMgr.m_DBMgr.m_ShopDB.V_IfShopProp = true;
        }

        Debuger.Log("活动信息");
        m_ControlMgr.m_DBMgr.m_SettingDB.PreferentialInfo_CallBack(xml);

        Debuger.Log("签到信息");
        sigleNode = xmlDoc.SelectSingleNode("root/playersignin");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_LvDB.DayBonusNew_CallBack(sigleNode.OuterXml);
        }


        Debuger.Log("新闻信息");
        m_ControlMgr.m_DBMgr.m_SettingDB.newInfo_CallBack(xml);


        Debuger.Log("vip信息");
        sigleNode = xmlDoc.SelectSingleNode("root/vip");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_VipDB.VipInfo_CallBack(sigleNode.OuterXml);
        }


        Debuger.Log("开始游戏的奖励（归类于背包）");
        sigleNode = xmlDoc.SelectSingleNode("root/win");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_BagDB.StartGameBagInfo_CallBack(sigleNode.OuterXml);
        }


        Debuger.Log("解析基金信息");
        sigleNode = xmlDoc.SelectSingleNode("root/fund");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_LvDB.FundInfo_CallBack(sigleNode.OuterXml, false);
        }

        Debuger.Log("解析会员卡信息");
        sigleNode = xmlDoc.SelectSingleNode("root/cards");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_LvDB.CardInfo_CallBack(sigleNode.OuterXml, false, false);
        }
        Debuger.Log("解析道具信息");
        sigleNode = xmlDoc.SelectSingleNode("root/props");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_LvDB.PropsInfo_CallBack(sigleNode.OuterXml);
        }

        Debuger.Log("解析新手礼包");
        sigleNode = xmlDoc.SelectSingleNode("root/gift");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_LvDB.Novice_CallBack(sigleNode.OuterXml);
        }

        Debuger.Log("解析等级开启");
        sigleNode = xmlDoc.SelectSingleNode("root/ctrls");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_LvDB.Ctrls_CallBack(sigleNode.OuterXml, true);
        }

        Debuger.Log("解析宣传框");
        sigleNode = xmlDoc.SelectSingleNode("root/propagandas");
        if (sigleNode != null)
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.Propaganda_CallBack(sigleNode.OuterXml);
        }

        // Push registration and the sign-in event both use V_UsedUserId as it stands in SettingDB
        // at this moment.
        m_ControlMgr.m_PhoneHelper.F_InitGcm(m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedUserId);//开始后在初始化
        m_ControlMgr.m_PhoneHelper.GetUserSignIn(m_ControlMgr.m_DBMgr.m_SettingDB.V_UsedUserId, "user_login", "user_login");

        // Level 1 reports under "Tutorial" and higher levels under "Tutorial_Old". Both share the
        // V_TestSttep2 flag, so whichever runs first clears it for both. A level below 1 sends
        // nothing.
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_Level == 1)
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0" && m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep2)
            {
                m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep2 = false;
                m_ControlMgr.m_PhoneHelper.GetEventTrack("1_UserLogin_N", "TutorialStep", "Tutorial", 1);
            }
        }
        else if (m_ControlMgr.m_DBMgr.m_LvDB.V_Level > 1)
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0" && m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep2)
            {
                m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep2 = false;
                m_ControlMgr.m_PhoneHelper.GetEventTrack("1_UserLogin_N", "TutorialStep", "Tutorial_Old", 1);
            }
        }
    }

    /// <summary>
    /// This is the retry path from the empty-reply alert. It reports step 1E once, then sends the
    /// same request again.
    /// </summary>
    private void GetBaseInfoAgain()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0" && m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1E)
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep1E = false;
            m_ControlMgr.m_PhoneHelper.GetEventTrack("0_BeforeLogin_N_E", "TutorialStep", "Tutorial", 1);
        }
        LoadingAllBaseInfo();
    }
}
