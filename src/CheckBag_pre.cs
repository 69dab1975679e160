using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Compensation bag window (alert CheckBag): one BagInfo_pre row per gift in the bag; a row's
/// claim names its gift in BagOnlyID and calls GetBouns. The window closes once the bag is empty.
/// </summary>
public class CheckBag_pre : ViewBase, AlertHandler, EventHandler
{
	public GameObject LoadingAnim;

	public Transform BagListRoot;
	public GameObject BagItemObj;

	private List<BagInfo_pre> m_BagInfoScr = new List<BagInfo_pre>();

	private float m_ListStartY = 150;
	private float m_ItemH = 100;

	private string m_BagOnlyID = string.Empty;

	/// <summary>The id of the gift to take.</summary>
	public string BagOnlyID
	{
		set { m_BagOnlyID = value; }
	}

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
		RegisterEventHandle(EM_GAMEEVENT.bagListOK, this);
		RegisterEventHandle(EM_GAMEEVENT.bagListNotOK, this);
		RegisterEventHandle(EM_GAMEEVENT.GetBagOK, this);
		RegisterEventHandle(EM_GAMEEVENT.GetBagNotOK, this);
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

		LoadingAnim.SetActive(true);
		m_ControlMgr.m_DBMgr.m_BagDB.F_GetBagList();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		switch (EventId)
		{
			case EM_GAMEEVENT.bagListOK:
			case EM_GAMEEVENT.GetBagOK:
				LoadingAnim.SetActive(false);
				if (m_ControlMgr.m_DBMgr.m_BagDB.V_BagBonusList.Count == 0)
				{
					OnClickClose();
				}
				else
				{
					ShowBagList();
				}
				break;
			case EM_GAMEEVENT.bagListNotOK:
			case EM_GAMEEVENT.GetBagNotOK:
				LoadingAnim.SetActive(false);
				break;
			case EM_GAMEEVENT.EscCloseAlert:
				OnClickClose();
				break;
		}
	}

	/// <summary>
	/// Claims the gift BagOnlyID names.
	/// </summary>
	public void GetBouns()
	{
		LoadingAnim.SetActive(true);
		m_ControlMgr.m_DBMgr.m_BagDB.F_GetGiftById(m_BagOnlyID, 0);
	}

	void OnClickClose()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("FBHead", true);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
		CleanAllBagScr();
	}

	/// <summary>
	/// Rebuilds the rows from the bag list, one row 100 below the other from y 150.
	/// </summary>
	void ShowBagList()
	{
		CleanAllBagScr();
		for (int i = 0; i < m_ControlMgr.m_DBMgr.m_BagDB.V_BagBonusList.Count; i++)
		{
			GameObject temp = (GameObject)Instantiate(BagItemObj);
			temp.name = "Bag_" + i;
			temp.transform.parent = BagListRoot;
			temp.transform.localScale = new Vector3(1, 1, 1);
			temp.transform.localPosition = new Vector3(0, m_ListStartY - m_ItemH * i, -1);
			BagInfo_pre scr = temp.GetComponent<BagInfo_pre>();
			scr.F_initBagInfo(i, gameObject);
			scr.F_StartGetIcon();
			m_BagInfoScr.Add(scr);
		}
	}

	void CleanAllBagScr()
	{
		for (int i = 0; i < m_BagInfoScr.Count; i++)
		{
			Destroy(m_BagInfoScr[i].gameObject);
		}
		m_BagInfoScr.Clear();
	}
}
