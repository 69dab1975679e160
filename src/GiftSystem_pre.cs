using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gifts window (alert GiftsSystem): the bag's gifts to claim, one FriendInfo_pre row each, and
/// the game friends to send a gift to, one GiftsInfo_pre row each.
/// </summary>
public class GiftSystem_pre : ViewBase, AlertHandler, EventHandler
{
	public GameObject LoadingAnim;

	public Transform BagListRoot;
	public GameObject BagItemObj;

	public Transform GiftsListRoot;
	public GameObject GiftsItemObj;

	public AudioClip CloseSound;

	/// <summary>How many friends are chosen to get a gift.</summary>
	public int m_nowSendNumGo = 0;
	/// <summary>How many friends can get a gift.</summary>
	public int m_nowSendNum = 0;

	private List<FriendInfo_pre> m_BagInfoScr = new List<FriendInfo_pre>();
	private List<GiftsInfo_pre> m_GiftsInfoScr = new List<GiftsInfo_pre>();
	private List<string> m_SendList = new List<string>();

	private float m_ListStartY = 150;
	private float m_ItemH = 100;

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
		RegisterEventHandle(EM_GAMEEVENT.GetSendGiftsOK, this);
		RegisterEventHandle(EM_GAMEEVENT.GetSendGiftsNotOK, this);
		RegisterEventHandle(EM_GAMEEVENT.FriendListSortOk, this);
		RegisterEventHandle(EM_GAMEEVENT.SendGiftsFriendOK, this);
		RegisterEventHandle(EM_GAMEEVENT.SendGiftsFriendNotOK, this);
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

		LoadingAnim.SetActive(true);
		m_ControlMgr.m_DBMgr.m_BagDB.F_GetBagList();
		m_ControlMgr.m_DBMgr.m_LvDB.F_GetFBFriendSort();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		switch (EventId)
		{
			case EM_GAMEEVENT.bagListOK:
			case EM_GAMEEVENT.GetSendGiftsOK:
				LoadingAnim.SetActive(false);
				ShowBagList();
				break;
			case EM_GAMEEVENT.bagListNotOK:
			case EM_GAMEEVENT.GetSendGiftsNotOK:
			case EM_GAMEEVENT.SendGiftsFriendNotOK:
				LoadingAnim.SetActive(false);
				break;
			case EM_GAMEEVENT.FriendListSortOk:
				ShowGiftsList();
				break;
			case EM_GAMEEVENT.SendGiftsFriendOK:
				// The friends sent to are done with: the send list starts empty again.
				LoadingAnim.SetActive(false);
				CleanAllGiftsScr();
				break;
			case EM_GAMEEVENT.EscCloseAlert:
				OnClickClose();
				break;
		}
	}

	/// <summary>
	/// A row's claim: type 0 takes the gift (or agrees), 1 refuses it.
	/// </summary>
	public void GetBouns(string Id, int type)
	{
		LoadingAnim.SetActive(true);
		m_ControlMgr.m_DBMgr.m_BagDB.F_GetGiftById(Id, type, true);
	}

	public void OnAddGifts(string PlayerID)
	{
		m_SendList.Add(PlayerID);
		m_nowSendNumGo = m_SendList.Count;
	}

	public void OnRemoveGifts(string PlayerID)
	{
		m_SendList.Remove(PlayerID);
		m_nowSendNumGo = m_SendList.Count;
	}

	void OnClickSend()
	{
		if (m_SendList.Count > 0)
		{
			LoadingAnim.SetActive(true);
			m_ControlMgr.m_DBMgr.m_FriendGiftDB.F_SendFriendGift(string.Join(",", m_SendList.ToArray()));
			m_ControlMgr.m_PhoneHelper.GetSocialTrackSendGift();
		}
	}

	void OnClickClose()
	{
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
		{
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
		}
		UnregisterObjEvent(this);
		m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("FBHead", true);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
		CleanAllBagScr();
		CleanAllGiftsScr();
	}

	/// <summary>
	/// Rebuilds the gift rows from the bag list, one row 100 below the other from y 150.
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
			FriendInfo_pre scr = temp.GetComponent<FriendInfo_pre>();
			scr.F_initBagInfo(i, gameObject);
			scr.F_StartGetIcon();
			m_BagInfoScr.Add(scr);
		}
	}

	/// <summary>
	/// One row per game friend, none selected; every friend may be chosen.
	/// </summary>
	void ShowGiftsList()
	{
		CleanAllGiftsScr();
		for (int i = 0; i < m_ControlMgr.m_DBMgr.m_LvDB.V_FBFriendSortNum; i++)
		{
			LevelDB.FBFriendSort friend = m_ControlMgr.m_DBMgr.m_LvDB.F_GetFriendSortByIndex(i);
			GameObject temp = (GameObject)Instantiate(GiftsItemObj);
			temp.name = "Gifts_" + i;
			temp.transform.parent = GiftsListRoot;
			temp.transform.localScale = new Vector3(1, 1, 1);
			temp.transform.localPosition = new Vector3(0, m_ListStartY - m_ItemH * i, -1);
			GiftsInfo_pre scr = temp.GetComponent<GiftsInfo_pre>();
			scr.F_initGiftsInfo(friend.FBID, friend.FBID, friend.nick, gameObject);
			scr.F_StartGetIcon();
			m_GiftsInfoScr.Add(scr);
		}
		m_nowSendNum = m_GiftsInfoScr.Count;
	}

	void CleanAllBagScr()
	{
		for (int i = 0; i < m_BagInfoScr.Count; i++)
		{
			Destroy(m_BagInfoScr[i].gameObject);
		}
		m_BagInfoScr.Clear();
	}

	void CleanAllGiftsScr()
	{
		for (int i = 0; i < m_GiftsInfoScr.Count; i++)
		{
			Destroy(m_GiftsInfoScr[i].gameObject);
		}
		m_GiftsInfoScr.Clear();
		m_SendList.Clear();
		m_nowSendNumGo = 0;
		m_nowSendNum = 0;
	}
}
