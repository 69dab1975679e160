using UnityEngine;
using System.Collections;
using System.Xml;

/// <summary>
/// Facebook friend invites and gifts sent to friends: both tell the server the friends' ids.
/// </summary>
public class FriendGiftDB : DataBase
{
	private XmlDocument m_xmlDoc = new XmlDocument();

	private bool m_IsFBFriendInvited = false;

	public override void F_InitData()
	{
	}

	protected override void CheckAllDataReal()
	{
	}

	public override void F_GetGameDataFromServer()
	{
	}

	public override void F_ReSetData()
	{
	}

	/// <summary>
	/// True once after an invite the server paid a bonus for; reading it clears it, so the lobby
	/// tells of that bonus only once.
	/// </summary>
	public bool V_IsFBFriendInvited
	{
		get
		{
			bool invited = m_IsFBFriendInvited;
			m_IsFBFriendInvited = false;
			return invited;
		}
	}

	/// <summary>
	/// Invites friends: ids is the comma list of the invited friends' Facebook ids.
	/// </summary>
	public void F_FBInviteFriend(string ids)
	{
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(FBInviteFriend_CallBack);
		Hashtable tem = new Hashtable();
		tem.Add("fbids", ids);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("inviteFriends", tem, func);
	}

	/// <summary>
	/// Reply "root/result" with @bonus, the coins paid for the invite (0 for none).
	/// </summary>
	private void FBInviteFriend_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);
		XmlNode resultNode = m_xmlDoc.SelectSingleNode("root/result");
		if (resultNode == null)
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.InviteSuccessNotOk);
			return;
		}
		int bonus = int.Parse(resultNode.Attributes["bonus"].Value);
		if (bonus > 0)
		{
			m_IsFBFriendInvited = true;
			m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPointOnly(bonus);
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, bonus, true);
		}
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.InviteSuccessOk);
	}

	/// <summary>
	/// Sends friends a gift: ids is the comma list of the friends' Facebook ids.
	/// </summary>
	public void F_SendFriendGift(string ids)
	{
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(SendFriendGift_CallBack);
		Hashtable tem = new Hashtable();
		tem.Add("fbids", ids);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("sendFriendGift", tem, func);
	}

	/// <summary>
	/// Reply "root/result" (no attributes read); anything else is a failure.
	/// </summary>
	private void SendFriendGift_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);
		if (m_xmlDoc.SelectSingleNode("root/result") == null)
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.SendGiftsFriendNotOK);
			return;
		}
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.SendGiftsFriendOK);
	}
}
