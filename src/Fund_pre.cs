using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fund window (alert Fund): LevelDB's fund. Before it is bought it shows the fund on offer, its
/// price in diamonds and what each day pays, and buys it with diamonds; once bought it shows the
/// days of the bought fund and collects the day that can be collected (max_collect not yet in the
/// collected list). Requests go through LevelDB.F_GetFund (1 buy, 2 collect, 3 query); the replies
/// come back as GetFundResultt (0 failed, 1 collected, 2 bought, 3 answered).
/// </summary>
public class Fund_pre : ViewBase, AlertHandler, EventHandler
{
	public GameObject WaitAnim;

	public GameObject BuyView;
	public UILabel PriceLab;
	public GameObject NotEnoughDiam;

	public GameObject CollectView;
	public BoxCollider CollectBox;

	public Transform DayRoot;
	public GameObject DayItemObj;

	private List<GameObject> m_DayItems = new List<GameObject>();

	private float m_ListStartY = 150;
	private float m_ItemH = 60;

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
		RegisterEventHandle(EM_GAMEEVENT.GetFundResultt, this);
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

		BuyView.SetActive(false);
		CollectView.SetActive(false);
		WaitAnim.SetActive(true);
		m_ControlMgr.m_DBMgr.m_LvDB.F_GetFund(3);
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}
		else if ((int)Parameter1 == 1)
		{
			// Sent before the collect reply's fund is read: the fund is asked for again.
			m_ControlMgr.m_DBMgr.m_LvDB.F_GetFund(3);
		}
		else
		{
			if ((int)Parameter1 == 2)
			{
				// The buy reply tells no diamonds: the fund's price is taken off here.
				m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerDiam(m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim - m_ControlMgr.m_DBMgr.m_LvDB.V_BuyFundDiam);
			}
			WaitAnim.SetActive(false);
			ShowFund();
		}
	}

	void ShowFund()
	{
		LevelDB lvDB = m_ControlMgr.m_DBMgr.m_LvDB;
		if (lvDB.V_IfBufFund)
		{
			BuyView.SetActive(false);
			CollectView.SetActive(true);
			CollectBox.enabled = lvDB.V_BuyFundCollectMax != -1 && !lvDB.V_BuyFundCollect.Contains(lvDB.V_BuyFundCollectMax);
			ShowDays(lvDB.V_BuyFundList, lvDB.V_BuyFundCollect);
		}
		else if (lvDB.V_BeforeFundId.Count > 0)
		{
			CollectView.SetActive(false);
			BuyView.SetActive(true);
			PriceLab.text = lvDB.V_BeforeFundDiam[0].ToString();
			ShowDays(lvDB.F_GetBeforeBuyFundDic(lvDB.V_BeforeFundId[0]), new List<int>());
		}
	}

	/// <summary>
	/// One row a day, one below the other: what the day pays, and whether it was collected.
	/// </summary>
	void ShowDays(List<LevelDB.FundInfo> Days, List<int> Collected)
	{
		CleanDays();
		for (int i = 0; i < Days.Count; i++)
		{
			LevelDB.FundInfo day = Days[i];
			GameObject temp = (GameObject)Instantiate(DayItemObj);
			temp.name = "Day_" + day.FundIndex;
			temp.transform.parent = DayRoot;
			temp.transform.localScale = new Vector3(1, 1, 1);
			temp.transform.localPosition = new Vector3(0, m_ListStartY - m_ItemH * i, -1);
			temp.GetComponent<UILabel>().text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(Collected.Contains(day.FundIndex) ? 10302 : 10301), day.FundIndex,
				day.FundCoin.ToString("n0"), day.FundDiam, day.FundWild, day.FundDouble);
			m_DayItems.Add(temp);
		}
	}

	void CleanDays()
	{
		for (int i = 0; i < m_DayItems.Count; i++)
		{
			Destroy(m_DayItems[i]);
		}
		m_DayItems.Clear();
	}

	void OnClickBuy()
	{
		LevelDB lvDB = m_ControlMgr.m_DBMgr.m_LvDB;
		if (lvDB.V_GetNowDaim >= lvDB.V_BeforeFundDiam[0])
		{
			BuyView.SetActive(false);
			WaitAnim.SetActive(true);
			lvDB.F_GetFund(1, lvDB.V_BeforeFundId[0]);
		}
		else
		{
			NotEnoughDiam.SetActive(true);
		}
	}

	void OnClickCollect()
	{
		CollectView.SetActive(false);
		WaitAnim.SetActive(true);
		m_ControlMgr.m_DBMgr.m_LvDB.F_GetFund(2, m_ControlMgr.m_DBMgr.m_LvDB.V_BuyFundId);
	}

	void OnclickCloseBuyDiam()
	{
		NotEnoughDiam.SetActive(false);
	}

	void OnClickClose()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
		CleanDays();
	}
}
