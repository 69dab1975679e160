// Stand-in for the game server's shop and bag actions: what the player buys with diamonds, collects or claims changes the in-memory player.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;

namespace GameServer
{
	/// <summary>
	/// getDiamPurchase, getCard, getFund, getBagList, getBagGift, getAdBonus, inviteFriends, the timed
	/// collect (getSlotClaim, getSlotDynamicInfo) and the daily bonus (getPlayerDaily) answer from their
	/// reply files as the others do, and also take the diamonds a purchase costs and add what it gives,
	/// so the player's coins, diamonds and props stay those that later replies report. A purchase the
	/// diamonds do not cover answers &lt;root/&gt; (no result). A reply file without the node that is
	/// booked (a refusal) is answered as the file holds it, with nothing booked.
	/// </summary>
	public partial class Server
	{
		private static bool F_IsAccountAction(string action)
		{
			return action == "getDiamPurchase" || action == "getCard" || action == "getFund" || action == "getBagList"
				|| action == "getBagGift" || action == "getAdBonus" || action == "inviteFriends" || action == "getSlotClaim"
				|| action == "getSlotDynamicInfo" || action == "getPlayerDaily";
		}

		private string F_Account(string action, NameValueCollection fields)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(F_ReadReply((action == "getDiamPurchase" ? "getLoadingInfo" : action == "getBagGift" ? "getBagList" : action) + ".xml"));
			switch (action)
			{
				case "getDiamPurchase":
					return F_DiamPurchase(doc, fields["prop"], fields["item"]);
				case "getCard":
					return F_Card(doc, fields["action"], fields["card"]);
				case "getFund":
					return F_Fund(doc, fields["action"]);
				case "getBagList":
					foreach (XmlElement bag in doc.SelectNodes("root/bags/bag"))
					{
						if (Player.BagsTaken.Contains(bag.GetAttribute("id")))
						{
							bag.ParentNode.RemoveChild(bag);
						}
					}
					return doc.OuterXml;
				case "getBagGift":
					return F_BagGift(doc, fields["bid"], fields["type"]);
				case "getSlotClaim":
				case "getSlotDynamicInfo":
					return F_Claim(doc, fields["stu"] == "1");
				case "getPlayerDaily":
					return F_DayBonus(doc, fields["stu"] == "1");
				default:
					// getAdBonus, inviteFriends: the video's or the invite's bonus is the player's.
					XmlElement result = (XmlElement)doc.SelectSingleNode("root/result");
					if (result != null)
					{
						Player.Coins += long.Parse(result.GetAttribute("bonus"), CultureInfo.InvariantCulture);
					}
					return doc.OuterXml;
			}
		}

		/// <summary>The item of the loading reply's mall for that prop: its diamonds are taken, its number of props added.</summary>
		private string F_DiamPurchase(XmlDocument loading, string prop, string item)
		{
			foreach (XmlElement row in loading.SelectNodes("root/mall/item"))
			{
				int diam = int.Parse(row.GetAttribute("diam"));
				if (((XmlElement)row.ParentNode).GetAttribute("prop") == prop && row.GetAttribute("id") == item && diam <= Player.Diamonds)
				{
					int id = int.Parse(prop);
					int num;
					Player.Props.TryGetValue(id, out num);
					Player.Diamonds -= diam;
					Player.Props[id] = num + int.Parse(row.GetAttribute("num"));
					// num is the number bought: the client adds it to the props it holds.
					return "<root><result diam=\"" + Player.Diamonds + "\" prop=\"" + id + "\" num=\"" + row.GetAttribute("num") + "\"/></root>";
				}
			}
			return "<root/>";
		}

		/// <summary>Action 0 buys the card with diamonds, 1 collects its coins once; the bought card is told in cards/info.</summary>
		private string F_Card(XmlDocument doc, string action, string cardId)
		{
			XmlElement cards = (XmlElement)doc.SelectSingleNode("root/cards");
			if (cards == null)
			{
				return doc.OuterXml;
			}
			long bonus = 0;
			foreach (XmlElement card in cards.SelectNodes("card"))
			{
				if (card.GetAttribute("id") != cardId)
				{
					continue;
				}
				if (action == "0" && int.Parse(card.GetAttribute("diam")) <= Player.Diamonds)
				{
					Player.Diamonds -= int.Parse(card.GetAttribute("diam"));
					Player.Card = int.Parse(cardId);
					Player.CardCollected = false;
				}
				else if (action == "1" && Player.Card.ToString() == cardId && !Player.CardCollected)
				{
					bonus = long.Parse(card.GetAttribute("bonus"));
					Player.Coins += bonus;
					Player.CardCollected = true;
				}
			}
			((XmlElement)doc.SelectSingleNode("root/player")).SetAttribute("bonus", bonus.ToString());
			if (Player.Card != 0)
			{
				XmlElement info = doc.CreateElement("info");
				info.SetAttribute("card", Player.Card.ToString());
				info.SetAttribute("duration", ((XmlElement)cards.SelectSingleNode("card[@id='" + Player.Card + "']")).GetAttribute("duration"));
				info.SetAttribute("collect", Player.CardCollected ? "1" : "0");
				cards.PrependChild(info);
			}
			return doc.OuterXml;
		}

		/// <summary>
		/// The reply file is the fund on offer (&lt;fund&gt;&lt;item&gt;&lt;day/&gt;*&lt;/item&gt;&lt;/fund&gt;), the
		/// query's answer until it is bought. Action 1 buys it with diamonds; then its day 1 can be
		/// collected once (action 2), as fund/info tells. Buy and collect answer inside root.
		/// </summary>
		private string F_Fund(XmlDocument doc, string action)
		{
			XmlElement fund = doc.DocumentElement;
			XmlElement item = (XmlElement)fund.SelectSingleNode("item");
			if (item == null)
			{
				return doc.OuterXml;
			}
			if (action == "1" && !Player.Fund && int.Parse(item.GetAttribute("diam")) <= Player.Diamonds)
			{
				Player.Diamonds -= int.Parse(item.GetAttribute("diam"));
				Player.Fund = true;
			}
			else if (action == "2" && Player.Fund && !Player.FundCollected)
			{
				XmlElement day = (XmlElement)item.SelectSingleNode("day[@index='1']");
				Player.Coins += long.Parse(day.GetAttribute("coin"));
				Player.Diamonds += int.Parse(day.GetAttribute("diam"));
				string props = string.Empty;
				foreach (string prop in day.GetAttribute("props").Split(','))
				{
					string[] part = prop.Split('*');
					int num;
					Player.Props.TryGetValue(int.Parse(part[0]), out num);
					Player.Props[int.Parse(part[0])] = num + int.Parse(part[1]);
					props += (props.Length > 0 ? "," : string.Empty) + prop;
				}
				Player.FundCollected = true;
				XmlElement rewards = doc.CreateElement("rewards");
				rewards.SetAttribute("gold", Player.Coins.ToString());
				rewards.SetAttribute("diam", Player.Diamonds.ToString());
				rewards.SetAttribute("props", props);
				fund.PrependChild(rewards);
			}
			else if (action != null)
			{
				return "<root/>";
			}
			if (Player.Fund)
			{
				XmlElement info = doc.CreateElement("info");
				info.SetAttribute("max_collect", "1");
				info.SetAttribute("collects", Player.FundCollected ? "1" : string.Empty);
				fund.InsertBefore(info, item);
			}
			return action == null ? doc.OuterXml : "<root>" + doc.OuterXml + "</root>";
		}

		/// <summary>
		/// The timed collect (playerclaim): lasttime is the seconds of the game clock since the last
		/// collect, at most claimtime (all of it before the first). A collect (stu 1) pays onegold for
		/// each onetime passed and starts again from 0; with nothing passed it pays 0 (the client's
		/// "already collected").
		/// </summary>
		private string F_Claim(XmlDocument doc, bool collect)
		{
			XmlElement claim = (XmlElement)doc.SelectSingleNode("root/playerclaim");
			int claimTime = int.Parse(claim.GetAttribute("claimtime"));
			int passed = Player.LastClaim < 0 ? claimTime : Math.Min(claimTime, (int)(UnityEngine.Time.time - Player.LastClaim));
			long bonus = 0;
			if (collect)
			{
				bonus = passed / int.Parse(claim.GetAttribute("onetime")) * long.Parse(claim.GetAttribute("onegold"));
				if (bonus > 0)
				{
					Player.Coins += bonus;
					Player.LastClaim = UnityEngine.Time.time;
					passed = 0;
				}
				claim.SetAttribute("stu", "1");
			}
			claim.SetAttribute("lasttime", passed.ToString());
			claim.SetAttribute("bonus", bonus.ToString());
			return doc.OuterXml;
		}

		/// <summary>The daily bonus (playersignin@bonus): a collect (stu 1) pays it once; other answers tell 0.</summary>
		private string F_DayBonus(XmlDocument doc, bool collect)
		{
			XmlElement signin = (XmlElement)doc.SelectSingleNode("root/playersignin");
			long bonus = 0;
			if (collect && !Player.DayBonusTaken)
			{
				bonus = long.Parse(signin.GetAttribute("bonus"));
				Player.Coins += bonus;
				Player.DayBonusTaken = true;
			}
			signin.SetAttribute("bonus", bonus.ToString());
			return doc.OuterXml;
		}

		/// <summary>
		/// A gift of the bag list or of the loading reply's win node leaves the bag; type 0 takes it
		/// and its value, coins, is added. The answer is getBagGift's reply file (plg: the coins after);
		/// an error reply refuses the claim, and the gift stays.
		/// </summary>
		private string F_BagGift(XmlDocument bags, string bid, string type)
		{
			string reply = F_ReadReply("getBagGift.xml");
			XmlDocument loading = new XmlDocument();
			loading.LoadXml(F_ReadReply("getLoadingInfo.xml"));
			foreach (XmlDocument doc in new XmlDocument[] { bags, loading })
			{
				foreach (XmlElement bag in doc.SelectNodes("root/bags/bag|root/win/bag"))
				{
					long value;
					if (bag.GetAttribute("id") == bid && !Player.BagsTaken.Contains(bid) && !F_IsError(reply))
					{
						Player.BagsTaken.Add(bid);
						if (type == "0" && long.TryParse(bag.GetAttribute("value"), out value))
						{
							Player.Coins += value;
						}
					}
				}
			}
			return reply;
		}
	}
}
