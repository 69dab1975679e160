using UnityEngine;

/// <summary>
/// The new player's hints on the slot screen while SettingDB.V_NoviceTips is 0 (GameConsole_pre
/// plays those spins locally): first the spin button; once that spin has paid, the bet plus
/// button; then the minus button. The minus press ends the tutorial (V_NoviceTips 1): the hints go,
/// a new player's gift is shown (Welcome_pre) and the next spins are real.
/// </summary>
public class NoviceTipsGame_pre : ViewBase
{
	public GameObject SpinTips;
	public GameObject AddTips;
	public GameObject MinusTips;

	private int m_Step = 0;	//0 spin, 1 plus, 2 minus

	public void F_Init()
	{
		safeUseDB();
		m_Step = 0;
		SpinTips.SetActive(true);
		AddTips.SetActive(false);
		MinusTips.SetActive(false);
	}

	public void OnSpin()
	{
		SpinTips.SetActive(false);
	}

	public void OnSpinOK()
	{
		if (m_Step == 0)
		{
			m_Step = 1;
			AddTips.SetActive(true);
		}
	}

	public void OnAddOK()
	{
		if (m_Step == 1)
		{
			m_Step = 2;
			AddTips.SetActive(false);
			MinusTips.SetActive(true);
		}
	}

	public void OnMinusOK()
	{
		if (m_Step == 2)
		{
			MinusTips.SetActive(false);
			m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips = 1;
			// A new player's gift (LevelDB's novice gift) is shown once the tutorial is over.
			if (m_ControlMgr.m_DBMgr.m_LvDB.V_IFNoviceShow)
			{
				m_ControlMgr.m_DBMgr.m_LvDB.V_IFNoviceShow = false;
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.WelcomeNovice);
			}
		}
	}
}
