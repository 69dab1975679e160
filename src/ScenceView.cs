/*
 * Runs the main scene's view. Start wires event handlers, picks a themed background, starts music
 * and launches a chain of startup popups, while Update polls timers that resync server data and
 * fetch the next mission pack. The chain lives in CheckNeedShowOtherWin, which runs its checks in
 * a fixed order and stops at the first one that shows something. Popups name one of this object's
 * Close methods as their close callback, and most of those methods re-enter CheckNeedShowOtherWin,
 * so the sequence resumes. One-shot fields such as m_checkBagFirst, CheckOnceCard and
 * m_ifCheckActive let finished steps pass on re-entry. All game data is read and written through
 * ViewBase.m_ControlMgr and its DB and helper objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

/// <summary>
/// Implements EventHandler so that the seven events registered in Start reach HandleEventMsg.
/// </summary>
public class ScenceView : ViewBase, EventHandler
{
    public GameObject SignButton;
    public GameObject SettingPanel;//设置面板
    public GameObject ControlPanel; 
	public UISprite SetNewImg;//设置面板新闻图片
    public UILabel vipLvNum;
    public UILabel DoublevipLvNum;
    public GameObject waitAnim;//等待动画
    public GameObject NoviceTips;
    public GameObject SnowDown;//雪花掉落动画

    public UIAtlas BackGroundAtlas;
    public UISprite BackGround;//中部位置背景

    public GameObject Center;

    /// <summary>
    /// These are sprite names looked up in BackGroundAtlas. Each of the three themed names falls
    /// back to m_BigBg when the atlas lacks it.
    /// </summary>
    private string m_BigBg = "big_bg";
    private string m_BigBgSnow = "big_bg_snow";
    private string m_BigBgNewYear = "big_bg_newyear";
    private string m_BigBgLove = "big_bg_Love";

	/// <summary>
	/// Tracks whether SettingPanel is shown. It starts false, so the first OnClickSetting activates
	/// the panel.
	/// </summary>
	bool m_ShowSetting = false;
    /// <summary>
    /// Start sets this from the day-pay sign flag, but only when F_CtrlsInfo(4) is true.
    /// CheckNeedShowOtherWin consumes it once.
    /// </summary>
    bool m_NeedShowDayBonus = false;
    bool m_checkBagFirst = false;//检查Bag的第一次进入
    bool m_checkFBInviteFirst = false;//是否经历过检查的第一次邀请
    bool m_checkStartGameBagFirst = false;
    /// <summary>
    /// CheckStartGameBag sets this on every call, and one handled GetBagOK clears it. A GetBagOK
    /// that arrives before the gift step has run is ignored.
    /// </summary>
    bool ifBag = false;
    /// <summary>
    /// startGameBagNum is the gift count captured in Start. numGoing counts answered gift requests,
    /// success or failure, and the gift step ends once numGoing reaches startGameBagNum.
    /// </summary>
    int startGameBagNum;
    int numGoing;

    /// <summary>
    /// Because it starts equal to m_ReUpdate, the first Update triggers SyncMissionAndPay right
    /// away, on top of the call in Start. After that the sync runs every 60 seconds.
    /// </summary>
    private  float m_PassTime = 60.0f;//秒数 第一次进游戏
    private float m_ReUpdate = 60.0f;//多少秒刷新一次

    /// <summary>
    /// It starts 10 seconds short of its 45-second period, so the first jackpot sync happens about
    /// 10 seconds in.
    /// </summary>
    private float m_JackPotPassTime = 35.0f;
    private float m_JackPotReUpdate = 45.0f;

    /// <summary>
    /// It starts at its full 180-second period, so activity data is requested on the first Update
    /// and every 180 seconds after that.
    /// </summary>
    private float m_ActivityPassTime = 180.0f;
    private float m_ActivityReUpdate = 180.0f;

    /// <summary>
    /// m_ifDayActive marks that the day bonus step ran in the chain. m_ifCheckActive is set true in
    /// Start and lets the activity popups be started once.
    /// </summary>
    private bool m_ifDayActive = false;
    private bool m_ifCheckActive = false;

    /// <summary>
    /// These are scratch values, reused for each activity while ActiveOk builds its image paths.
    /// </summary>
    private SettingDB.ActivityInfo m_activityTemp;
    private int m_ActivityNum = 0;
    private string m_BackImg = string.Empty;
    private string m_GoToImg = string.Empty;
    private string m_CloseImg = string.Empty;

    public GameObject BuyEffect;//购买特效 
    public GameObject VipObjX1;
    public UILabel LabVipObjX2;//vip翻倍label
    public UILabel ExpLabX2;//Exp翻倍label
    public UILabel DoubleCoinX2;//币翻倍Lab

    /// <summary>
    /// Holds the mission of the next pack to download. IsEnoughFreeSpace reads its FileSize, so
    /// DownLoadNextLevel must fill it first.
    /// </summary>
    private MissionDB.MissionInfo m_missionInfo = new MissionDB.MissionInfo();

    private string m_MissionResPackPath = string.Empty;
    /// <summary>
    /// These make the card and fund popups appear at most once per instance of this view.
    /// </summary>
    private bool CheckOnceCard = false;
    private bool CheckOnceFund = false;
	
	/// <summary>
	/// Lets CheckFirstBuy evaluate the first-pay offer only once, on the first pass where the VIP
	/// level is -1.
	/// </summary>
	private bool m_IfOnceFirstPay = true;

    /// <summary>
    /// The first MissionAndPay_CallBack sees false and passes false to SlotsInfo_CallBack. Every
    /// later response passes true.
    /// </summary>
    private bool m_StartCheck = false;

    public AudioClip BGSound;
    private AudioSource m_BGSound;

    void Start ()
    {
        safeUseDB();

        // Loading time is reported only when a loading start time was recorded.
        if (ViewBase.m_ControlMgr.m_PhoneHelper.m_StartTimeLoading != 0)
        {
            ViewBase.m_ControlMgr.m_PhoneHelper.GetTimingTrackLoading();
        }

        RegisterEventHandle(EM_GAMEEVENT.CheckDayBonus, this);
        RegisterEventHandle(EM_GAMEEVENT.VipInfoOk, this);
        RegisterEventHandle(EM_GAMEEVENT.GetBagOK, this);
        RegisterEventHandle(EM_GAMEEVENT.GetBagNotOK, this);
        RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
        RegisterEventHandle(EM_GAMEEVENT.ClearScence, this);
        RegisterEventHandle(EM_GAMEEVENT.ChangeSound, this);

        // This is captured before the popup chain runs because CheckStartGameBag compares numGoing
        // against it. A count of 0 ends the gift step on its first check.
        startGameBagNum = ViewBase.m_ControlMgr.m_DBMgr.m_BagDB.V_StartGameBagNum;
        numGoing = 0;


        ShowSetIsNew();
        // The day bonus is queued only when F_CtrlsInfo(4) is true, and the same test shows
        // SignButton further down.
        if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(4))
        {
			m_NeedShowDayBonus = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.sign;
		}
		
        // This must be set before the chain starts, so that the chain can open the activity popups
        // when no day bonus interrupts it.
        m_ifCheckActive = true;
        CheckNeedShowOtherWin();

        SyncMissionAndPay();

        ShowVipInfo();

        // Themes 1 to 3 use their own sprite only if BackGroundAtlas contains it. Any other theme
        // value, or a missing sprite, falls back to big_bg.
        if (ViewBase.m_ControlMgr.m_PhoneHelper.m_Theme == 0)
        {
            BackGround.spriteName = m_BigBg;
        }
        else if (ViewBase.m_ControlMgr.m_PhoneHelper.m_Theme == 1)
        {
            if (BackGroundAtlas.GetListOfSprites().Contains(m_BigBgSnow))
            {
                BackGround.spriteName = m_BigBgSnow;
            }
            else
            {
                BackGround.spriteName = m_BigBg;
            }
        }
        else if (ViewBase.m_ControlMgr.m_PhoneHelper.m_Theme == 2)
        {
            if (BackGroundAtlas.GetListOfSprites().Contains(m_BigBgNewYear))
            {
                BackGround.spriteName = m_BigBgNewYear;
            }
            else
            {
                BackGround.spriteName = m_BigBg;
            }
        }
        else if (ViewBase.m_ControlMgr.m_PhoneHelper.m_Theme == 3)
        {
            if (BackGroundAtlas.GetListOfSprites().Contains(m_BigBgLove))
            {
                BackGround.spriteName = m_BigBgLove;
            }
            else
            {
                BackGround.spriteName = m_BigBg;
            }
        }
        else
        {
            BackGround.spriteName = m_BigBg;
        }

        if (ViewBase.m_ControlMgr.m_DBMgr.m_ShopDB.V_BuyEffect == "1")
        {
            BuyEffect.SetActive(true);
        }
  
        ViewBase.m_ControlMgr.m_WebHelper.V_IfDisconnect = true;

        PlayBGSound();

        //提示引导判断
        if(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_Level == 1){
            // The tutorial step is tracked once because V_TestSttep3 is cleared when the event is
            // sent. Level 1 reports Tutorial, higher levels report Tutorial_Old, and a level below
            // 1 sends nothing.
            if ((ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0") && ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep3)
            {
                ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep3 = false;
                ViewBase.m_ControlMgr.m_PhoneHelper.GetEventTrack("2_ChooseGame_N", "TutorialStep", "Tutorial", 1);
            }
        }

        else if((ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_Level > 1) && (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0") && ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep3)
        {
            ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep3 = false;
            ViewBase.m_ControlMgr.m_PhoneHelper.GetEventTrack("2_ChooseGame_N", "TutorialStep", "Tutorial_Old", 1);
        }


        // This runs after the first CheckNeedShowOtherWin, so the novice tips check in that pass
        // read V_NoviceTips before this save.
        if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0)
        {
            ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.SaveNoviceTipsInfo();
        }
        

        if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(4))
        {
            SignButton.SetActive(true);
        }

        // Requests mission download data for the player's current level.
        ViewBase.m_ControlMgr.m_DBMgr.m_MissionDB.F_GetMissionDownload(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_Level);
    }

    /// <summary>
    /// Compares usable space with the pending pack's FileSize, and an equal value counts as enough.
    /// Only a true result records the size in ResHelper's V_DownFileSize.
    /// </summary>
    private bool IsEnoughFreeSpace()
    {
        long temp = ViewBase.m_ControlMgr.m_PhoneHelper.F_GetCanUseSpace();
        if (temp < m_missionInfo.FileSize)
        {
            return false;
        }
        else
        {
             ViewBase.m_ControlMgr.m_ResHelper.V_DownFileSize = m_missionInfo.FileSize;  
            return true;
        }
    }
    /// <summary>
    /// The string is parsed with int.Parse, which throws on non-numeric text. A 0 calls
    /// DownLoadNextLevel again at once instead of waiting for the 10-second poll; any other value
    /// does nothing.
    /// </summary>
    void DownLoadFinsh_CallBack(string xml)
    {
        int success_resule = int.Parse(xml);
        switch (success_resule)
        {
            case 0:
                DownLoadNextLevel();
                break;
            case 1:
                break;

        }
        
    }

    /// <summary>
    /// These are the poll period and accumulator for the next-level pack check in Update. Because
    /// the accumulator starts at the period, the first check runs on the first frame with a
    /// positive deltaTime.
    /// </summary>
    private float m_CheckDownLoadNextLvlTime = 10.0f;
    private float m_CheckDownLoadNextLvlGo = 10.0f;
    /// <summary>
    /// A download starts only when the mission is not loaded, its pack file is absent, no other
    /// download is running and space suffices. For example, mission name abc maps to
    /// ms/abc.assetbundle. If the pack file already exists, V_NextOpenMission is cleared, which
    /// stops Update's polling.
    /// </summary>
    private void DownLoadNextLevel()
    {
        if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_NextOpenMission != string.Empty)
        {
            m_missionInfo = ViewBase.m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByName(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_NextOpenMission);

            m_MissionResPackPath = "ms/" + m_missionInfo.name + ".assetbundle";

            // When the mission resources are already present, nothing is cleared here, so Update
            // keeps calling this about every 10 seconds.
            if (!ViewBase.m_ControlMgr.m_ResHelper.F_IsHasMissionRes(m_missionInfo.name))
            {
                if (!ViewBase.m_ControlMgr.m_ResHelper.F_IsExitsResPackFile(m_missionInfo.name))
                {
                    // V_IsDownFile is tested first, so IsEnoughFreeSpace and its V_DownFileSize
                    // write run only when no download is in progress.
                    if (!ViewBase.m_ControlMgr.m_ResHelper.V_IsDownFile && IsEnoughFreeSpace())
                    {
                        ViewBase.m_ControlMgr.m_ResHelper.m_IfDownLoadNExtLevel = true;
                        ViewBase.m_ControlMgr.m_ResHelper.F_StartDownLoadResPack(m_missionInfo.DownUrl, m_MissionResPackPath, m_missionInfo.name, DownLoadFinsh_CallBack);
                    }
                }
                else
                {
                    ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_NextOpenMission = string.Empty;
                }
            }
        }
    }

    void Update()
    {
        //每10秒判断是否检查解锁关卡资源
        if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_NextOpenMission != string.Empty)
        {
            // Time accumulates only while a next mission is pending. The strict greater-than plus
            // the reset to 0 gives one check every slightly more than 10 seconds.
            m_CheckDownLoadNextLvlGo = m_CheckDownLoadNextLvlGo + Time.deltaTime;
            if (m_CheckDownLoadNextLvlGo > m_CheckDownLoadNextLvlTime)
            {
                m_CheckDownLoadNextLvlGo = 0;

                DownLoadNextLevel();
            }
        }

        // Escape closes the open alert if there is one. Otherwise it opens the quit alert and
        // tracks the quit timing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ViewBase.m_ControlMgr.m_AlertMgr.F_IsHasAlert())
            {
                ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EscCloseAlert, null, null);
            }
            else
            {
                ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Quit, string.Empty, null, string.Empty, true);
                ViewBase.m_ControlMgr.m_PhoneHelper.GetTimingTrackQuit();
            }
        }

        // The three timers below are independent. Each resets to 0 when it reaches its period, so
        // frame time beyond the period is dropped.
        m_PassTime += Time.deltaTime;
        if (m_PassTime >= m_ReUpdate)
        {
            m_PassTime = 0.0f;
            
            SyncMissionAndPay();
        }

        m_JackPotPassTime += Time.deltaTime;
        if (m_JackPotPassTime >= m_JackPotReUpdate)
        {
            m_JackPotPassTime = 0.0f;

            SyncJackPot();
        }

        m_ActivityPassTime += Time.deltaTime;
        if (m_ActivityPassTime >= m_ActivityReUpdate)
        {
            m_ActivityPassTime = 0.0f;
            
            ActivitySyncMissionAndPay();
        }
    }

    //交互事件
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        
        // CheckDayBonus is registered in Start, but its case does nothing.
        switch (EventId)
        {
            case EM_GAMEEVENT.CheckDayBonus:
                break;

            case EM_GAMEEVENT.VipInfoOk:
                ShowVipInfo();
                break;

            case EM_GAMEEVENT.GetBagOK:
                if (ifBag)
                {
                    getStartGameBag();
                    ifBag = false;
                }
                break;

            // A failed gift request also counts toward numGoing, so a failure still moves the gift
            // step forward.
            case EM_GAMEEVENT.GetBagNotOK:
                getRewardNotSuccess();
                break;

            case EM_GAMEEVENT.ClearScence:
                GameObject.Destroy(Center.gameObject);
                break;

            // The cast unboxes Parameter1, so it must be a boxed int. A 0 stops the background
            // music, a 1 restarts it, and other values are ignored.
            case EM_GAMEEVENT.ChangeSound:
                if ((int)Parameter1 == 0)
                {
                    //关
                    StopBGSound();
                }
                else if ((int)Parameter1 == 1)
                {
                    //开
                    PlayBGSound();
                }
                break;
            // Refreshes the activity effect labels and requests each activity's images when they
            // are not cached locally.
            case EM_GAMEEVENT.ActiveOk:
                int effId;
                // A value of -1 is treated as no effect. With effect 6 present VipObjX1 is hidden,
                // otherwise it is shown, and in both cases only when F_CtrlsInfo(3) is true.
                effId = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveEff(6);
                if (effId != -1)
                {
                    if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(3))
                    {
                        VipObjX1.SetActive(false);
                    }
                }
                else
                {
                    if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(3))
                    {
                        VipObjX1.SetActive(true);
                    }
                }

                effId = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveEff(1);
                if (effId != -1)
                {
                    // The effect value is formatted with n0, which gives group separators such as
                    // 1,500 in an English culture. It is then inserted into localized string
                    // 10144.
                    ExpLabX2.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10144), effId.ToString("n0"));
                }

                effId = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveEff(8);
                if (effId != -1)
                {
                    DoubleCoinX2.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10143), effId.ToString("n0"));
                }

                 effId = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveEff(9);

                m_ActivityNum = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum;
                if (m_ActivityNum > 0)
                {
                    for (int i = 0; i < m_ActivityNum; i++)
                    {
                        m_activityTemp = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveByIndex(i);

                        // For example, activity Id 7 gives active/7_back.png, active/7_goto.png
                        // and active/7_close.png.
                        m_BackImg = "active/" + m_activityTemp.Id + "_back.png";
                        m_GoToImg = "active/" + m_activityTemp.Id + "_goto.png";
                        m_CloseImg = "active/" + m_activityTemp.Id + "_close.png";

                        // Only the back image's presence is tested. If it is missing, all three
                        // images are requested; if it exists, none are, even when the other two
                        // are absent.
                        if (!ViewBase.m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg))
                        {
                            ViewBase.m_ControlMgr.m_ResHelper.F_DownLoadFile(m_activityTemp.ActiveImgAdd, m_BackImg, null);
                            ViewBase.m_ControlMgr.m_ResHelper.F_DownLoadFile(m_activityTemp.GotoImgAdd, m_GoToImg, null);
                            ViewBase.m_ControlMgr.m_ResHelper.F_DownLoadFile(m_activityTemp.CloseImgAdd, m_CloseImg, null);
                        }
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Passes a fixed 2000 to F_ChangePlayerPoint.
    /// </summary>
    private void OnClickGetMoreGold()
    {
        ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPoint((long)2000);
    }

    private void OnClickAbout()
    {
        ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ContactUs, string.Empty, null, string.Empty, true);
    }
    /// <summary>
    /// Opens the day bonus window with argument 0 and no close callback. Unlike
    /// ShowPlayerDayBonusNew, closing it does not resume the popup chain.
    /// </summary>
    private void OnClickSign()
    {
		ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns2, "0", null, string.Empty, true);
    }

	/// <summary>
	/// The panel follows the toggled flag rather than its own active state, so the two stay in step
	/// only if the panel starts hidden.
	/// </summary>
	private void  OnClickSetting()
	{
		m_ShowSetting = !m_ShowSetting;
		if(m_ShowSetting)
		{
			SettingPanel.SetActive(true);
		}
		else
		{
			SettingPanel.SetActive(false);
		}
        ViewBase.m_ControlMgr.m_PhoneHelper.GetEventTrack("click_setting", "CLICK", "UI", 1);
	}
	
	private void OnClickRank()
	{
        ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.topRankInfo, string.Empty, null, string.Empty, true);
        ViewBase.m_ControlMgr.m_PhoneHelper.GetEventTrack("click_rank", "CLICK", "UI", 1);
	}
	
	/// <summary>
	/// Leaves the screen by switching to the Quit scene through DBMgr.
	/// </summary>
	private void OnClickQuit()
	{
        ViewBase.m_ControlMgr.m_DBMgr.F_ChangeScence("Quit", false, true, false);
    }

    private void OnClickOpenVip()
    {
        ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.VipInfo, string.Empty, null, string.Empty, true);
        ViewBase.m_ControlMgr.m_PhoneHelper.GetEventTrack("click_vip", "CLICK", "UI", 1);
    }

    /// <summary>
    /// Returns true only when the index has already reached V_ActivityInfoNum. Every other path
    /// returns false, because either a popup opened or the chain moved forward.
    /// </summary>
    private bool StartShowActive()
    {
        // For example, with Rate 0.3 the popup shows when the random draw in [0, 1] is below 0.3.
        // Otherwise the index moves on and the next activity is tried by recursion. Past the last
        // activity, the chain resumes through CloseOtherWin.
        if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex < ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum)
        {
            float temp = UnityEngine.Random.Range(0, 1f);
            if (temp < ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveByIndex(ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex).Rate)
            {
                // The index string tells the popup which activity to show, and CloseActive is its
                // close callback.
                ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex.ToString(), gameObject, "CloseActive", true);
                return false;
            }
            else
            {
                ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex++;
                if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex < ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum)
                {
                    StartShowActive();
                }
                else
                {
                    CloseOtherWin();
                }
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// This is the close callback of the activity popup. A Cancel result advances to the next
    /// activity. Any other result sets
    /// the index to the end, so no more activities are shown.
    /// </summary>
    private void CloseActive()
    {
        if (ViewBase.m_ControlMgr.m_AlertMgr.V_getLastAlertRetVal == EM_AlertRetVal.Cancel)
        {
            ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex++;
            if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex < ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum)
            {
                StartShowActive();
            }
            else
            {
                CloseOtherWin();
            }
        }
        else
        {
            ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum;
            CloseOtherWin();
        }
    }

    /// <summary>
    /// Acts only when news exists. V_NewsTime and the first news item's NewsTime are
    /// underscore-separated year, month, day, hour, minute and second. The badge shows when the
    /// stored value starts with 0 or is earlier than the item's time, and is hidden otherwise.
    /// </summary>
    void ShowSetIsNew()
    {
        if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_NewInfoNum > 0)
        {
            List<int> temp = new List<int>();
            string[] strTemp = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_NewsTime.Split('_');
            // A first field of 0 shows the badge without parsing the rest. Any other value needs
            // at least six numeric parts, or int.Parse or the indexing throws.
            if (strTemp[0] == "0")
            {
                SetNewImg.enabled = true;
                return;
            }
            else
            {
                foreach (var item in strTemp)
                {
                    temp.Add(int.Parse(item));
                }
            }
            DateTime date0 = new DateTime(temp[0], temp[1], temp[2], temp[3], temp[4], temp[5]);
            // Only item 0 is compared against the stored time.
            strTemp = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetNewByIndex(0).NewsTime.Split('_');
            temp.Clear();
            foreach (var item in strTemp)
            {
                temp.Add(int.Parse(item));
            }
            DateTime date1 = new DateTime(temp[0], temp[1], temp[2], temp[3], temp[4], temp[5]);
            if (DateTime.Compare(date0, date1) < 0)
            {
                SetNewImg.enabled = true;
            }
            else
            {
                SetNewImg.enabled = false;
            }
        }
    }

    /// <summary>
    /// 播放BGSound
    /// </summary>
    private void PlayBGSound()
    {
        // Music starts only when V_Effect is nonzero. Any source still playing is stopped first,
        // so the previous one is not left running.
        if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            if (m_BGSound != null && m_BGSound.isPlaying)
            {
                m_BGSound.Stop();
            }

            m_BGSound = ViewBase.m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(BGSound, true);
        }
    }

    /// <summary>
    /// 停止BGSound
    /// </summary>
    private void StopBGSound()
    {
        // The reference is kept, so a later PlayBGSound can still find and stop this source.
        if (m_BGSound != null && m_BGSound.isPlaying)
        {
            m_BGSound.Stop();
        }
    }



    public void SetOff()
    {
        SetNewImg.enabled = false;
    }

    /// <summary>
    /// Sets no flag, so every pass stops here while either novice value is 0. The chain continues
    /// only once both are nonzero.
    /// </summary>
    bool CheckNoviceTips()
    {
        if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0 || ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_IfNoviceTipsThird == 0)
        {
            NoviceTips.SetActive(true);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs its test once, and only while the VIP level is -1. The offer needs the first-pay flag,
    /// a level above 1 and F_CtrlsInfo(10). While V_IfFirstPayScence is true it always shows and
    /// clears that flag; after that it shows when the draw exceeds 0.5, about half the time. When
    /// it does not show, the chain continues.
    /// </summary>
    bool CheckFirstBuy()
    {
        if (m_IfOnceFirstPay && ViewBase.m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv == -1)
        {
            m_IfOnceFirstPay = false;
            if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_IfFirstPay && ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_Level > 1 && ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(10))
            {
                if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_IfFirstPayScence)
                {
                    ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_IfFirstPayScence = false;
                    ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, "-1", gameObject, "CloseOtherWin", true);
                }
                else
                {
                    float temp = UnityEngine.Random.Range(0, 1f);
                    if (temp > 0.5f)
                    {
                        ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, "-1", gameObject, "CloseOtherWin", true);
                    }
                    else
                    {
                        return true;
                    }
                }
                return false;

            }

            return true;
        }

        return true;
    }

    /// <summary>
    /// Keeps no flag of its own, so error popup 99998 appears on each pass while V_IsFBFirstLogin
    /// stays true.
    /// </summary>
    bool CheckFBNewPlayer()
    {
        if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_IsFBFirstLogin)
        {
            ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, "99998", gameObject, "CloseOtherWin", true);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checked once per view instance. The flag is set before the test, so a later pass skips this
    /// step whether or not a popup was shown.
    /// </summary>
    bool CheckHasFBInviteBonus()
    {
        if (!m_checkFBInviteFirst)
        {
            m_checkFBInviteFirst = true;

            if (ViewBase.m_ControlMgr.m_DBMgr.m_FriendGiftDB.V_IsFBFriendInvited)
            {
                ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, "100000", gameObject, "CloseFBInviteBonus", true);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Also checked once. CloseBagBonus empties V_BagBonusList before the chain goes on.
    /// </summary>
    bool CheckHasBagBonus()
    {
        if (!m_checkBagFirst)
        {
            m_checkBagFirst = true;
            if (ViewBase.m_ControlMgr.m_DBMgr.m_BagDB.V_BagBonusList.Count > 0)
            {
                ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, "99995", gameObject, "CloseBagBonus", true);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Trace with startGameBagNum 2: the first pass has numGoing 0 and shows popup 100001.
    /// CloseStartGameBag requests the gift, and the answer raises numGoing to 1 and re-enters the
    /// chain. A second gift runs the same way, and then numGoing 2 reaches 2, which ends the step.
    /// </summary>
    bool CheckStartGameBag()
    {
        if (numGoing >= startGameBagNum)
        {
            m_checkStartGameBagFirst = true;
        }

        // This arms the GetBagOK handler. It is set on every call, including after the gift step
        // is done.
        ifBag = true;
        if (!m_checkStartGameBagFirst)
        {
            // The popup test reads the live V_StartGameBagNum, while the end test above uses the
            // count captured in Start.
            if (ViewBase.m_ControlMgr.m_DBMgr.m_BagDB.V_StartGameBagNum > 0)
            {
                ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, "100001", gameObject, "CloseStartGameBag", true);
                return false;
            }
            else
            {
                m_checkStartGameBagFirst = true;
            }
        }

        return true;
    }

    void ShowPlayerDayBonus()
    {
        ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns, string.Empty, gameObject, "CloseDayBonus", true);
    }

    /// <summary>
    /// Opens the day bonus window with argument 1. Its close callback, CloseDayBonus, re-enters the
    /// chain, where m_ifDayActive blocks the activity popups.
    /// </summary>
    void ShowPlayerDayBonusNew()
    {
        ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns2, "1", gameObject, "CloseDayBonus", true);
    }

    /// <summary>
    /// Stops at the first check that shows something and is re-entered from close callbacks until
    /// every step passes. Past the gated checks it loads all news, then offers the card, the fund,
    /// the day bonus and finally the activity popups.
    /// </summary>
    public void CheckNeedShowOtherWin()
	{
        if (!CheckNoviceTips())
        {
            return;
        }

        if (!CheckFirstBuy())
        {
            return;
        }

        if (!CheckFBNewPlayer())
        {
            return;
        }

        if (!CheckHasFBInviteBonus())
        {
            return;
        }

        if (!CheckHasBagBonus())
        {
            return;
        }

        if (!CheckStartGameBag())
        {
            return;
        }

        // News is fetched on every pass that gets past the gift step.
        ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetAllNews();

        if (!CheckOnceCard && ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_IfCanCollectCard)
        {
            CheckOnceCard = true;
            Debuger.Log("222");
            ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Card, "1", gameObject, "CloseOtherWin", true);
            
            return;
        }

        // For example, with V_BuyFundCollectMax 3, a collected list of 1 and 2 shows the fund
        // popup, while a list that contains 3 skips it. A max of -1 never shows it.
        if (!CheckOnceFund && ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_BuyFundCollectMax != -1)
        {
            if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_BuyFundCollect.Count == 0 || ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_BuyFundCollect.Count > 0 && !ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_BuyFundCollect.Contains(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_BuyFundCollectMax))
            {
                CheckOnceFund = true;
                ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Fund, "1", gameObject, "CloseOtherWin", true);
                return;
            }
        }

		// By this point V_NoviceTips is nonzero. Only a value of 1 opens the popup, but
		// m_ifDayActive is set either way.
		if(m_NeedShowDayBonus)
		{
			m_NeedShowDayBonus = false;
			if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
			{
				ShowPlayerDayBonusNew();
			}
			m_ifDayActive = true;
		}
		else
		{
            bool AlertDaily = false;
            if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(4))
            {
                AlertDaily = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_GetUserDayBonusNew(false);
            }

			// If the day bonus step ran, the next pass arrives here with m_ifDayActive true and
			// clears both flags, so activities are skipped for this view instance. Without a day
			// bonus, the flag from Start starts the activities at index 0 once. When AlertDaily is
			// true, neither flag changes.
			if (!AlertDaily)
			{
                if (m_ifDayActive)
                {
                    m_ifDayActive = false;
                    m_ifCheckActive = false;

                }
                else
                {
                    if (m_ifCheckActive)
                    {
                        m_ifCheckActive = false;
                        ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_ShowActiveIndex = 0;
                        StartShowActive();
                    }
                }
			}
		}
	}



    void DayBonusAddCoinAnim()
    {
        StartCoroutine(WaitForDayBonus());
    }

    private void CloseDayBonus()
    {
        CheckNeedShowOtherWin();
    }

    /// <summary>
    /// Started by DayBonusAddCoinAnim. After a two-second delay it hands the forgo result to
    /// AlertMgr.
    /// </summary>
    IEnumerator WaitForDayBonus()
    {
        yield return new WaitForSeconds(2);
        ViewBase.m_ControlMgr.m_AlertMgr.F_AfterSetAlertRetVal(EM_AlertRetVal.forgo);
    }

    /// <summary>
    /// This is the shared close callback for several popups. It resumes the chain, whose one-shot
    /// flags keep most finished steps from repeating.
    /// </summary>
    private void CloseOtherWin()
    {
        CheckNeedShowOtherWin();
    }

    void CloseFBInviteBonus()
    {
        CheckNeedShowOtherWin();
    }

    /// <summary>
    /// Requests the gift by V_StartGameBagID and shows waitAnim. The chain resumes only when
    /// GetBagOK or GetBagNotOK arrives.
    /// </summary>
    void CloseStartGameBag()
    {
        ViewBase.m_ControlMgr.m_DBMgr.m_BagDB.F_GetGiftById(ViewBase.m_ControlMgr.m_DBMgr.m_BagDB.V_StartGameBagID, 0);
        waitAnim.SetActive(true);
    }
    /// <summary>
    /// Hides waitAnim, drops the first entry of V_StartGameBagList and re-runs the chain, which may
    /// offer the next gift. RemoveAt(0) throws if that list is empty.
    /// </summary>
    void getStartGameBag()
    {
        numGoing++;
        waitAnim.SetActive(false);
        ViewBase.m_ControlMgr.m_DBMgr.m_BagDB.V_StartGameBagList.RemoveAt(0);
        CheckNeedShowOtherWin();
    }
    void getRewardNotSuccess()
    {
        numGoing++;
        waitAnim.SetActive(false);
        CheckNeedShowOtherWin();
    }
    void CloseBagBonus()
    {
        ViewBase.m_ControlMgr.m_DBMgr.m_BagDB.V_BagBonusList.Clear();
        // The bag's window lists the gifts again and takes them; the chain goes on when it closes.
        ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.CheckBag, string.Empty, gameObject, "CloseOtherWin", true);
    }

	/// <summary>
	/// Posts getSlotDynamicInfo, and the response goes to MissionAndPay_CallBack. This is called
	/// from Start and then every 60 seconds by Update.
	/// </summary>
	private void SyncMissionAndPay()
	{
		ViewBase.m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getSlotDynamicInfo", null, MissionAndPay_CallBack, false);
	}

    private void ActivitySyncMissionAndPay()
    {
        ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetAllPreferential();
    }
	
	/// <summary>
	/// The same response feeds both LvDB and MissionDB, and m_StartCheck tells the first response
	/// apart from later ones.
	/// </summary>
	private void MissionAndPay_CallBack(string xml)
	{
        ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.UserCollect_CallBack(xml);
        if (m_StartCheck)
        {
            ViewBase.m_ControlMgr.m_DBMgr.m_MissionDB.SlotsInfo_CallBack(xml, true);
        }
        else
        {
            ViewBase.m_ControlMgr.m_DBMgr.m_MissionDB.SlotsInfo_CallBack(xml, false);
        }

        m_StartCheck = true;
	}

    /// <summary>
    /// Called from Update about every 45 seconds.
    /// </summary>
    private void SyncJackPot()
    {
        ViewBase.m_ControlMgr.m_DBMgr.m_MissionDB.F_GetJackPotInfo();
    }

    /// <summary>
    /// A negative level, such as the -1 that CheckFirstBuy looks for, is shown as 0. Both labels
    /// are enabled in every case.
    /// </summary>
    private void ShowVipInfo()
    {
        int vipLv = ViewBase.m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv;
        if (vipLv >= 0)
        {
            vipLvNum.enabled = true;
            vipLvNum.text = vipLv.ToString();
            DoublevipLvNum.enabled = true;
            DoublevipLvNum.text = vipLv.ToString();
        }
        else
        {
            vipLvNum.text = "0";
            vipLvNum.enabled = true;
            DoublevipLvNum.text = "0";
            DoublevipLvNum.enabled = true;
        }
    }
}
