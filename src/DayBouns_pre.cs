using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The daily bonus (alerts DayBouns and DayBouns2): one DayBonusItem_pre tile for each of the five
/// days, with the day's bonus from the day-bonus data; with "1" (after a collect that ends in the
/// end-bonus state) the extra-gold offer's amounts, its price and Buy. Collect asks the server for
/// the day's bonus (getPlayerDaily); its answer (CheckDayBonus 0 or 1) sets the coins the server
/// reports and closes the window with OK. Close and Escape close it with Cancel.
/// </summary>
public class DayBouns_pre : ViewBase, AlertHandler, EventHandler
{
	public GameObject DayItemObj;
	public Transform DayRoot;
	public UILabel PriceLab;

	private int m_DayNum = 5;
	private float m_DayWidth = 180;
	private bool m_IfCollect = false;
	private string m_Parameter = string.Empty;

	void Start()
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		RegisterEventHandle(EM_GAMEEVENT.CheckDayBonus, this);
		for (int i = 0; i < m_DayNum; i++)
		{
			CreateDay(i);
		}
		if (m_Parameter == "1")
		{
			PriceLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.Price2);
		}
	}

	public void F_ShowAlert(string Parameter)
	{
		m_Parameter = Parameter;
	}

	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}
		else if (EventId == EM_GAMEEVENT.CheckDayBonus && m_IfCollect)
		{
			m_IfCollect = false;
			if ((int)Parameter1 == 2)
			{
				return;
			}
			m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerPoint(m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.gold);
			UnregisterObjEvent(this);
			m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.OK);
		}
	}

	// The tile of day index + 1; its bonus is the day's entry of the day-bonus list (the extra-gold
	// list with "1"), when there is one.
	private void CreateDay(int index)
	{
		GameObject dayObj = (GameObject)Object.Instantiate(DayItemObj);
		dayObj.name = "Day_" + (index + 1);
		dayObj.transform.parent = DayRoot;
		dayObj.transform.localPosition = new Vector3((index - m_DayNum / 2) * m_DayWidth, 0, -1);
		dayObj.transform.localScale = Vector3.one;
		DayBonusItem_pre day = dayObj.GetComponent<DayBonusItem_pre>();
		day.DayNum = index + 1;
		List<string> bonus = m_Parameter == "1" ? m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.dayBonus2 : m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.dayBonus;
		if (index < bonus.Count)
		{
			day.BonusStr.text = bonus[index];
		}
	}

	private void OnClickCollect()
	{
		if (!m_IfCollect)
		{
			m_IfCollect = true;
			m_ControlMgr.m_DBMgr.m_LvDB.F_GetUserDayBonusNew(true);
		}
	}

	private void OnClickBuy()
	{
		m_ControlMgr.m_PhoneHelper.F_BuyItem(m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.Pid2, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE");
	}

	private void OnClickClose()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel);
	}
}
