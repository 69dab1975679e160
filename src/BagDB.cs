using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The player's bag: the gifts waiting to be claimed (listed by the gift windows), the start-game
/// bags of the loading reply's "win" node, and the coins a watched video pays.
/// </summary>
public class BagDB : DataBase
{
	/// <summary>
	/// One gift in the bag. Type is an EM_BonusStyle value; an FBId of "0" means no Facebook sender.
	/// </summary>
	public class BagBonus
	{
		public int Type;
		public string Id = string.Empty;
		public string FBId = "0";
		public string NumID = string.Empty;
		public string SendName = string.Empty;
		public string Time = string.Empty;
		public string BagBG = string.Empty;
		public string Rate = string.Empty;
		public string Value = string.Empty;
		public string Msg = string.Empty;
		public string Btn = string.Empty;
		public string Btn2 = string.Empty;
	}

	private XmlDocument m_xmlDoc = new XmlDocument();

	private List<BagBonus> m_BagBonusList = new List<BagBonus>();

	private List<BagBonus> m_StartGameBagList = new List<BagBonus>();

	private int m_AdCoins;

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

	/// <summary>The coins a watched video gives.</summary>
	public int V_AdCoins
	{
		get { return m_AdCoins; }
	}

	/// <summary>The gifts in the bag.</summary>
	public List<BagBonus> V_BagBonusList
	{
		get { return m_BagBonusList; }
	}

	/// <summary>The start-game gifts; the lobby removes the first once it is taken.</summary>
	public List<BagBonus> V_StartGameBagList
	{
		get { return m_StartGameBagList; }
	}

	public int V_StartGameBagNum
	{
		get { return m_StartGameBagList.Count; }
	}

	/// <summary>
	/// The id of the first start-game bag, the one the lobby claims next; empty when none is left.
	/// </summary>
	public string V_StartGameBagID
	{
		get { return m_StartGameBagList.Count > 0 ? m_StartGameBagList[0].Id : string.Empty; }
	}

	/// <summary>
	/// The gift at that place in the bag list, or null past its end.
	/// </summary>
	public BagBonus F_GetRankByIndex(int index)
	{
		if (index >= 0 && index < m_BagBonusList.Count)
		{
			return m_BagBonusList[index];
		}
		return null;
	}

	/// <summary>
	/// Asks for the gifts in the bag.
	/// </summary>
	public void F_GetBagList()
	{
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(BagList_CallBack);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getBagList", null, func);
	}

	/// <summary>
	/// Reply "root/bags" holding one "bag" node a gift; a reply without "bags" is a failure.
	/// </summary>
	private void BagList_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);
		XmlNode bagsNode = m_xmlDoc.SelectSingleNode("root/bags");
		if (bagsNode == null)
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.bagListNotOK);
			return;
		}
		m_BagBonusList.Clear();
		foreach (XmlNode node in bagsNode.SelectNodes("bag"))
		{
			m_BagBonusList.Add(ReadBag(node));
		}
		m_ControlMgr.m_DBMgr.m_LvDB.V_BagNum = m_BagBonusList.Count;
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.bagListOK);
	}

	/// <summary>
	/// Takes a gift: type 0 takes the gift (or agrees to a request), 1 refuses it. A claim of the
	/// gifts window (isGift) is answered by GetSendGiftsOK/NotOK, the others by GetBagOK/NotOK.
	/// </summary>
	public void F_GetGiftById(string id, int type, bool isGift = false)
	{
		NetManager.RequestCallbackStringTable func = delegate(string xml) { GetGift_CallBack(xml, id, isGift); };
		Hashtable tem = new Hashtable();
		tem.Add("bid", id);
		tem.Add("type", type);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getBagGift", tem, func);
	}

	/// <summary>
	/// Reply "root/result" with @plg, the player's coins after the claim. The claimed gift leaves
	/// the bag list; the start-game list is left to the lobby, which removes its first entry itself.
	/// </summary>
	private void GetGift_CallBack(string xml, string id, bool isGift)
	{
		m_xmlDoc.LoadXml(xml);
		XmlNode resultNode = m_xmlDoc.SelectSingleNode("root/result");
		if (resultNode == null)
		{
			m_ControlMgr.m_EventMgr.SendEvent(isGift ? EM_GAMEEVENT.GetSendGiftsNotOK : EM_GAMEEVENT.GetBagNotOK);
			return;
		}
		m_BagBonusList.RemoveAll(delegate(BagBonus bag) { return bag.Id == id; });
		m_ControlMgr.m_DBMgr.m_LvDB.V_BagNum = m_BagBonusList.Count;
		int addCoin = (int)(long.Parse(resultNode.Attributes["plg"].Value) - m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint);
		if (addCoin > 0)
		{
			m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPointOnly(addCoin);
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, addCoin, true);
		}
		m_ControlMgr.m_EventMgr.SendEvent(isGift ? EM_GAMEEVENT.GetSendGiftsOK : EM_GAMEEVENT.GetBagOK);
	}

	/// <summary>
	/// The loading reply's "win" node: one "bag" node per bag the player gets on starting the game.
	/// </summary>
	public void StartGameBagInfo_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);
		m_StartGameBagList.Clear();
		foreach (XmlNode node in m_xmlDoc.SelectNodes("win/bag"))
		{
			m_StartGameBagList.Add(ReadBag(node));
		}
	}

	/// <summary>
	/// The coins for a watched video: only the amount is kept; the ad window adds it to the balance when collected.
	/// </summary>
	public void F_GetADCoins()
	{
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(ADCoins_CallBack);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getAdBonus", null, func);
	}

	/// <summary>
	/// Reply "root/result" with @bonus. A failed reply shows the ad window's error panel (code 2).
	/// </summary>
	private void ADCoins_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);
		XmlNode resultNode = m_xmlDoc.SelectSingleNode("root/result");
		if (resultNode == null)
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.MoneyNotEnoughAd, 2);
			return;
		}
		m_AdCoins = int.Parse(resultNode.Attributes["bonus"].Value);
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.AdVideoEndAddCoin);
	}

	/// <summary>
	/// A "bag" node: @id and @type are required, the rest default to empty ("0" for @fbid).
	/// </summary>
	private BagBonus ReadBag(XmlNode node)
	{
		BagBonus bag = new BagBonus();
		bag.Id = node.Attributes["id"].Value;
		bag.Type = int.Parse(node.Attributes["type"].Value);
		bag.FBId = ReadAttr(node, "fbid", "0");
		bag.NumID = ReadAttr(node, "num", string.Empty);
		bag.SendName = ReadAttr(node, "name", string.Empty);
		bag.Time = ReadAttr(node, "time", string.Empty);
		bag.BagBG = ReadAttr(node, "bg", string.Empty);
		bag.Rate = ReadAttr(node, "rate", string.Empty);
		bag.Value = ReadAttr(node, "value", string.Empty);
		bag.Msg = ReadAttr(node, "msg", string.Empty);
		bag.Btn = ReadAttr(node, "btn", string.Empty);
		bag.Btn2 = ReadAttr(node, "btn2", string.Empty);
		return bag;
	}

	private string ReadAttr(XmlNode node, string name, string def)
	{
		return node.Attributes[name] != null ? node.Attributes[name].Value : def;
	}
}
