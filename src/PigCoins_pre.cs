using UnityEngine;

/// <summary>
/// Piggy bank window (alert PigCoins): the coins saved in the piggy, its multiplier and the price
/// that breaks it open (LevelDB's getPiggyInfo). Breaking it is a purchase of the piggy's product,
/// which PhoneHelper routes to ShopDB's piggy verification; a paid purchase (CheckPay) closes it.
/// </summary>
public class PigCoins_pre : ViewBase, AlertHandler, EventHandler
{
	public GameObject WaitAnim;

	public UILabel CoinsLab;
	public UILabel RateLab;
	public UILabel PriceLab;

	public void F_ShowAlert(string Parameter)
	{
	}

	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}

	void Start()
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.GetPigCoins, this);
		RegisterEventHandle(EM_GAMEEVENT.CheckPay, this);
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

		WaitAnim.SetActive(true);
		m_ControlMgr.m_DBMgr.m_LvDB.F_GetPiggyInfo();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		switch (EventId)
		{
			case EM_GAMEEVENT.GetPigCoins:
				WaitAnim.SetActive(false);
				if ((int)Parameter1 == 0)
				{
					LevelDB.PigInfo pig = m_ControlMgr.m_DBMgr.m_LvDB.V_PigInfo;
					CoinsLab.text = long.Parse(pig.PigCoins).ToString("n0");
					RateLab.text = "x" + pig.PigRate;
					PriceLab.text = "$" + pig.PigPrice;
				}
				break;
			case EM_GAMEEVENT.CheckPay:
				// The coins the piggy paid (none when unpaid) are counted up on the coin bars.
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, m_ControlMgr.m_DBMgr.m_ShopDB.V_GetGold, true);
				OnClickClose();
				break;
			case EM_GAMEEVENT.EscCloseAlert:
				OnClickClose();
				break;
		}
	}

	void OnClickBuy()
	{
		m_ControlMgr.m_PhoneHelper.F_BuyItem(m_ControlMgr.m_DBMgr.m_LvDB.V_PigInfo.PigPid, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE");
	}

	void OnClickClose()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
	}
}
