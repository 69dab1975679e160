/*
 * Runs the free-spin choice popup in one of two modes from V_FreeSpinSelectType: 0 offers three
 * free-spin counts, and 1 offers three coin-plus-spins packages. Start turns on an intro effect
 * chosen by V_FreeSpinSelectEffType, plays a sound and vibrates. Update waits out the intro,
 * removes the effect and fills the mode's three labels from the current mission's lists. A pick
 * stores index 0 to 2; mode 0 saves it at once, while mode 1 credits any coins and waits three
 * seconds before saving. Both modes report OK and call F_DelResByTagetStr with the
 * "FreeSpinSelect" tag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class FreeSpinSelect_pre : ViewBase,AlertHandler,EventHandler
{
	public UISprite FreeSpinWildBg;
	public UISprite FreeSpinPandasBg;
	
	public GameObject FreeSpinWildObj; 	
	public GameObject FreeSpinWildObjClose; 	
	public GameObject FreeSpinPandasObj;
	public GameObject EffPandaFreeSpin;
	
	public UILabel FreeSpinWildLab1;
	public UILabel FreeSpinWildLab2;
	public UILabel FreeSpinWildLab3;
	
	
	public UILabel PandaLab_backgrpund1;
	public UILabel PandaLab_backgrpund2;
	public UILabel PandaLab_backgrpund3;
	
	public BoxCollider FreeSpinWildBox1;
	public BoxCollider FreeSpinWildBox2;
	public BoxCollider FreeSpinWildBox3;
	
	public BoxCollider FreeSpinCoinsBox1;
	public BoxCollider FreeSpinCoinsBox2;
	public BoxCollider FreeSpinCoinsBox3;
	
	public GameObject[] EffFreeSpinWild;
	
	
	/// <summary>
	/// Per-choice spin counts and coin bonuses from the mission; the labels read indices 0 to 2, so
	/// each list needs at least three entries.
	/// </summary>
	private List<int> m_FreeSpinTimes = new List<int>();
	
	private List<int> m_BonusAndFreeSpin = new List<int>();
	
	
	private int m_SelectedFreeSpin;
	private int m_SelectedBonusAndSpin;
	
	
	/// <summary>
	/// Intro wait before the panel appears; InitFreeSpinWild raises it to 9 seconds for effect type
	/// 1, and InitBonusAndSpinWild to 6 for effect type 2.
	/// </summary>
	private float m_DelayEffTime = 4.0f;
	
	/// <summary>
	/// Wait between a mode 1 pick and closing.
	/// </summary>
	private float m_DelayEffTime2 = 3.0f;
	
	private GameConsole_pre gameConsoleScript;
	public AudioClip CloseSound;
	
	private bool m_IfDelayEff = false;
	private float m_DelayEffTimeGo = 0.0f;
	
	private bool m_IfDelayEff2 = false;
	private float m_DelayEffTimeGo2 = 0.0f;
	
	
	
	
	
	
	private AudioClip m_Audio;
	private AudioSource m_Source;
	
	// Use this for initialization
	void Start ()
	{
		safeUseDB();
		
		
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert,this);
		
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 0)
		{
			InitFreeSpinWild();	
		}
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 1)
		{
			InitBonusAndSpinWild();
		}
		
		
		
		initSoundEff();
		
		//声效
		PlayDiamondStartEff();
		
		
		Handheld.Vibrate();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The intro timer compares with >=, so OnClickEnd, which sets it to the limit, makes the
		// panel appear on the next frame.
		if (m_IfDelayEff)
		{
			m_DelayEffTimeGo += Time.deltaTime;
			
			
			if (m_DelayEffTimeGo>= m_DelayEffTime)
			{
				m_DelayEffTimeGo = 0.0f;
				m_IfDelayEff = false;
				
				
				// Destroys the effect at the V_FreeSpinSelectEffType index, so that value must
				// still match the one activated at start.
				Destroy(EffFreeSpinWild[m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectEffType].gameObject);
				FreeSpinWildObjClose.SetActive(false);
				
				
				string resName = "FreeSpinSelect";
				string useName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
				var texure =m_ControlMgr.m_ResHelper.F_GetTextureInResPack(
					useName,resName);
				
				
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 0)
				{
					FreeSpinWildObj.SetActive(true);
					
					m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(
						FreeSpinWildBg,resName,texure,"AllPngWH","FreeSpinSelect");
					
					
					FreeSpinWildBg.MakePixelPerfect();
					
					// Each label is string 10210 formatted with one choice's spin count.
					m_FreeSpinTimes = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinNumOne;
					FreeSpinWildLab1.text = string.Format(
						m_ControlMgr.m_DBMgr.F_GetStrById(10210),
						m_FreeSpinTimes[0].ToString());
					FreeSpinWildLab2.text = string.Format(
						m_ControlMgr.m_DBMgr.F_GetStrById(10210),
						m_FreeSpinTimes[1].ToString());
					FreeSpinWildLab3.text = string.Format(
						m_ControlMgr.m_DBMgr.F_GetStrById(10210),
						m_FreeSpinTimes[2].ToString());
				}
				else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 1)
				{
					FreeSpinPandasObj.SetActive(true);
					
					
					
					// EffPandaFreeSpin is shown only when V_LineMultipe is non-empty.
					if (m_ControlMgr.m_DBMgr.m_slotsDB.V_LineMultipe != string.Empty)
					{
						EffPandaFreeSpin.SetActive(true);
					}
					
					
					m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(
						FreeSpinPandasBg,resName,texure,"AllPngWH","FreeSpinSelect");
					
					
					FreeSpinPandasBg.MakePixelPerfect();
					
					m_FreeSpinTimes = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinNumOne;
					m_BonusAndFreeSpin = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinBonusOne;
					
					
					// A bonus of 5000 with 10 spins yields "5,000 coins", "+", and "10 Free Spins"
					// on three lines, passed into string 10210.
					PandaLab_backgrpund1.text = string.Format(
						m_ControlMgr.m_DBMgr.F_GetStrById(10210),
						m_BonusAndFreeSpin[0].ToString("n0")+ " coins\n+\n" +
						m_FreeSpinTimes[0].ToString() + " Free Spins");
					
					PandaLab_backgrpund2.text = string.Format(
						m_ControlMgr.m_DBMgr.F_GetStrById(10210),
						m_BonusAndFreeSpin[1].ToString("n0")+ " coins\n+\n" +
						m_FreeSpinTimes[1].ToString() + " Free Spins");
					
					PandaLab_backgrpund3.text = string.Format(
						m_ControlMgr.m_DBMgr.F_GetStrById(10210),
						m_BonusAndFreeSpin[2].ToString("n0")+ " coins\n+\n" +
						m_FreeSpinTimes[2].ToString() + " Free Spins");
					
				}
				
				
				
				
			}
		}
		
		// This timer compares with a strict >, so it fires on the first frame after 3 seconds.
		if (m_IfDelayEff2)
		{
			m_DelayEffTimeGo2+= Time.deltaTime;
			
			if (m_DelayEffTimeGo2> m_DelayEffTime2)
			{
				m_DelayEffTimeGo2 = 0.0f;
				m_IfDelayEff2= false;
				
				OnClickCloseBonusAndSpin();
			}			
		}
		
		
		
	}
	
	public void HandleEventMsg(EM_GAMEEVENT EventId, System.Object Parameter1, System.Object Parameter2)
	{
		
		// The Escape event is received here but triggers nothing.
		if (EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			
		}
	}
	
	
	/// <summary>
	/// Skips the rest of the intro wait and stops the intro sound.
	/// </summary>
	private void OnClickEnd()
	{
		m_DelayEffTimeGo = m_DelayEffTime;
		
		StopDiamondStartEff();
	}
	
	
	/// <summary>
	/// Both Init methods start the intro timer and activate EffFreeSpinWild at the effect-type
	/// index; they differ only in which effect type lengthens the wait.
	/// </summary>
	private void InitFreeSpinWild()
	{
		m_IfDelayEff = true;
		
		EffFreeSpinWild[m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectEffType].SetActive(true);
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectEffType == 1)
		{
			m_DelayEffTime = 9.0f;
		}		
	}
	
	private void InitBonusAndSpinWild()
	{
		m_IfDelayEff = true;
		EffFreeSpinWild[m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectEffType].SetActive(true);
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectEffType == 2)
		{
			m_DelayEffTime = 6.0f;
		}		
	}
	
	
	/// <summary>
	/// Each panel's handlers store the choice index but act only when the mode matches, so handlers
	/// of the other mode do nothing.
	/// </summary>
	private void OnClickStart1()
	{
		m_SelectedFreeSpin = 0;
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 0)
		{
			EndSellectFreeSpin();	
		}		
	}
	
	private void OnClickStart2()
	{
		m_SelectedFreeSpin = 1;
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 0)
		{
			EndSellectFreeSpin();
		}		
	}
	
	private void OnClickStart3()
	{
		m_SelectedFreeSpin = 2;
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 0)
		{
			EndSellectFreeSpin();
		}		
	}
	
	
	
	
	private void PandaOnClickStart1()
	{
		m_SelectedFreeSpin = 0;
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 1)
		{
			EndSellectBonusAndSpin();	
		}		
	}
	
	private void PandaOnClickStart2()
	{
		m_SelectedFreeSpin = 1;
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 1)
		{
			EndSellectBonusAndSpin();
		}		
	}
	
	private void PandaOnClickStart3()
	{
		m_SelectedFreeSpin = 2;
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectType == 1)
		{
			EndSellectBonusAndSpin();
		}		
	}
	
	
	/// <summary>
	/// Disables all three colliders first so a second pick cannot land, then saves the choice,
	/// stops the intro sound and closes with OK.
	/// </summary>
	private void EndSellectFreeSpin()
	{
		FreeSpinWildBox1.enabled = false;
		FreeSpinWildBox2.enabled = false;
		FreeSpinWildBox3.enabled = false;
		
		
		
		if (
			m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0
			)
		{
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound,false);
		}
		
		
		m_ControlMgr.m_DBMgr.m_slotsDB.SetSellectFreeSpin(m_SelectedFreeSpin);
		
		
		StopDiamondStartEff();
		
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.OK,string.Empty,string.Empty);
		m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("FreeSpinSelect",false);		
	}
	
	
	
	/// <summary>
	/// Last step of mode 1, called by Update after the 3-second wait: saves both selection fields,
	/// stops the sound and closes with OK.
	/// </summary>
	private void OnClickCloseBonusAndSpin()
	{
		m_ControlMgr.m_DBMgr.m_slotsDB.SetSellectBonusAndSpin(m_SelectedBonusAndSpin,m_SelectedFreeSpin);
		StopDiamondStartEff();
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.OK,string.Empty,string.Empty);
		m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("FreeSpinSelect",false);		
	}
	
	
	private void EndSellectBonusAndSpin()
	{
		FreeSpinCoinsBox1.enabled = false;
		FreeSpinCoinsBox2.enabled = false;
		FreeSpinCoinsBox3.enabled = false;
		
		
		// Coins are added only for a positive bonus; the OnlyAddCoinAdmin event carries the same
		// amount, with true as its second value.
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinBonusOne[m_SelectedFreeSpin] > 0)
		{
			m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPoint(
				m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinBonusOne[m_SelectedFreeSpin]);
			
			m_ControlMgr.m_EventMgr.SendEvent(
				EM_GAMEEVENT.OnlyAddCoinAdmin,
				m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinBonusOne[m_SelectedFreeSpin],
				true);
		}
		
		
		
		if (
			m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0
			)
		{
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound,false);
		}
		
		
		
		// Closing is deferred: Update calls OnClickCloseBonusAndSpin once m_DelayEffTime2 has
		// passed.
		m_IfDelayEff2 = true;
		
		
		
	}
	
	
	public void F_ShowAlert(string Parameter)
	{
		
	}
	
	public void F_ClosedAlert()
	{
		
	}
	
	
	//*********************声音
	private void initSoundEff()
	{
		// m_Audio becomes null when the pack lacks "FreeSpinSelSound"; PlayDiamondStartEff passes
		// it on either way.
		string useName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		if (m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(
			useName,"FreeSpinSelSound")!= null)
		{
			m_Audio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(
				useName,"FreeSpinSelSound");
		}
		else
		{
			
			m_Audio = null;	
		}
		
		
	}
	
	
	
	
	private void PlayDiamondStartEff()
	{
		if (
			m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0
			)
		{
			m_Source = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_Audio,false);
		}
		
		
		
		
	}	
	
	private void StopDiamondStartEff()
	{
		
		// The short-circuit on the effect setting keeps m_Source from being read when effects are
		// off and no source was created.
		if (
			m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0 &&
			m_Source.isPlaying
			)
		{
			m_Source.Stop();	
		}
		
		
		
	}
}
