/*
 * Drives the main slot-game screen. On Awake it loads the current mission's background and
 * special-animation textures from that mission's resource pack and chooses the atlases they are
 * drawn with. On Start it subscribes to the ActiveOk and VipInfoOk events, which HandleEventMsg
 * answers by revealing gated objects, filling the activity labels, fetching missing activity
 * images and redrawing the VIP level. Update runs two timers that resend server sync requests,
 * while DownLoadNextLevel and its callback fetch the next mission's pack in the background.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//
// 游戏界面
//
public class GameView : ViewBase, EventHandler
{
	public UILabel vipLvNum;
	
	public GameObject VipObj;
	public GameObject SettingPanel;
	public GameObject PropObj;

	public UISprite BackGroundImg;		//the background,maybe is a texture

	public GameObject BackPlayMovieImg;//the background,maybe is a Movie

	public UISprite ChangeImg;		//the Wild anim,best just one;

	public UIAtlas SpecBounsAtlas;
	
	public UIAtlas SpecScatterAtlas;
	
	public UIAtlas SpecWildAtlas;
	
	public UIAtlas SpecChangeAtlas;
	
	public UIAtlas SpecLongAtlas;
	
	public UIAtlas ChangeingAtlas;

	public UIAtlas SpecChangeAtlas256;
	
	public UIAtlas ChangeingAtlas256;

	public UIAtlas Round2x2Atlas;	//icons 2X2 columns,four same icon combine to one

	public UIAtlas Round3x3Atlas;

	public UIAtlas DragonsAtlas;	//screen two bar show animation play

	public NoviceTipsGame_pre NoviceTipsObj;

	public GameObject NoviceTipsActiveObj;
	
	/// <summary>
	/// Scratch slot reused for every texture pulled from the pack; each loader assigns it and at
	/// once hands it to F_ChangeImageTexture, so after Awake it holds only the last texture loaded.
	/// </summary>
	private Texture2D Change;

	private SettingDB.ActivityInfo m_activityTemp;			//活动信息

	private int m_ActivityNum;								//活动数量
	
	private MissionDB.MissionInfo m_missionInfo;

	private string m_MissionResPackPath;

	private string packName = string.Empty;


	public UILabel ExpLabX2;

	public UILabel WinLabX2;

	public UILabel RaceLabX2;

	public GameObject Center;
	
	/// <summary>
	/// Starts equal to m_ReUpdate, so the very first Update fires SyncMissionAndPay, which then
	/// repeats every 60 seconds.
	/// </summary>
	private float m_PassTime = 60;

	private float m_ReUpdate = 60;
	
	/// <summary>
	/// Starts 20 seconds short of m_ActivityReUpdate, so the first activity refresh comes about 20
	/// seconds after the view appears and then every 180 seconds.
	/// </summary>
	private float m_ActivityPassTime = 160;

	private float m_ActivityReUpdate = 180;

	private bool m_ShowSetting = false;

	private string m_BackImg = string.Empty;

	private string m_GoToImg = string.Empty;

	private string m_CloseImg = string.Empty;

	private bool m_IfSpeedUpCheck = false;

	public List<UIAtlas> BigIconAdminList = new List<UIAtlas>();

	private float m_CheckDownLoadNextLvlTime = 20.0f;		//下一次时间检测点

	private float m_CheckDownLoadNextLvlGo = 30.0f;			//检测时间间隔
	
	#region MonoBehaviour function

	void Awake ()
	{

		safeUseDB ();

		if (m_ControlMgr.m_PhoneHelper.m_StartTimeLelLoading != 0)
		{
			m_ControlMgr.m_PhoneHelper.GetTimingTrackLelLoading();
		}

		m_ControlMgr.m_DBMgr.m_MissionDB.V_WantEnterMission = -1;

		// packName must be set before ChangeWildAnimRes and CombBlockIconRes, which load their
		// textures from this pack.
		packName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;

		Change = m_ControlMgr.m_ResHelper.F_GetTextureInResPack (packName, "slots");

		m_ControlMgr.m_AtlasMgr.F_ChangeImageTexture(BackGroundImg,Change);
		
		ChangeWildAnimRes ();

		CombBlockIconRes ();

		ChangeSlotsBackMovie ();

		// HandleEventMsg repeats this F_CtrlsInfo(3) check on ActiveOk, so a later result can
		// still reveal the VIP object.
		if(m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(3))
		{
			VipObj.SetActive(true);
		}
	}

	/// <summary>
	/// Needs m_missionInfo already set by DownLoadNextLevel; the size is stored in V_DownFileSize
	/// only when free space is at least FileSize.
	/// </summary>
	private bool IsEnoughFreeSpace()
	{
		long FreeSpace = m_ControlMgr.m_PhoneHelper.F_GetCanUseSpace();
		
		if (FreeSpace < m_missionInfo.FileSize)
		{
			return false;

		}
		m_ControlMgr.m_ResHelper.V_DownFileSize = m_missionInfo.FileSize;

		return true;
	}
	
	/// <summary>
	/// The result string must be an integer or int.Parse throws. On 0 it re-runs DownLoadNextLevel,
	/// which clears V_NextOpenMission if the pack file now exists; every other value is ignored.
	/// </summary>
	void DownLoadFinsh_CallBack(string xml)
	{

		int a = int.Parse(xml);

		switch (a)
		{ 
		case 0: 
			{ 
				DownLoadNextLevel();
			} 
			break; 
		case 1: 
			break; 
		}
	}

	/// <summary>
	/// A download starts only when a next mission is named, neither its resources nor its pack file
	/// exist, no download is running and there is room; if the pack file already exists the name is
	/// cleared, so later calls stop at the first test.
	/// </summary>
	private void DownLoadNextLevel()
	{

		if(m_ControlMgr.m_DBMgr.m_LvDB.V_NextOpenMission != string.Empty)
		{
			
			m_missionInfo = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByName (m_ControlMgr.m_DBMgr.m_LvDB.V_NextOpenMission);
			
			m_MissionResPackPath = "ms/" + m_missionInfo.name + ".assetbundle"; 
			
			if (!m_ControlMgr.m_ResHelper.F_IsHasMissionRes(m_missionInfo.name))
			{
				if (!m_ControlMgr.m_ResHelper.F_IsExitsResPackFile(m_missionInfo.name))
				{
					if (!m_ControlMgr.m_ResHelper.V_IsDownFile)
					{

						if(IsEnoughFreeSpace())
						{
							m_ControlMgr.m_ResHelper.m_IfDownLoadNExtLevel = true;
							m_ControlMgr.m_ResHelper.F_StartDownLoadResPack(
								m_missionInfo.DownUrl, 
								m_MissionResPackPath, 
								m_missionInfo.name,
								DownLoadFinsh_CallBack);
						}
						
					}
				}
				else
				{
					m_ControlMgr.m_DBMgr.m_LvDB.V_NextOpenMission = string.Empty;
				}
			}
		}
	}
	
	void Start ()
	{

		// Both events reach HandleEventMsg, which this class implements through EventHandler.
		RegisterEventHandle (EM_GAMEEVENT.ActiveOk, this);
		RegisterEventHandle (EM_GAMEEVENT.VipInfoOk, this);

		if (m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo (8)) 
		{
			PropObj.SetActive(true);
		}

		// Draws the VIP level from whatever VipDB holds now; each later VipInfoOk redraws it.
		ShowVipInfo ();

	}
	#endregion

	void Update ()
	{
		// Both timers reset to zero instead of subtracting the interval, so any overshoot past the
		// interval is dropped.
		m_ActivityPassTime += Time.deltaTime;
		if (m_ActivityPassTime >= m_ActivityReUpdate) 
		{
			m_ActivityPassTime = 0;
			ActivitySyncMissionAndPay();
		}
		
		m_PassTime += Time.deltaTime;

		if( m_PassTime >= m_ReUpdate)
		{
			m_PassTime = 0;
			SyncMissionAndPay();
		}
	}
	
	#region EventMessage Handle

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{

		if (EventId == EM_GAMEEVENT.ActiveOk) 
		{

            if (m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(3))
            {
                VipObj.SetActive(true);
            }
            if (m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(8))
            {
                PropObj.SetActive(true);
            }

            #region 活动文字
			// A result of -1 leaves its label unchanged; any other value is inserted with group
			// separators, e.g. 2000 becomes 2,000 in an en-US culture.
			int expX2 = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveEff (1);
			if (expX2 != -1) 
			{
				ExpLabX2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10144),expX2.ToString("n0"));
			}

			int winX2 = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveEff (13);
			if (winX2 != -1) 
			{
				WinLabX2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10147),winX2.ToString("n0"));
			}
			
			int raceX2 = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveEff (14);
			if (raceX2 != -1) 
			{
				RaceLabX2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10148),raceX2.ToString("n0"));
			}
			#endregion

			//活动下载

			m_ActivityNum = m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum;
			
			// Only the back image is checked; when it is missing, all three images for that
			// activity are downloaded with no completion callback.
			if (m_ActivityNum > 0)
			{
				for (int i = 0; i < m_ActivityNum; i++)
				{
					m_activityTemp = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveByIndex(i);
					
					m_BackImg  = "active/" + m_activityTemp.Id + "_back.png";

					m_GoToImg  = "active/" + m_activityTemp.Id + "_goto.png";

					m_CloseImg = "active/" + m_activityTemp.Id + "_close.png";
					
					if(!m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg))
					{
						m_ControlMgr.m_ResHelper.F_DownLoadFile(m_activityTemp.ActiveImgAdd, m_BackImg, null);
						
						m_ControlMgr.m_ResHelper.F_DownLoadFile(m_activityTemp.GotoImgAdd, m_GoToImg, null);
						
						m_ControlMgr.m_ResHelper.F_DownLoadFile(m_activityTemp.CloseImgAdd, m_CloseImg, null);
					}
				}
			}

		}
		else if (EventId == EM_GAMEEVENT.VipInfoOk) 
		{
			ShowVipInfo();
		}
	}
	#endregion

	/// <summary>
	/// Any negative level, including the -1 that VIPDB holds before a reply, is shown as 0.
	/// </summary>
	void ShowVipInfo()
	{
		int lv = m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv;
		if (lv >= 0)
		{
			vipLvNum.enabled = true;
			vipLvNum.text = lv.ToString ();
		}
		else
		{
			vipLvNum.text = "0";
			vipLvNum.enabled = true;
		}
	}

	/// <summary>
	/// The reply is handed on to LvDB.UserCollect_CallBack through MissionAndPay_CallBack.
	/// </summary>
	private void SyncMissionAndPay()
	{
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getSlotDynamicInfo",
		                                             null, 
		                                             new NetManager.RequestCallbackStringTable(MissionAndPay_CallBack),
		                                             false
		                                             );
	}

	private void MissionAndPay_CallBack(string xml)
	{
		m_ControlMgr.m_DBMgr.m_LvDB.UserCollect_CallBack (xml);
	}
	
	private void ActivitySyncMissionAndPay()
	{
		m_ControlMgr.m_DBMgr.m_SettingDB.F_GetAllPreferential ();
	}
	
	/// <summary>
	/// Runs only for WildChange missions. The two WonderlandParty missions choose SpecChangeAtlas
	/// or its 256 variant by WonderlandSpc, the rest by V_New256, an empty string picking the
	/// non-256 atlas. When an active texture is named, it and a Changeing atlas then replace the
	/// Play texture on ChangeImg.
	/// </summary>
	private void ChangeWildAnimRes()
	{
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.F_IsExitsSlotsType(EM_SlotsGameStyle.WildChange))
		{
			SlotsMachineDB.ChangeWild aWildConfig = m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeWildConfig;
			
			if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty" ||
				m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty2") 
			{
				if(m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeWildConfig.WonderlandSpc == string.Empty)
				{
					ChangeImg.atlas = SpecChangeAtlas;
				}
				else
				{
					ChangeImg.atlas = SpecChangeAtlas256;
				}
			}
			else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_New256 == string.Empty)
			{
				ChangeImg.atlas = SpecChangeAtlas;
			}
			else
			{
				ChangeImg.atlas = SpecChangeAtlas256;
			}
			
			Change = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(packName,aWildConfig.Play);
			
			m_ControlMgr.m_AtlasMgr.F_ChangeImageTexture(ChangeImg,Change);
			
			if (aWildConfig.active != string.Empty)
			{
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty" ||
				    m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty2") 
				{
					if(m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeWildConfig.WonderlandSpc == string.Empty)
					{
						ChangeImg.atlas = ChangeingAtlas;
					}
					else
					{
						ChangeImg.atlas = ChangeingAtlas256;
					}
				}
				else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_New256 == string.Empty)
				{
					ChangeImg.atlas = ChangeingAtlas;
				}
				else
				{
					ChangeImg.atlas = ChangeingAtlas256;
				}
				
				Change = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(packName,aWildConfig.active);
				
				m_ControlMgr.m_AtlasMgr.F_ChangeImageTexture(ChangeImg,Change);
			}
		}
	}
	
	/// <summary>
	/// 小合成块动画的素材处理
	/// </summary>
	private void CombBlockIconRes()
	{
		
		//2x2的,has this game type?
		if (m_ControlMgr.m_DBMgr.m_slotsDB.F_IsExitsSlotsType(EM_SlotsGameStyle.combinedIcon))
		{
			//有2x2 ,贴图是否在资源包内?

			string aTexture2x2 = m_ControlMgr.m_DBMgr.m_slotsDB.V_CombBlockInfo.Same2x2;

			// When both textures are named they are applied in turn to the same ChangeImg, so the
			// 3x3 atlas and texture are what remain.
			if (aTexture2x2 != string.Empty)
			{

				ChangeImg.atlas = Round2x2Atlas;

				Change = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(packName,aTexture2x2);
				
				m_ControlMgr.m_AtlasMgr.F_ChangeImageTexture(ChangeImg,Change);
				
			}
			
			string aTexture3x3 = m_ControlMgr.m_DBMgr.m_slotsDB.V_CombBlockInfo.Same3x3;

			if (aTexture3x3 != string.Empty)
			{
				
				ChangeImg.atlas = Round3x3Atlas;
				
				Change = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(packName,aTexture3x3);
				
				m_ControlMgr.m_AtlasMgr.F_ChangeImageTexture(ChangeImg,Change);
				
			}
			
		}
	}

	/// <summary>
	/// Applies the dragon animation only when the bar name is exactly DragonsBar and an animation
	/// name is given.
	/// </summary>
	private void DragonsRes()
	{
		if(m_ControlMgr.m_DBMgr.m_slotsDB.V_DragonsBarName == "DragonsBar")
		{
			string aTexture = m_ControlMgr.m_DBMgr.m_slotsDB.V_DragonsAnimName;
			if (aTexture != string.Empty)
			{
				
				ChangeImg.atlas = DragonsAtlas;
				
				Change = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(packName,aTexture);
				
				m_ControlMgr.m_AtlasMgr.F_ChangeImageTexture(ChangeImg,Change);
				
			}
		}
	}

	/// <summary>
	/// Exactly one of the static and the movie background is active, chosen by IsMovieBack.
	/// </summary>
	private void ChangeSlotsBackMovie()
	{
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.IsMovieBack)
		{
			BackGroundImg.gameObject.SetActive(false);
			BackPlayMovieImg.gameObject.SetActive(true);
		}
		else
		{
			BackGroundImg.gameObject.SetActive(true);
			BackPlayMovieImg.gameObject.SetActive(false);
		}
	}

	private void OnClickGetMoreGold()
	{
		m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPoint (2000); 
	}

    private void OnClickAbout()
    {
		m_ControlMgr.m_AlertMgr.F_ShowAlert (EM_AlertStyle.ContactUs, string.Empty);
    }

	private void OnClick777()
	{

		m_ControlMgr.m_PhoneHelper.F_GotoFBHome();

	}

	private void OnClickSetting()
	{
		// The first click shows the panel since m_ShowSetting starts false; every click is
		// tracked, whether it opens or closes.
		m_ShowSetting = !m_ShowSetting;
		if (m_ShowSetting) 
		{
			SettingPanel.SetActive(true);
		}
		else
		{
			SettingPanel.SetActive(false);
		}

		m_ControlMgr.m_PhoneHelper.GetEventTrack ("click_setting", "CLICK", "UI", 1);
	}

	private void OnClickOpenVip()
	{
		m_ControlMgr.m_AlertMgr.F_ShowAlert (EM_AlertStyle.VipInfo, string.Empty);
		m_ControlMgr.m_PhoneHelper.GetEventTrack ("click_vip", "CLICK", "UI", 1);
	}


}
