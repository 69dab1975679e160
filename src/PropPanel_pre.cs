using UnityEngine;

/// <summary>
/// The wild and double props beside the reels, each with the number the player holds. A press
/// picks that prop for the next spin (the spin request sends it once) or drops the pick; with none
/// held it opens the shop on that prop's tab, and while props are locked (control 8) the lock
/// notice. Picking shows the prop's tip until the player ticks "don't show again". GameConsole_pre
/// turns the buttons off when a spin starts and on again when the reels are free.
/// </summary>
public class PropPanel_pre : ViewBase
{
	public UILabel WildNum;
	public UILabel DoubleNum;
	public UISprite WildSel;
	public UISprite DoubleSel;
	public BoxCollider WildBox;
	public BoxCollider DoubleBox;

	public void InitBox()
	{
		safeUseDB();
		WildNum.text = m_ControlMgr.m_DBMgr.m_LvDB.F_GetmPropNum((int)EM_PropType.PropWild).ToString();
		DoubleNum.text = m_ControlMgr.m_DBMgr.m_LvDB.F_GetmPropNum((int)EM_PropType.PropDoubleCoin).ToString();
		ShowSel();
		WildBox.enabled = true;
		DoubleBox.enabled = true;
	}

	public void StartSpin()
	{
		WildBox.enabled = false;
		DoubleBox.enabled = false;
		WildSel.enabled = false;
		DoubleSel.enabled = false;
	}

	void OnClickWild()
	{
		SelProp(true);
	}

	void OnClickDouble()
	{
		SelProp(false);
	}

	void SelProp(bool IfWild)
	{
		safeUseDB();
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		if (!m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(8))
		{
			m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.LockProp, string.Empty);
			return;
		}
		EM_PropType prop = IfWild ? EM_PropType.PropWild : EM_PropType.PropDoubleCoin;
		if (m_ControlMgr.m_DBMgr.m_LvDB.F_GetmPropNum((int)prop) <= 0)
		{
			m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, IfWild ? "3" : "4", null, string.Empty, true);
			return;
		}
		if (IfWild)
		{
			slotsDB.V_IfUseWild = !slotsDB.V_IfUseWild;
			slotsDB.V_IfUseCoin = false;
			if (slotsDB.V_IfUseWild && m_ControlMgr.m_DBMgr.m_SettingDB.V_WildTips == 0)
			{
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.PropTips, "0");
			}
		}
		else
		{
			slotsDB.V_IfUseCoin = !slotsDB.V_IfUseCoin;
			slotsDB.V_IfUseWild = false;
			if (slotsDB.V_IfUseCoin && m_ControlMgr.m_DBMgr.m_SettingDB.V_DoubleTips == 0)
			{
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.PropTips, "1");
			}
		}
		ShowSel();
	}

	void ShowSel()
	{
		WildSel.enabled = m_ControlMgr.m_DBMgr.m_slotsDB.V_IfUseWild;
		DoubleSel.enabled = m_ControlMgr.m_DBMgr.m_slotsDB.V_IfUseCoin;
	}
}
