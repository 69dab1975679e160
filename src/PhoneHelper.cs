/*
 * Connects the Unity game to Android Java helpers, Google Play billing, Facebook app requests,
 * Unity Ads and a remote version-check server, and records analytics events for each of them.
 * Start reads configuration strings from the DB manager, including the Java class names, billing
 * key and version numbers, so every Java call has to come after Start. NewVersion_CallBack then
 * fills in the server URL, store and social links and update info, which push setup, update links
 * and the WebHelper rely on. Purchases run through F_BuyItem and then BuyItemInfo_CallBack, which
 * share the pending product id and prompt type through fields. Video ads run through CheckAd and
 * then StartADPlay, which share the chosen ad path. Most Java calls are skipped on any platform
 * other than Android.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using LitJson;
using Facebook;

using UnityEngine;
using UnityEngine.Advertisements;
using System.Globalization;

public class PhoneHelper : ViewBase
{
  /// <summary>
  /// Each of these Java handles is created on first use by its find property and reused for every
  /// later call.
  /// </summary>
  private AndroidJavaClass m_javaGoogleAnaly;
  private AndroidJavaClass m_javaC;
  /// <summary>
  /// F_InitShopItem replaces this with an instance that also carries the product id list.
  /// </summary>
  private AndroidJavaObject m_PayJaveObj;
  /// <summary>
  /// Set only by a successful version reply; once it is true, F_CheckNewVersion skips the request.
  /// </summary>
  private bool m_IsCheckVer;
  /// <summary>
  /// Ad path chosen by CheckAd and read by StartADPlay; true means the Java-side player is used.
  /// </summary>
  private bool m_IfVungle;
  public int m_Theme;            //服务器主题
  /// <summary>
  /// Prompt type from the last F_BuyItem call; it is passed to the shop DB when a normal purchase
  /// succeeds.
  /// </summary>
  private int m_DescType;        //购买时提示类型

  /// <summary>
  /// Set to the current ticks in Start; GetTimingTrackQuit reports session length from it.
  /// </summary>
  private long m_StartTime;//开始游戏时间 
  public long m_StartTimeLoading;//加载开始时间
  public long m_StartTimeLelLoading;//场景开始时间
  public long m_StartTimeLelDownload;// 场景下载开始时间

  /// <summary>
  /// Start forces this on when the check address matches the address that GetEventTrack also tests
  /// for; otherwise it keeps whatever value it was given.
  /// </summary>
  public bool IfDebug;//是否为测试版本

  /// <summary>
  /// Defaults used until Start overwrites them from DB strings 50009 and 50012.
  /// </summary>
  private float m_gameVer = 1.2f;
  private float m_gameVerSetting = 1.2f;
  private string m_gamePlatform = "Google";

  //服务器URL
  private string m_serverUrl = string.Empty;
  //游戏客户端 ID
  private string m_UUID = string.Empty;
  //Android GooglePlay调用类名
  private string AndroidSlotUitlsClass = string.Empty;
  //Android GooglePlay支付类名
  private string AndroidBillingClass = string.Empty;
  //Android GooglePlay统计类名
  private string AndroidGoogleAnalyClass = string.Empty;

  //Unity广告ID和广告位置
  public string gameId = "YOUR_UNITY_ADS_GAME_ID";
  public string zoneId = "rewardedVideo";//rewardedVideo
  /// <summary>
  /// Start overwrites this to follow IfDebug before Unity Ads is initialized.
  /// </summary>
  bool enableTestMode = true;
  //GooglePlayID
  public string m_GooglePlayAdd = string.Empty;
  //FB主页地址
  public string m_FBHomeAdd = string.Empty;
  //赞地址
  public string m_FBLikeAdd = string.Empty;
  //游戏名称
  public string m_GameName = string.Empty;

  //自动更新发布信息
  public string m_UpdateMsg = string.Empty;

  //自动更新网页地址
  public string m_UpdateUrl = string.Empty;

  //每日免费金币来源
  public string m_Desc = string.Empty;
  //反馈邮件地址
  private string m_EmailAdd = "feedback@gamehelp.example";
  //检测版本URL
  private string m_CheckVerAdd = "http://c.versioncheck.example/checkGameVersion";
  /// <summary>
  /// Start also overwrites this; it prefixes the UUID and goes into version checks, push setup and
  /// the feedback mail.
  /// </summary>
  public string m_CheckVerId = "21345";//客户端Id

  private string m_PublicKey = string.Empty;//Google支付BASE64公钥
  private string m_maintainText = string.Empty;
  private string m_manitainBtn = string.Empty;
  /// <summary>
  /// Product id of the purchase in flight; BuyItemInfo_CallBack uses it to pick the wheel, pig or
  /// normal shop check.
  /// </summary>
  private string m_NowPidId = string.Empty;

  //切页面时重新加载登陆界面
  private DateTime m_TimeOutReloadGo = new DateTime();

  //Google支付返回数据
  private string m_purchaseinfo = string.Empty;
  /// <summary>
  /// Purchase data and signature from the last successful code 2 result.
  /// </summary>
  private string m_signature = string.Empty;

  void Start()
  {
    if (m_CheckVerAdd == "http://203.0.113.74:8080/checkGameVersion")
    {
      IfDebug = true;
    }
    // The debug switch runs first so logging and the Ads test mode are settled before
    // Advertisement.Initialize reads enableTestMode.
    if (IfDebug)
    {
      Debuger.EnableLog = true;
      enableTestMode = true;
    }
    else
    {
      Debuger.EnableLog = false;
      enableTestMode = false;
    }

    // Initialization is skipped on platforms where Unity Ads reports no support.
    if (Advertisement.isSupported)
    {
      Advertisement.Initialize(gameId, enableTestMode);
    }

    // Called before the DB string lookups below.
    safeUseDB();
    m_CheckVerId = m_ControlMgr.m_DBMgr.F_GetStrById(50000);//客户端Id
    m_GameName = m_ControlMgr.m_DBMgr.F_GetStrById(50001);
    m_GooglePlayAdd = m_ControlMgr.m_DBMgr.F_GetStrById(50002);
    m_FBHomeAdd = m_ControlMgr.m_DBMgr.F_GetStrById(50003);
    m_FBLikeAdd = m_ControlMgr.m_DBMgr.F_GetStrById(50004);
    m_EmailAdd = m_ControlMgr.m_DBMgr.F_GetStrById(50005);
    // These class names feed the lazy Java properties, so no Java call can work before this point
    // in Start.
    AndroidSlotUitlsClass = m_ControlMgr.m_DBMgr.F_GetStrById(50006);//Android调用类名
    AndroidBillingClass = m_ControlMgr.m_DBMgr.F_GetStrById(50007);//Android支付类名
    m_PublicKey = m_ControlMgr.m_DBMgr.F_GetStrById(50008);//Google支付BASE64公钥
    // Parsing with the invariant culture reads "1.2" as 1.2 whatever the device locale is; a
    // non-numeric string throws here and the rest of Start does not run.
    m_gameVer = float.Parse(m_ControlMgr.m_DBMgr.F_GetStrById(50009), CultureInfo.InvariantCulture);//游戏版本号
    
    AndroidGoogleAnalyClass = m_ControlMgr.m_DBMgr.F_GetStrById(50011);
    m_gameVerSetting = float.Parse(m_ControlMgr.m_DBMgr.F_GetStrById(50012), CultureInfo.InvariantCulture);//用于提示
    m_gamePlatform = m_ControlMgr.m_DBMgr.F_GetStrById(50013);

    // Both timers start here; Update compares against m_TimeOutReloadGo from the first frame on.
    m_StartTime = DateTime.Now.Ticks;
    m_TimeOutReloadGo = DateTime.Now;
  }

  void Update()
  {
    // The timestamp is refreshed on every frame, so this branch fires only when a single gap
    // between Update calls exceeds 60 seconds, for example after the game sat in the background
    // for two minutes. Unless a scene change is already running, it then unloads all resource
    // packs, returns to the UserLogin scene and turns novice tips on; in every case the timer is
    // reset.
    if (DateTime.Now.Subtract(m_TimeOutReloadGo).TotalSeconds > 60)
    {
      if (!m_ControlMgr.m_DBMgr.V_IfChangeing)
      {
        m_ControlMgr.m_ResHelper.F_CleanAllLoadResPack();
        m_ControlMgr.m_DBMgr.F_ChangeScence("UserLogin", false, true, false);
        m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips = 1;
      }
      m_TimeOutReloadGo = DateTime.Now;
    }
    else
    {
      m_TimeOutReloadGo = DateTime.Now;
    }
  }
  /// <summary>
  /// 获得Java谷歌分析类
  /// </summary>
  private AndroidJavaClass findJavaGoogleAnalyClass
  {
    get
    {
      // Created on first access from the class name Start loaded from DB string 50011, then cached
      // for all analytics calls.
      if (m_javaGoogleAnaly == null)
      {
        m_javaGoogleAnaly = new AndroidJavaClass(AndroidGoogleAnalyClass);
        if (m_javaGoogleAnaly == null)
        {
          throw new MissingReferenceException(String.Format("BelravexSlotUtils failed to load {0} class", AndroidGoogleAnalyClass));
        }
      }
      return m_javaGoogleAnaly;
    }
  }
  /// <summary>
  /// 获得Java类
  /// </summary>
  private AndroidJavaClass findJavaClass
  {
    get
    {
      // Created on first access from the class name loaded in Start and shared by the UUID, mail,
      // push, ad and app-installed calls.
      if (m_javaC == null)
      {
        m_javaC = new AndroidJavaClass(AndroidSlotUitlsClass);
        if (m_javaC == null)
        {
          throw new MissingReferenceException(String.Format("BelravexSlotUtils failed to load {0} class", AndroidSlotUitlsClass));
        }
      }
      return m_javaC;
    }
  }

  /// <summary>
  /// 获得GooglePlay封装类的JavaObject
  /// </summary>
  private AndroidJavaObject findJavaBillingClass
  {
    get
    {
      // Built with the public key and the string "DataMgr" but no product list; if F_InitShopItem
      // has already run, its instance is kept instead.
      if (m_PayJaveObj == null)
      {
        m_PayJaveObj = new AndroidJavaObject(AndroidBillingClass, m_PublicKey, "DataMgr");
      }
      return m_PayJaveObj;
    }
  }

  public void F_GooglePlayPay()
  {
    // The alert result is reset to forgo before the shop alert opens, and the click is counted as
    // a click_shop event.
    m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo);
    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "0");
    m_ControlMgr.m_PhoneHelper.GetEventTrack("click_shop", "CLICK", "UI", 1);
  }

  public void F_GotoNewPlayLike()
  {
    // m_UpdateUrl stays empty until a successful version check sets it from the newurl attribute.
    Application.OpenURL(m_UpdateUrl);
  }

  /// <summary>
  /// 初始化商品信息
  /// </summary>
  /// <param name="BuyId"> 商品ID包含所有</param>
  public void F_InitShopItem(string BuyId)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      // Every call builds a new billing object with the product id list and replaces any earlier
      // instance, including one made lazily by findJavaBillingClass.
      m_PayJaveObj = new AndroidJavaObject(AndroidBillingClass, m_PublicKey, "DataMgr", BuyId);
      //创建Java类失败
      if (m_PayJaveObj == null)
      {
        Debug.LogError("初始化支付信息出错！");
      }
    }
  }

  /// <summary>
  /// 购买物品
  /// </summary>
  /// <param name="pid"> 产品id</param>
  public void F_BuyItem(string pid, int reqCode = 1, string payload = "", int type = 0)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      // The pid and prompt type are stored after the purchase call, and the result callback reads
      // them. A second purchase started before the first result arrives overwrites them. On other
      // platforms nothing happens.
      findJavaBillingClass.Call("purchase", pid, reqCode.ToString(), payload);
      m_NowPidId = pid;
      m_DescType = type;
    }
    else
    {
    }
  }

  /// <summary>
  /// 物品购买未成功需消耗
  /// </summary>
  public void F_BuyItemUnSuccess(string pid, string sign)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      GetEventTrack("before_buy", "GoogleBUY", "GoogleBUY", 1);
      // Consumption is requested as type "inapp" with the given pid and signature, after a
      // before_buy event is logged; Android only.
      findJavaBillingClass.Call("consume", "inapp", pid, sign);
    }
    else
    {
    }
  }

  /// <summary>
  /// 购买商品返回值
  /// </summary>
  /// <param name="msg">Google提供的Json数据解释如下：
  /// code 2 ret true购买成功    ret false伪购买需要客户端补发验证 
  /// code 3为物品消耗返回值</param>
  void BuyItemInfo_CallBack(string msg)
  {
    // Malformed JSON or a missing code, ret, desc, sign or msg key throws from the LitJson indexer
    // into the catch, which only records an error_buy_callBack exception event.
    try
    {
      JsonData msgData = JsonMapper.ToObject(msg);
      string mesCode = msgData["code"].ToString();
      string mesRet = msgData["ret"].ToString();

      // For code 2 the branch is picked from m_NowPidId, which F_BuyItem set: the wheel bonus
      // product first, then the pig product, then any other product.
      if (mesCode == "2")
      {
        if (mesRet == "true")
        {
          GetEventTrack("after_buy_success", "GoogleBUY", "GoogleBUY", 1);

          string desc = msgData["desc"].ToString();
          string sign = msgData["sign"].ToString();
          m_purchaseinfo = desc;
          m_signature = sign;

          // For example, if m_NowPidId equals V_PlayerDayPayBonus.Pid2, only the wheel check runs,
          // even if it also equals PigPid.
          if (m_NowPidId == m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.Pid2)
          {
            m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyIsSuccessWheel(m_NowPidId, desc, sign, true);
          }
          else if (m_NowPidId == m_ControlMgr.m_DBMgr.m_LvDB.V_PigInfo.PigPid)
          {
            m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyIsSuccessPig(m_NowPidId, desc, sign, true);
          }
          else
          {
            m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyIsSuccess(m_NowPidId, desc, sign, m_DescType, true);
          }
        }
        else
        {
          // On failure only the generic branch raises CheckPay and shows the ShopPayEnd alert with
          // "false"; the wheel and pig branches do neither here.
          GetEventTrack("after_buy_faild", "GoogleBUY", "GoogleBUY", 1);
          string desc = msgData["desc"].ToString();
          string sign = msgData["sign"].ToString();
          string msg2 = msgData["msg"].ToString();

          if (m_NowPidId == m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.Pid2)
          {
            m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyIsSuccessWheelFalse(m_NowPidId, desc, sign, msg2);
          }
          else if (m_NowPidId == m_ControlMgr.m_DBMgr.m_LvDB.V_PigInfo.PigPid)
          {
            m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyIsSuccessPigFalse(m_NowPidId, desc, sign, msg2);
          }
          else
          {
            m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyFalse(m_NowPidId, desc, sign, msg2);
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckPay, null);
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ShopPayEnd, "false");
          }
        }
      }
      else if (mesCode == "3")
      {
        // Consume results are only logged; codes other than 2 and 3 have no effect.
        if (mesRet == "true")
        {
          Debug.Log("消耗成功");
        }
        else
        {
          Debug.Log("消耗失败,继续消耗");
        }
      }
    }
    catch (Exception e)
    {
      GetExceptionTrack("error_buy_callBack", false);
    }
  }

  /// <summary>
  /// 获取CheckVerId_UUID
  /// </summary>
  public string F_GetUUID()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      // Built once and then cached: m_CheckVerId "21345" plus "_" plus the Java UUID gives
      // "21345_<uuid>". If this runs before Start has loaded m_CheckVerId, the cached value keeps
      // the old prefix.
      if (m_UUID == string.Empty)
      {
        //如果不在本地连接服务器
        m_UUID = m_CheckVerId + "_" + findJavaClass.CallStatic<string>("getUUID");
      }

      return m_UUID;
    }
    else
    {
      // On other platforms a fixed id in the same id_uuid form is returned.
      return "21345_ffffffff-e620-862d-745e-53ed0d9b2966";
    }
  }

  public void F_GotoGolgleShop(string GooglePlay)
  {
    Application.OpenURL(GooglePlay);
  }

  /// <summary>
  /// 点赞
  /// </summary>
  public void F_GotoPlayLike()
  {
    Application.OpenURL(m_GooglePlayAdd);
  }

  /// <summary>
  /// 打开FB主页
  /// </summary>
  public void F_GotoFBHome()
  {
    Application.OpenURL(m_FBHomeAdd);
  }

  /// <summary>
  /// 发送邮件给开发者
  /// </summary>
  public void F_SendEmail()
  {
    // Template 30019 takes user id, game version and client id as {0} to {2}, and template 30020
    // takes seven values; a placeholder index beyond those makes string.Format throw a
    // FormatException.
    string Tittle = m_ControlMgr.m_DBMgr.F_GetStrById(30019);

    Tittle = string.Format(Tittle, m_ControlMgr.m_DBMgr.m_LvDB.V_UserId, m_gameVer, m_CheckVerId);
    string Content = m_ControlMgr.m_DBMgr.F_GetStrById(30020);

    // Nickname choice: a Facebook login uses V_UserNickName. Otherwise the saved FB nickname is
    // used unless it is "0", in which case V_UserNickName is used.
    if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
    {
      Content = string.Format(Content, m_GameName, m_CheckVerId, m_ControlMgr.m_DBMgr.m_LvDB.V_UserNickName,
                                          m_ControlMgr.m_DBMgr.m_LvDB.V_Level, m_gameVerSetting, m_gameVer, m_gamePlatform);
    }
    else
    {
      if (m_ControlMgr.m_DBMgr.m_SettingDB.V_FBNickName != "0")
      {
        Content = string.Format(Content, m_GameName, m_CheckVerId, m_ControlMgr.m_DBMgr.m_SettingDB.V_FBNickName,
                                          m_ControlMgr.m_DBMgr.m_LvDB.V_Level, m_gameVerSetting, m_gameVer, m_gamePlatform);
      }

      else
      {
        Content = string.Format(Content, m_GameName, m_CheckVerId, m_ControlMgr.m_DBMgr.m_LvDB.V_UserNickName,
                                          m_ControlMgr.m_DBMgr.m_LvDB.V_Level, m_gameVerSetting, m_gameVer, m_gamePlatform);
      }
    }
    // The mail text is built on every platform but is sent through the Java helper only on
    // Android.
    if (Application.platform == RuntimePlatform.Android)
    {
      findJavaClass.CallStatic("SendEmail", m_EmailAdd, Content, Tittle);
    }
  }

  /// <summary>
  /// 帮助玩家
  /// </summary>
  public void F_SupportUser()
  {
    Application.OpenURL("http://c.gamehelp.example");
  }

  /// <summary>
  /// 打开FB点赞页面
  /// </summary>
  public void F_LikeUs()
  {
    Application.OpenURL(m_FBLikeAdd);
  }

  /// <summary>
  /// 每日领取游戏币
  /// </summary>
  public void F_LocalGcm(int time)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      findJavaClass.CallStatic("getClaimAlarm", time);
    }
  }

  /// <summary>
  /// 服务器推送初始化
  /// </summary>
  public void F_InitGcm(string UserId)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      // m_serverUrl stays empty until NewVersion_CallBack succeeds, so calling this before the
      // version check passes an empty server address to Java.
      findJavaClass.CallStatic("GcmMethod", UserId, m_serverUrl, m_CheckVerId);
    }
  }

  /// <summary>
  /// 取得服务器推送开启关闭状态
  /// </summary>
  /// <returns>true开启 false关闭</returns>
  public bool F_GetGcmState()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      int isOpen = 0;
      isOpen = findJavaClass.CallStatic<int>("getGcmOpenStatus");

      // Only an exact 1 from Java counts as enabled; on other platforms the result is always
      // false.
      if (isOpen == 1)
      {
        return true;
      }
      else
      {
        return false;
      }
    }
    else
    {
      return false;
    }
  }

  /// <summary>
  /// 设置服务器端推送开启关闭状态
  /// </summary>
  public void F_SetGcmState(bool isOpen)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      // The Java side receives 1 for on and 0 for off.
      int isOpenInt = 0;
      if (isOpen)
      {
        isOpenInt = 1;
      }
      findJavaClass.CallStatic("setGcmOpenStatus", isOpenInt);
    }
  }

  #region WEBAPI
  
  public void F_FBInvitFriendDefault()
  {
    // Templates 40009 and 40010 get the game name from string 50001 as {0}; the message is also
    // sent as the request text.
    string title = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(40009), m_ControlMgr.m_DBMgr.F_GetStrById(50001));
    string message = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(40010), m_ControlMgr.m_DBMgr.F_GetStrById(50001));
    string actionType = message;

    List<object> filters = new List<object>();
    filters.Add("None (default)");
    string data = "{}";

    String to = string.Empty;
    int? max;
    String string_max = string.Empty;

    // to and string_max are empty here, so max stays null and FB_id is null, and the request goes
    // out with no preset recipient list or limit.
    max = null;
    if (string_max != string.Empty)
    {
      try
      {
        max = int.Parse(string_max);
      }
      catch (Exception e)
      {
        Debug.LogError("上限数目出错：" + e.Message);
      }
    }

    string[] FB_id = (to == string.Empty) ? null : to.Split(',');

    FB.AppRequest(
       actionType,
        null,
        null,
        FB_id,
       max,
       data,
        title,
        InvitFriend_Callback
   );
  }

  public void F_FBInvitFriend(string[] FBIDInvite = null)
  {
    string title = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(40009), m_ControlMgr.m_DBMgr.F_GetStrById(50001));
    string message = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(40010), m_ControlMgr.m_DBMgr.F_GetStrById(50001));
    string actionType = message;

    List<object> filters = new List<object>();
    filters.Add("app_non_users"); //只能显示不使用该应用的朋友
    string data = "{}";

    String to = string.Empty;
    int? max;
    String string_max = string.Empty;

    max = null;
    if (string_max != string.Empty)
    {
      try
      {
        max = int.Parse(string_max);
      }
      catch (Exception e)
      {
        Debug.LogError("上限数目出错：" + e.Message);
      }
    }

    string[] FB_id = (to == string.Empty) ? null : to.Split(',');

    // Unlike the default invite, this passes FBIDInvite as the recipients and the app_non_users
    // filter; max and FB_id are still null.
    FB.AppRequest(
        actionType,
        FBIDInvite,
        filters,
        FB_id,
        max,
        data,
        title,
        InvitFriend_Callback
    );
  }

  /// <summary>
  /// 邀请好友返回值
  /// </summary>
  void InvitFriend_Callback(FBResult result)
  {
    if (result.Error != null)
    {
      Debug.LogError("邀请好友出错：" + result.Error);
    }
    else
    {
      Debug.LogWarning("选择好友成功：" + result.Text);

      string id = string.Empty;
      string ids = string.Empty;
      string idsSingle = string.Empty;

      // The reply is read as a MiniJSON dictionary. A missing request id, a missing to list or an
      // empty to list each end in InviteSuccessNotOk.
      var jsonResponse = (Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize(result.Text);

      if (jsonResponse.ContainsKey("request"))
      { 
        id = (string)jsonResponse["request"];
      }
      else
      {
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.InviteSuccessNotOk, null);
        return;
      }

      if (jsonResponse.ContainsKey("to"))
      {
        var ui = (List<object>)jsonResponse["to"];

        bool isFrist = true;
        // Example: request "R" with to ["a","b"] gives ids "R_a,R_b" for the log and idsSingle
        // "a,b"; only idsSingle goes to F_FBInviteFriend.
        for (int ii = 0; ii < ui.Count; ii++)
        {
          if (isFrist)
          { isFrist = false; }
          else
          {
            ids += ",";
            idsSingle += ",";
          }
          ids = ids + id + "_" + (string)ui[ii];
          idsSingle += (string)ui[ii];
        }

        Debug.Log("收到好友信息" + ids);
        Debug.Log("收到invitFriend好友信息" + idsSingle);

        // An empty to list leaves idsSingle empty, which counts as a failed invite.
        if (idsSingle != string.Empty)
        {
          m_ControlMgr.m_DBMgr.m_FriendGiftDB.F_FBInviteFriend(idsSingle);
        }
        else
        {
          m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.InviteSuccessNotOk, null);
        }
      }
      else
      {
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.InviteSuccessNotOk, null);
      }
    }
  }
  
  /// <summary>
  /// 送出礼物值
  /// </summary>
  public void F_FBSendGift()
  {
  }

  void SendGift_Callback(FBResult result)
  {
    if (result.Error != null)
    {
      Debug.LogError("送礼物出错：" + result.Error);
    }
    else
    {
      Debug.LogError("送礼物成功：" + result.Text);

      string ids = string.Empty;

      var jsonResponse = (Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize(result.Text);
      // Recipient ids are joined with commas, so ["a","b"] becomes "a,b"; without a to key,
      // F_SendFriendGift still runs with an empty string.
      if (jsonResponse.ContainsKey("to"))
      {
        var ui = (List<object>)jsonResponse["to"];

        bool isFrist = true;
        for (int ii = 0; ii < ui.Count; ii++)
        {
          if (isFrist)
          { isFrist = false; }
          else
          { ids += ","; }
          ids += (string)ui[ii];
        }
      }
      //送礼物给玩家
      m_ControlMgr.m_DBMgr.m_FriendGiftDB.F_SendFriendGift(ids);
    }
  }

  void Request_Send(string InfoTitle, string msg, string toWho)
  {
    // toWho is a comma-separated id list that is split into recipients; an empty string only logs
    // a warning and sends nothing.
    if (toWho != string.Empty)
    {
      FacebookDelegate tempCallback = Send_CallBack;

      FB.AppRequest(
        msg,
        toWho.Split(','),
        null,
        null,
        null,
        string.Empty,
        string.Empty,
        tempCallback);
    }
    else
    {
      Debug.LogWarning("玩家没有选择好友");
    }
  }

  void Send_CallBack(FBResult result)
  {
    if (result.Error != null)
    {
      Debug.LogError("确认信息发送出错：" + result.Error);
    }
    else
    {
      Debug.LogError("确认信息发送成功：" + result.Text);
    }
  }
  #endregion

  #region 检查版本
  /// <summary>
  /// Read-only views of values filled in by Start and NewVersion_CallBack.
  /// </summary>
  public float V_GameVer
  {
    get { return m_gameVer; }
  }

  public float V_gameVerSetting
  {
    get { return m_gameVerSetting; }
  }

  public bool V_CheckNewVer
  {
    get { return m_IsCheckVer; }
  }

  public string V_GameId
  {
    get { return m_CheckVerId; }
  }

  public string V_MaintainText
  {
    get { return m_maintainText; }
  }

  public string V_ManitainBtn
  {
    get { return m_manitainBtn; }
  }

  /// <summary>
  /// 检查新版本
  /// </summary>
  public void F_CheckNewVersion()
  {
    // Posts the id, UUID and local version to m_CheckVerAdd and handles the reply in
    // NewVersion_CallBack. After one success, later calls skip the request and raise CheckVerOk at
    // once.
    if (!m_IsCheckVer)
    {
      NetManager.RequestCallbackStringTable tempCallback = new NetManager.RequestCallbackStringTable(NewVersion_CallBack);

      //检查新版本必须入口
      Hashtable table = new Hashtable();
      table.Add("id", m_CheckVerId);
      table.Add("UUID", m_ControlMgr.m_PhoneHelper.F_GetUUID());
      table.Add("version", m_gameVer);

      m_ControlMgr.m_WebHelper.F_PostInfoGetResultByUrl(m_CheckVerAdd, table, tempCallback);
    }
    else
    {
      m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckVerOk, null);
    }
  }

  /// <summary>
  /// 检查新版本返回值
  /// </summary>
  void NewVersion_CallBack(string xml)
  {
    Debuger.Log("检查版本号内容返回" + xml);

    XmlDocument result = new XmlDocument();
    // A null resolver keeps XmlDocument from fetching external DTDs or entities while it loads the
    // reply.
    result.XmlResolver = null;
    // Malformed XML throws from LoadXml, and nothing in this method catches it.
    result.LoadXml(xml);
    // A result root element is read first, with root/error used as the fallback.
    XmlNode Node = result.SelectSingleNode("result");

    if (Node == null)
    {
      Node = result.SelectSingleNode("root/error");
    }


    float longServer = 0;
    if (Node != null)
    {
      // An id attribute marks an error reply. The server's msg and btn texts feed the maintenance
      // alert, which is handed this GameObject and the name F_CheckNewVersion, and an
      // error_network_start exception is recorded. msg and btn must be present, or .Value throws.
      if (Node.Attributes["id"] != null)
      {
        int errInfId = 0;
        int.TryParse(Node.Attributes["id"].Value, out errInfId);

        errInfId = 99994;//不走Id而使用维护通知
        m_maintainText = Node.Attributes["msg"].Value;
        m_manitainBtn = Node.Attributes["btn"].Value;

        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, errInfId.ToString(), this.gameObject, "F_CheckNewVersion");
        m_ControlMgr.m_PhoneHelper.GetExceptionTrack("error_network_start", false);
        // If the check address is the first fixed address, it is switched to the second one, which
        // Start and GetEventTrack compare against; later requests use the new address.
        if (m_CheckVerAdd == "http://192.168.1.134:8080/checkGameVersion")
        {
          m_CheckVerAdd = "http://203.0.113.74:8080/checkGameVersion";
        }
      }
      else
      {
        //检测版本成功
        m_IsCheckVer = true;

        // A version that fails to parse leaves longServer at 0, so no update is offered. The
        // version, server, rate, fbapp, fbfans, release and newurl attributes are read without
        // null checks and must all be present.
        float.TryParse(Node.Attributes["version"].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out longServer);

        //取得服务器的界面及设置数据
        m_serverUrl = "http://" + Node.Attributes["server"].Value + "/slot/";

        m_GooglePlayAdd = Node.Attributes["rate"].Value;
        m_FBHomeAdd = Node.Attributes["fbapp"].Value;
        m_FBLikeAdd = Node.Attributes["fbfans"].Value;

        //更新发布信息
        m_UpdateMsg = Node.Attributes["release"].Value.Replace(@"\n", "\n");

        //更新下载地址
        m_UpdateUrl = Node.Attributes["newurl"].Value;

        if (Node.Attributes["theme"] != null)
        {
          m_Theme = int.Parse(Node.Attributes["theme"].Value);
          m_Theme = 0;
        }
        else
        {
          m_Theme = 0;
        }

        // guide=1 turns novice tips on; any other value, or no guide attribute, leaves the setting
        // as it was. A non-numeric guide throws from int.Parse.
        if (Node.Attributes["guide"] != null)
        {
          if (int.Parse(Node.Attributes["guide"].Value) == 1)
          {
            m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips = 1;
          }
        }
        else
        {
        }

        // desc is optional; when present it is kept in m_Desc and saved through F_SaveWel.
        if (Node.Attributes["desc"] != null)
        {
          m_Desc = Node.Attributes["desc"].Value;
          m_ControlMgr.m_DBMgr.m_SettingDB.F_SaveWel(m_Desc);
        }

        //把服务器地址给Web帮助类
        m_ControlMgr.m_WebHelper.V_WebUrl = m_serverUrl;

        //有更新提示更新没有是检查服务器封包
        if (longServer > m_gameVer)
        {
          // Example: server version 1.3 against local 1.2 shows the update alert and sends no
          // CheckVerOk here; an equal or lower server version sends CheckVerOk.
          m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NewVersionUpdate, "0");
        }
        else
        {
          m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckVerOk, null);

        }
      }
    }
    else
    {
      // With neither node present, the address switch is applied and CheckVerOk is still sent, so
      // startup goes on without the server settings.
      if (m_CheckVerAdd == "http://192.168.1.134:8080/checkGameVersion")
      {
        m_CheckVerAdd = "http://203.0.113.74:8080/checkGameVersion";
      }
      //网络异常检测7
      m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckVerOk, null);
    }
  }
  #endregion



  /// <summary>
  /// 获得磁盘可用空间
  /// </summary>
  /// <returns>返回可用大小单位B</returns>
  public long F_GetCanUseSpace()
  {
    long CanUseSpace = 0;
    if (Application.platform == RuntimePlatform.Android)
    {
      // Both branches return a fixed 30 MiB, 31,457,280 bytes; no device query is made.
      CanUseSpace = (long)30 * 1024 * 1024;
    }
    else
    {
      CanUseSpace = (long)30 * 1024 * 1024;
    }

    return CanUseSpace;
  }

  /// <summary>
  /// 自动上传游戏时间
  /// </summary>
  public void GetTimingTrackQuit()
  {
    // Elapsed ticks since Start; GetTimingTrack converts them to milliseconds.
    GetTimingTrack("game_time", (DateTime.Now.Ticks - m_StartTime), "play game time", "time");
  }

  /// <summary>
  /// 首次加载开始
  /// </summary>
  public void GetTimingTrackLoadingStart()
  {
    m_StartTimeLoading = DateTime.Now.Ticks;
  }

  /// <summary>
  /// 首次加载结束
  /// </summary>
  public void GetTimingTrackLoading()
  {
    // Reports the time since GetTimingTrackLoadingStart and then clears the start value; calling
    // it with no start first measures from tick 0.
    GetTimingTrack("first_loading", (DateTime.Now.Ticks - m_StartTimeLoading), "first loading", "time");
    m_StartTimeLoading = 0;
  }

  public void GetTimingTrackLelLoadingStart()
  {
    m_StartTimeLelLoading = DateTime.Now.Ticks;
  }

  public void GetTimingTrackLelLoading()
  {
    // Same start and stop pairing as the first-load timer, here for level loading.
    GetTimingTrack("level_loading", (DateTime.Now.Ticks - m_StartTimeLelLoading), "level loading", "times");
    m_StartTimeLelLoading = 0;
  }

  public void GetTimingTrackLelDownloadStart()
  {
    m_StartTimeLelDownload = DateTime.Now.Ticks;
  }

  public void GetTimingTrackLelDownload()
  {
    // Same pairing again, here for level downloads.
    GetTimingTrack("level_download", (DateTime.Now.Ticks - m_StartTimeLelDownload), "level download", "timess");
    m_StartTimeLelDownload = 0;
  }

  /// <summary>
  /// 异常统计
  /// </summary>
  public void GetExceptionTrack(string description, bool fatal)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      findJavaGoogleAnalyClass.CallStatic("getExceptionTrack", description, fatal);
    }
  }

  /// <summary>
  /// 分享
  /// </summary>
  public void GetSocialTrack(string network, string action, string target)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      findJavaGoogleAnalyClass.CallStatic("getSocialTrack", network, action, target);
    }
  }

  /// <summary>
  /// 用户登录
  /// </summary>
  public void GetUserSignIn(string userId, string category, string action)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      findJavaGoogleAnalyClass.CallStatic("getUserSignIn", userId, category, action);
    }
  }

  /// <summary>
  /// 上传播放时间
  /// </summary>
  public void GetTimingTrack(string category, long timingInterval, string variable, string timingLabel)
  {
    // A tick is 100 ns, so dividing by 10,000 gives milliseconds: 5 s is 50,000,000 ticks and
    // becomes 5,000. The division runs on every platform, but the upload happens only on Android.
    timingInterval = timingInterval / 10000;
    if (Application.platform == RuntimePlatform.Android)
    {
      findJavaGoogleAnalyClass.CallStatic("getTimingTrack", category, timingInterval, variable, timingLabel);
    }
  }

  /// <summary>
  /// 活动活动查看次数
  /// </summary>
  public void GetEventTrackActiviesNum()
  {
  }

  /// <summary>
  /// 活动活动点击次数
  /// </summary>
  public void GetEventTrackActiviesClickIndex(string index)
  {
    // Index "3" gives category activies_click_3, sent as a CLICK event under the ACTIVITIES label.
    string category = "activies_click_" + index;
    m_ControlMgr.m_PhoneHelper.GetEventTrack(category, "CLICK", "ACTIVITIES", 1);
  }

  /// <summary>
  /// 活动活动查看次数
  /// </summary>
  public void GetEventTrackActiviesShowIndex(string index)
  {
    string category = "activies_show_" + index;
    m_ControlMgr.m_PhoneHelper.GetEventTrack(category, "SHOW", "ACTIVITIES", 1);
  }

  /// <summary>
  /// 活动活动查看次数
  /// </summary>
  public void GetEventTrackActiviesClickNum()
  {
  }

  /// <summary>
  /// 邀请好友
  /// </summary>
  public void GetSocialTrackInvite()
  {
    GetSocialTrack("faceboook", "invite", "ui");
  }
  /// <summary>
  /// 发送好友礼物
  /// </summary>
  public void GetSocialTrackSendGift()
  {
    GetSocialTrack("faceboook", "sendGift", "ui");
  }
  /// <summary>
  /// 接受好友礼物
  /// </summary>
  public void GetSocialTrackReceiveGift()
  {
    GetSocialTrack("faceboook", "receiveGift", "ui");
  }
  /// <summary>
  /// FBlink
  /// </summary>
  public void GetSocialTrackLike()
  {
    GetSocialTrack("faceboook", "like", "ui");
  }
  /// <summary>
  /// Google play
  /// </summary>
  public void GetSocialTrackGPlayRate()
  {
    GetSocialTrack("googleplay", "rate", "ui");
  }


  public void GetEventTrack(string category, string action, string label, long value = 1)
  {
    // The action gets _Test when the check address is the second fixed address and then the game
    // version, so with version 1.2 CLICK becomes CLICK1.2 or CLICK_Test1.2.
    if (m_CheckVerAdd == "http://203.0.113.74:8080/checkGameVersion")
    {
      action = action + "_Test";
    }
    action = action + m_gameVer.ToString();

    Debuger.Log("新手统计:" + category + "是否老玩家:" + label);

    if (Application.platform == RuntimePlatform.Android)
    {
      findJavaGoogleAnalyClass.CallStatic("getEventTrack", category, action, label, value);
    }
  }



  /// <summary>
  /// 视频广告检查
  /// </summary>
  public bool CheckAd()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      bool isCheckAd = false;
      isCheckAd = Advertisement.IsReady(zoneId);

      // Unity Ads is tried first. If its zone is not ready, the Java-side player is asked instead,
      // and m_IfVungle is set to true whatever that answer is, so StartADPlay will use the Java
      // path. The result is true when either source has an ad and is always false on other
      // platforms.
      if (!isCheckAd)
      {
        GetEventTrack("Unity_Play_Video_No", "VideoAd", "AD", 1);
        isCheckAd = findJavaClass.CallStatic<bool>("getVungleIsAdPlayable");
        if (isCheckAd)
        {
          GetEventTrack("Vungle_Play_Video_Yes", "VideoAd", "AD", 1);
        }
        else
        {
          GetEventTrack("Vungle_Play_Video_No", "VideoAd", "AD", 1);
        }
        Debuger.Log("Vungle_Video");
        m_IfVungle = true;
      }
      else
      {
        GetEventTrack("Unity_Play_Video_Yes", "VideoAd", "AD", 1);
        Debuger.Log("Unity_Video");
        m_IfVungle = false;
      }

      return isCheckAd;
    }
    else
    {
      return false;
    }
  }

  public void StartADPlay()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      // Uses the path chosen by the last CheckAd; if CheckAd never ran, the default false selects
      // Unity Ads.
      if (m_IfVungle)
      {
        Debuger.Log("Vungle_Video_Start");
        GetEventTrack("Vungle_Play_Start", "VideoAd", "AD", 1);
        findJavaClass.CallStatic("getVunglePlayAd");
      }
      else
      {
        Debuger.Log("Unity_Video_Start");
        GetEventTrack("Unity_Play_Start", "VideoAd", "AD", 1);
        ShowOptions options = new ShowOptions();
        // Unity Ads delivers the outcome to HandleShowResult.
        options.resultCallback = HandleShowResult;
        Advertisement.Show(zoneId, options);
      }
    }
  }

  void HandleShowResult(ShowResult result)
  {
    // Finished goes to the same end handler as the Java path, and skipped or failed go to the same
    // unavailable handler, so the controller sees one result flow for both sources; any other
    // result is ignored.
    switch (result)
    {
      case ShowResult.Finished:

        GetEventTrack("Unity_Play_Success", "VideoAd", "AD", 1);
        onAdEnd_CallBack(string.Empty);
        break;

      case ShowResult.Skipped:
        GetEventTrack("Unity_Play_Faild", "VideoAd", "AD", 1);
        onAdUnavailable_CallBack("Video was skipped.");
        break;
      case ShowResult.Failed:
        GetEventTrack("Unity_Play_Faild", "VideoAd", "AD", 1);
        onAdUnavailable_CallBack("Video failed to show.");
        break;
    }
  }

  void onVideoView_CallBack()
  {
    Debug.Log("正在播放");
  }

  void onAdStart_CallBack()
  {
    Debug.Log("开始播放");
  }

  void onAdEnd_CallBack(string IfClick)
  {
    // Reached from either ad source, so this event also counts Unity Ads completions before the
    // controller gets CLOSE_FINISHED.
    GetEventTrack("Vungle_Play_Success", "VideoAd", "AD", 1);
    Debug.Log("播放成功结束");
    m_ControlMgr.OnMBEResultReceived("CLOSE_FINISHED");
  }

  void onAdPlayableChanged_CallBack(string isAdPlayable)
  {
    if (isAdPlayable == "true")
    {
      Debug.Log("onAdPlayableChanged_CallBack,true");
    }
    else
    {
      Debug.Log("onAdPlayableChanged_CallBack,false");
    }
  }

  void onAdUnavailable_CallBack(string reason)
  {
    // Also reached for skipped or failed Unity Ads views; the reason text is passed on to
    // OnSPBrandEngageErrorReceived.
    GetEventTrack("Vungle_Play_Faild", "VideoAd", "AD", 1);
    Debug.Log("播放异常:" + reason);
    m_ControlMgr.OnSPBrandEngageErrorReceived(reason);
  }

  public void F_MoneyNotEnoughVideoRequest()
  {
    // These three methods only forward to the controller's ad entry points.
    m_ControlMgr.StartAd();
  }

  /// <summary>
  /// 用来视频设置参数
  /// </summary>
  public void F_MoneyNotEnoughVideoFisrtRequest()
  {
    m_ControlMgr.StartAdFirst();
  }

  /// <summary>
  /// 视频打开用来获得广告成功
  /// </summary>
  public void F_MoneyNotEnoughVideo()
  {
    m_ControlMgr.StartBrandEngage();
  }

  public void F_SendAppsFlyer(string PurchaseValue)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
    }
  }

  public void F_SendChartboost(string sku, string Data, string token)
  {
  }

  /// <summary>
  /// 检测手机上面是否安装某个应用
  /// </summary>
  public bool F_IsAppInstalled(string packageName)
  {
    Debuger.Log("Before F_IsAppInstalled");
    bool isInstalled = false;
    if (Application.platform == RuntimePlatform.Android)
    {
      // On other platforms this returns false without asking Java.
      isInstalled = findJavaClass.CallStatic<bool>("isAppInstalled", packageName);
      Debuger.Log("After F_IsAppInstalled");
    }

    return isInstalled;
  }
}
