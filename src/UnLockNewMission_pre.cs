/*
 * Announces a newly unlocked level named by V_LvUpOpenMission, shows its icon, and lets the player
 * play it. F_ShowAlert records the pack path and whether the level's resources already exist.
 * OnClickToPlay then asks for a version update, marks the game ready to enter, or returns to
 * "Scence" when the pack is missing. The actual entry happens on a later Update, which saves the
 * mission resource time, clears loaded packs and loads "Game".
 */
using UnityEngine;
using System.Collections.Generic;
public class UnLockNewMission_pre : ViewBase ,AlertHandler ,EventHandler {

	//关卡ICON
	public UIAtlas PrefabIconAtlas;
	public UISprite MissionIcon;
	
	//解锁界面出现音效
	public AudioClip NewLevelSoundEff;
	private AudioSource m_EffSource = null;
	
	private bool m_IsHaveResPack = false;
	//是否可以最终进入游戏
	private bool m_IsCanEnterGame = false;
	
	
	//解锁界面关闭时音效
	public AudioClip CloseSound;
	
	private string MissionResPackPath = string.Empty;
	
	private MissionDB.MissionInfo wantMission;
	// Use this for initialization
	void Start () {

		//重新打开DB
		safeUseDB();
						
				//注册ESC关闭消息
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		
		//播放关卡解锁音效
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0)
		{
			m_EffSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(NewLevelSoundEff,false);
		}
		//新关卡图片
		ShowMissionIcon();
	}
	
	//处理有外部传入值的情况
	#region AlertHandler implementation
	public void F_ShowAlert(string Parameter)
	{
		safeUseDB ();
		
		// For example, a level named abc gives "ms/abc.assetbundle". OnClickToPlay later copies
		// this path into PackPath.
		MissionResPackPath="ms/"+m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission+".assetbundle";
		
		//预先获取关卡资源包
		if(m_ControlMgr.m_ResHelper.F_IsHasMissionRes(m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission))
		{
			Debug.Log("资源包预先存在");
			m_IsHaveResPack=true;
		}
	
	}
	public void F_ClosedAlert()
	{
		safeUseDB();
		this.OnClickClose();
	}
	#endregion
	//处理事件消息
	#region EventHandler implementation
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if(EventId==EM_GAMEEVENT.EscCloseAlert)
		{
			this.OnClickClose();
		}
	}
	#endregion
	
	//当资源包下载完成后通知
	void LoadResPackFinsh_CallBack(string xml)
	{
		if(xml=="1") //找到文件
		{
			Debug.Log("资源包存在");
			m_IsHaveResPack=true;
		}
		else
		{
			Debug.Log("没找到资源包："+m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission);
			m_IsHaveResPack=false;
		}
	}
	
	
	//关闭
	private void OnClickClose()
	{
		//关卡解锁界面声音
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0)
		{
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound,false);
		}
		if(m_EffSource!=null)
		{
			m_EffSource.Stop();
		}
		UnregisterObjEvent(this);
		
		// Also releases the images tagged "icon" that ShowMissionIcon may have added.
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo);
		//释放图标
		m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("icon", false);
	}
	
	//最终进入游戏
	private void OnClickToPlay()
	{
		wantMission = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByName(m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission);

		if(wantMission!=null)
		{
			// A level that needs a newer game version first closes this alert. It then opens the
			// update alert with "1", which NeedUpdateVer_pre reads as the new-level wording.
			if(wantMission.NeedVer > m_ControlMgr.m_PhoneHelper.V_GameVer)
			{
				OnClickClose();
				//提示需要更新版本
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NewVersionUpdate,"1",null,string.Empty,true);
			}
			else
			{
				if(m_IsHaveResPack)
				{
					// LoadFinsh_CallBack("1") only sets a flag, so the pack fields assigned next
					// are in place before Update changes the scene.
					LoadFinsh_CallBack("1");
					m_ControlMgr.m_DBMgr.PackName=m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission;
					//资源里的名字是用name
					m_ControlMgr.m_DBMgr.PackNameRes=m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission;
					//关卡资源
					m_ControlMgr.m_DBMgr.PackPath=MissionResPackPath;
				}	
				else  //如果没下载好资源包
				{
					OnClickClose();
					MissionDB.MissionInfo temp=m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoByName(m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission);
					int nowIndex=temp.Index;
					// Integer division by 6; for example index 14 gives 2 for both values.
					m_ControlMgr.m_DBMgr.m_MissionDB.V_GroupScoreIndex = nowIndex/6;
					m_ControlMgr.m_DBMgr.m_MissionDB.V_NeedIndexVal = nowIndex/6;
					// Loaded packs are cleared before every scene change here, including in Update
					// and LoadFinsh_CallBack.
					m_ControlMgr.m_ResHelper.F_CleanAllLoadResPack();
					m_ControlMgr.m_DBMgr.F_ChangeScence("Scence", false, true, false);
				}
			}
		}
		else
		{
			Debug.LogError("没有找到对应关卡信息");
			OnClickClose();
			m_ControlMgr.m_ResHelper.F_CleanAllLoadResPack();
			m_ControlMgr.m_DBMgr.F_ChangeScence("Scence", false, true, false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(m_IsCanEnterGame)
		{
			m_IsCanEnterGame =false;
			
			// wantMission is only set by OnClickToPlay, so no scene change happens unless that
			// ran.
			if(wantMission !=null)
			{
				List<int> c_DataTimeList=new List<int>();
				c_DataTimeList=m_ControlMgr.m_ResHelper.F_GetDateTime();
				m_ControlMgr.m_DBMgr.m_SettingDB.F_SaveMissionRes(wantMission.Id,c_DataTimeList);
				m_ControlMgr.m_ResHelper.F_CleanAllLoadResPack();
					m_ControlMgr.m_DBMgr.F_ChangeScence("Game", false, false, false);
				OnClickClose();
			}
		}
	}
	
	
	
	//读取关卡对应的ICON
	void ShowMissionIcon()
	{
		//取游戏自带Icon图集
		if(PrefabIconAtlas.GetListOfSprites().Contains(m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission))
		{
				// A sprite in the built-in atlas named after the level comes first. Otherwise
				// "icon/<name>.png" is used if it exists; failing both, the icon is left as it
				// was.
				MissionIcon.atlas=PrefabIconAtlas;
				MissionIcon.spriteName= m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission;
		}
		else
		{
			string IconIndex="icon/"+m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpOpenMission+".png";
			if(m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(IconIndex))
			{
				Texture2D m_IconTex=m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(IconIndex);
				m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIcon,IconIndex,m_IconTex,"AllPngWH","icon");
			}
		}
	}
	
	//加载结束回调
	void LoadFinsh_CallBack(string xml)
	{
		if(xml=="1") //找到文件
		{
			m_IsCanEnterGame = true;
			
			
		}
		else //没有文件
		{
			// Any result other than "1" closes the alert and returns to "Scence".
			OnClickClose();
			m_ControlMgr.m_ResHelper.F_CleanAllLoadResPack();
			m_ControlMgr. m_DBMgr.F_ChangeScence("Scence", false, true, false);
		}
	}
}
