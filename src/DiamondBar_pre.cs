using UnityEngine;

/// <summary>
/// The collect meter of the machines that collect cells (DiamondBar, TellersBar or ArcticBar,
/// GeniesBar, HattersBar, WalletBar): how many of those needed are collected and, for the wallet,
/// the bonus it holds. After a spin that collected (DiamondPoint -1) it shows the new count a
/// moment later and sends DiamondPointEnd, so the win display goes on; after the wheel added to it
/// (DiamondPoint 0) it shows the count and closes the wheel (DiamondPoint 1).
/// </summary>
public class DiamondBar_pre : ViewBase, EventHandler
{
	public UISlider DiamondSlide;
	public UILabel NumLab;
	public UILabel BonusLab;

	private bool m_IfWallet = false;
	private bool m_IfPoint = false;
	private float m_PointGo = 0;
	private float m_PointTime = 1.0f;

	public void InitDiamond()
	{
		InitBar(false);
	}

	public void InitTellers()
	{
		InitBar(false);
	}

	public void InitGenies()
	{
		InitBar(false);
	}

	public void InitWallet()
	{
		InitBar(true);
	}

	void InitBar(bool IfWallet)
	{
		safeUseDB();
		m_IfWallet = IfWallet;
		BonusLab.enabled = IfWallet;
		RegisterEventHandle(EM_GAMEEVENT.DiamondPoint, this);
		ShowNum();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.DiamondPoint)
		{
			if ((int)Parameter1 == -1)
			{
				m_PointGo = 0;
				m_IfPoint = true;
			}
			else if ((int)Parameter1 == 0)
			{
				ShowNum();
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DiamondPoint, 1, null);
			}
		}
	}

	void Update()
	{
		if (m_IfPoint)
		{
			m_PointGo += Time.deltaTime;
			if (m_PointGo >= m_PointTime)
			{
				m_IfPoint = false;
				ShowNum();
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DiamondPointEnd, null, null);
			}
		}
	}

	/// <summary>
	/// The last target the server gave (V_IconFullNumOld) is kept for spins that report none.
	/// </summary>
	void ShowNum()
	{
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		NumLab.text = slotsDB.V_IconNowNum + "/" + slotsDB.V_IconFullNumOld;
		if (slotsDB.V_IconFullNumOld > 0)
		{
			DiamondSlide.sliderValue = (float)slotsDB.V_IconNowNum / slotsDB.V_IconFullNumOld;
		}
		if (m_IfWallet)
		{
			BonusLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), slotsDB.V_IconBonus.ToString("n2"));
		}
	}
}
