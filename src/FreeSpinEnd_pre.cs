/*
 * Shows the summary popup at the end of free spins. Start registers for the Escape close event,
 * sends EndFreeSpin, picks and plays an intro sound, and fills the labels from the slots data.
 * ShowInfo then zeroes the free-spin totals. Every close path goes through OnClickClose, which
 * plays the close sound, stops the intro sound, unregisters, reports forgo and calls
 * F_DelResByTagetStr with the "FreeSpinEnd" tag used when the background was loaded.
 */
using System;
using UnityEngine;
using System.Globalization;


public class FreeSpinEnd_pre : ViewBase,AlertHandler,EventHandler
{
	public GameObject FirstObj;
	public GameObject SecondObj;
	
	public UISprite StartBG;
	
	public UILabel FreeTime2;
	public UILabel WinGold2;
	public GameObject StartBox;
	
	public UILabel FreeTime;
	public UILabel WinGold;
	
	public AudioClip SoundEff;
	
	public AudioClip CloseSound;
	
	
	

	public UIAtlas PrefabIconAtlas;
	
	private AudioClip m_Audio;
	private AudioSource m_Source;
	
	
	// Use this for initialization
	void Start () 
	{
		safeUseDB();
		
		
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert,this);
		
		
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EndFreeSpin,1,null);
		
		initSoundEff();
		
		PlayDiamondStartEff();
		ShowInfo();
	}
	
	public void HandleEventMsg(EM_GAMEEVENT EventId, System.Object Parameter1, System.Object Parameter2)
	{
		
		if (EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();			
		}
	}
	
	
	
	
	public void F_ShowAlert(string Parameter)
	{
		
	}
	
	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}
	
	
	
	private void OnClickBack()
	{
		OnClickClose();
	}
	
	
	private void OnClickClose()
	{
		if (
			m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0
			)
		{
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound,false);
		}
		
		
		StopDiamondStartEff();
		
		
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo,string.Empty,string.Empty);
		m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("FreeSpinEnd",false);		
	}
	
	
	private void ShowInfo()
	{
		
		
		
		// A non-empty V_FreeSpinEndBg switches to the second layout with a mission background.
		// Label and button positions come from "x,y" strings parsed with the invariant culture, so
		// "120,-45" places an element at (120, -45, -1). Each string needs two parts, or indexing
		// throws.
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinEndBg != string.Empty)
		{
			FirstObj.SetActive(false);
			SecondObj.SetActive(true);
			
			
			string backgroundName = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinEndBg;
			string useName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
			var texure =m_ControlMgr.m_ResHelper.F_GetTextureInResPack(
				useName,backgroundName);
			m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(
				StartBG,backgroundName,texure,"AllPngWH","FreeSpinEnd");
			StartBG.MakePixelPerfect();
			
			
			
			string[] Num;
			
			Num = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinEndPosNum.Split(',');
			FreeTime2.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll.ToString();
			FreeTime2.gameObject.transform.localPosition = new Vector3(float.Parse(Num[0], CultureInfo.InvariantCulture),float.Parse(Num[1], CultureInfo.InvariantCulture),-1.0f);
			
			Num = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinEndPosCoin.Split(',');
			WinGold2.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinBonusAll.ToString("n0");
			WinGold2.gameObject.transform.localPosition = new Vector3(float.Parse(Num[0], CultureInfo.InvariantCulture),float.Parse(Num[1], CultureInfo.InvariantCulture),-1.0f);
			
			Num = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinEndPosButton.Split(',');
			StartBox.gameObject.transform.localPosition = new Vector3(float.Parse(Num[0], CultureInfo.InvariantCulture),float.Parse(Num[1], CultureInfo.InvariantCulture),-1.0f);
		}
		
		
		
		//show info
		
		FreeTime.text = string.Format(
			m_ControlMgr.m_DBMgr.F_GetStrById(60055),
			m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll.ToString());
		// The first-layout labels are filled in either case; the totals must be read here, before
		// they are zeroed below.
		WinGold.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinBonusAll.ToString("n0"); 
		
		m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinAll = 0;
		m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinBonusAll = 0.0f;
	}	
	
	

	//*********************声音
	private void initSoundEff()
	{
		// Uses the mission pack's "FreeSpinEndSound" when present, otherwise null, which makes
		// PlayDiamondStartEff fall back to SoundEff.
		string useName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		if (m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(useName,"FreeSpinEndSound")!= null)
		{
			m_Audio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(useName,"FreeSpinEndSound");
		}
		else
		{
			
			m_Audio = null;
		}
		
		
	}
	
	private void PlayDiamondStartEff()
	{
		if (m_Audio != null)
		{
			
			if (
				m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0
				)
			{
				// An existing source is replayed instead of a new one being created.
				if (m_Source == null)
				{
					m_Source = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_Audio,false);					
				}
				else
				{
					m_Source.Play();
				}
			}			
		}
		else
		{
			if (
				m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0
				)
			{
				m_Source = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(SoundEff,false);
			}
		}		
	}	
	
	private void StopDiamondStartEff()
	{
		// The setting test comes first and && short-circuits, so m_Source is not read when effects
		// are off.
		if (
			m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0  &&
			m_Source.isPlaying
			)
		{
			m_Source.Stop();
		}	
	}
}
