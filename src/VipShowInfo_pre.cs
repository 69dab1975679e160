/*
 * Shows a VIP info alert. F_ShowAlert picks between the level-up view and the normal view, and
 * because Start reads that choice, it has to be called before the first frame. Start shows the
 * matching panels and fills the labels through SetVipInfo. Closing by button, by the Esc event or
 * by F_ClosedAlert goes through OnClickClose, which plays a sound, unregisters the Esc handler and
 * reports forgo to the alert manager.
 */
using UnityEngine;

public class VipShowInfo_pre : ViewBase, AlertHandler, EventHandler
{
	public GameObject NotVip;
	public GameObject IsVip;
	public GameObject VipLvUp;
	public UILabel NowVipLv;
	public UILabel NextVipLv;
	public UILabel VipExpProg;
	public UISlider VipExpSlider;
	public UILabel NeedExp;
	public UILabel Title1;
	public UILabel TitleNow;
	public UILabel TitleNext;
	public UILabel vipDesc1;
	public UILabel vipNow1;
	public UILabel vipNext1;
	public UILabel vipDesc2;
	public UILabel vipNow2;
	public UILabel vipNext2;
	public UILabel vipDesc3;
	public UILabel vipNow3;
	public UILabel vipNext3;
	public UILabel vipDesc4;
	public UILabel vipNow4;
	public UILabel vipNext4;
	
	public UILabel VipUp_Lv;
	public UILabel VipUp_TitleDesc;
	public UILabel VipUp_TitleNow;
	public UILabel VipUp_Desc1;
	public UILabel VipUp_Desc2;
	public UILabel VipUp_Desc3;
	public UILabel VipUp_Desc4;
	public UILabel VipUp_Now1;
	public UILabel VipUp_Now2;
	public UILabel VipUp_Now3;
	public UILabel VipUp_Now4;
	public AudioClip CloseSound;
	
	bool m_IsLvUp = false;
	
	public void F_ShowAlert(string Parameter)
	{
		// Only the exact string "1" selects the level-up view; null or any other value gives the
		// normal view.
		if( Parameter == "1")
			m_IsLvUp = true;
		else
			m_IsLvUp = false;
	}
	
	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}
	
	//deal with game event
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if( EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}
	}
	
	void Start()
	{
		safeUseDB();
		//deal with key event
        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		
		
		// In level-up mode, IsVip and NotVip are left in their prefab state and only VipLvUp is
		// switched on.
		if( m_IsLvUp)
		{
			VipLvUp.SetActive(true);
			SetVipInfo();
		}
		else
		{
			// A negative level marks a non-VIP player, who gets the NotVip panel and no filled-in
			// details.
			if( m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv < 0)
			{
				IsVip.SetActive(false);
				NotVip.SetActive(true);
			}
			else
			{
				IsVip.SetActive(true);
				NotVip.SetActive(false);
				SetVipInfo();
			}
		}
	}
	
	void SetVipInfo()
	{
		VIPDB.VIPInfo vipInfo = m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo;
		string ShowStr = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30022), vipInfo.Lv);
		NowVipLv.text = ShowStr;
		TitleNow.text = ShowStr;
		VipUp_Lv.text = ShowStr;
		VipUp_TitleNow.text = ShowStr;
		
		ShowStr = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30022), vipInfo.Lv + 1);
		NextVipLv.text = ShowStr;
		TitleNext.text = ShowStr;
		
		ShowStr = string.Format("{0}/{1}", vipInfo.NowExp.ToString() , vipInfo.NextExp.ToString());
		VipExpProg.text = ShowStr;
		// The slider fill is the experience ratio, for example 250 / 1000 = 0.25; a NextExp of 0
		// gives an infinite or NaN float.
		float Val = (float)vipInfo.NowExp / (float)vipInfo.NextExp;
		VipExpSlider.sliderValue = Val;
		
		long NeedExpVal = vipInfo.NextExp - vipInfo.NowExp;
		// "n0" formats the value with group separators and no decimals in the current culture, for
		// example 12345 as 12,345 under en-US.
		ShowStr = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30023), NeedExpVal.ToString("n0"), vipInfo.Lv + 1);
		NeedExp.text = ShowStr;
		
		
		//Beneifts
		ShowStr = m_ControlMgr.m_DBMgr.F_GetStrById( 30028);
		Title1.text = ShowStr;
		VipUp_TitleDesc.text = ShowStr;
		
		// 1
		vipDesc1.text = m_ControlMgr.m_DBMgr.F_GetStrById(30024);
		vipNow1.text = vipInfo.Discount;
		vipNext1.text = vipInfo.NextDiscount;
		VipUp_Desc1.text = m_ControlMgr.m_DBMgr.F_GetStrById(30024);
		VipUp_Now1.text = vipInfo.Discount;
		
		// 2
		vipDesc2.text = m_ControlMgr.m_DBMgr.F_GetStrById(30025);
		vipNow2.text = vipInfo.RaceReward;
		vipNext2.text = vipInfo.NextRaceReward;
		VipUp_Desc2.text = m_ControlMgr.m_DBMgr.F_GetStrById(30025);
		VipUp_Now2.text = vipInfo.RaceReward;
		
		// 3
		vipDesc3.text = m_ControlMgr.m_DBMgr.F_GetStrById(30026);
		vipNow3.text = vipInfo.AddExp;
		vipNext3.text = vipInfo.NextAddExp;
		VipUp_Desc3.text = m_ControlMgr.m_DBMgr.F_GetStrById(30026);
		VipUp_Now3.text = vipInfo.AddExp;
	
		// 4
		VipUp_Desc4.text = m_ControlMgr.m_DBMgr.F_GetStrById(10291);
		// The fourth benefit shows MedaSpin for both the current and the next level.
		VipUp_Now4.text = vipInfo.MedaSpin;
		vipDesc4.text = m_ControlMgr.m_DBMgr.F_GetStrById(10291);
		vipNow4.text = vipInfo.MedaSpin;
		vipNext4.text = vipInfo.MedaSpin;
	}
	
	void OnClickClose()
	{
		// The close sound plays only when V_Effect is nonzero.
		if( m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
		{
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
		}
		
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
	}
	
	void OnClickOpenShop()
	{
		// The shop alert is requested before this alert reports its own result.
		m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, string.Empty, null, string.Empty, true);
		OnClickClose();
	}
}
