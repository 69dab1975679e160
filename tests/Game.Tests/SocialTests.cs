using System.IO;
using UnityEngine;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// Settings' Facebook button signs in; the next start restores the session, loads the player as
	/// a Facebook player (nickname and friends) and reaches the slot machine with the name shown.
	/// </summary>
	[Fact]
	public void SigningInWithFacebookIsKeptForTheNextStart()
	{
		Program host = StartTests.Boot();
		host.Execute("wait 15");
		host.Execute("click GameView.OnClickSetting");
		host.Execute("click SettingSelPanel2_pre.OnClickSetting");
		string guest = host.Execute("wait 1");
		host.Execute("click SettingGame_pre.OnClickFB");
		host.Server.Stop();

		string data = Engine.PersistentDataPath;
		host = new Program(data, Path.Combine(data, "replies"));
		string start = host.Execute("wait 15");
		host.Execute("click GameView.OnClickSetting");
		host.Execute("click SettingSelPanel2_pre.OnClickSetting");
		string signedIn = host.Execute("wait 1");
		host.Server.Stop();

		Assert.Contains("Alert/Setting/AccountStr: ID: 1001", guest);
		Assert.Contains("[scene Game]", start);
		Assert.Contains("Alert/Setting/AccountStr: Local Player", signedIn);
	}

	/// <summary>
	/// In the lobby the friends window signs in, lists the Facebook friends to invite, and the
	/// invite goes to the server, whose bonus is added to the coins.
	/// </summary>
	[Fact]
	public void InvitingTheFacebookFriendsPaysTheServersBonus()
	{
		Program host = StartTests.Boot("inviteFriends.xml", "<root><result bonus=\"2000\"/></root>");
		host.Execute("wait 15");
		StartTests.Lobby(host);
		host.Execute("click GoldGiftsFriendBox_pre.OnClickFriend");
		host.Execute("click InviteSystem_pre.OnClickInviteFriend");
		string friends = host.Execute("click InviteSystem_pre.OnClickInviteFriend");
		host.Execute("click InviteSystem_pre.OnClickInvite");
		string invited = host.Execute("wait 3");
		host.Server.Stop();

		Assert.Contains("InviteListRoot/Invite_0/InviteName: Friend One", friends);
		Assert.Contains("InviteListRoot/Invite_1/InviteName: Friend Two", friends);
		Assert.Contains("inviteFriends", host.Server.Requests);
		Assert.DoesNotContain("InviteName", invited);
		Assert.Contains("TopBar/GoldNum: 7,000", invited);
		Assert.Equal(7000, host.Server.Player.Coins);
	}

	/// <summary>
	/// An invite the server refuses (a reply without result) is refused on the client: the friends
	/// window goes back to its Facebook panel, and the coins stay.
	/// </summary>
	[Fact]
	public void AnInviteTheServerRefusesLeavesTheCoins()
	{
		Program host = StartTests.Boot("inviteFriends.xml", "<root/>");
		host.Execute("wait 15");
		StartTests.Lobby(host);
		host.Execute("click GoldGiftsFriendBox_pre.OnClickFriend");
		host.Execute("click InviteSystem_pre.OnClickInviteFriend");
		host.Execute("click InviteSystem_pre.OnClickInviteFriend");
		host.Execute("click InviteSystem_pre.OnClickInvite");
		string refused = host.Execute("wait 3");
		InviteSystem_pre invite = Object.FindObjectOfType<InviteSystem_pre>();
		host.Server.Stop();

		Assert.True(invite.FbPanel.activeSelf);
		Assert.Contains("TopBar/GoldNum: 5,000", refused);
		Assert.Equal(5000, host.Server.Player.Coins);
	}

	/// <summary>
	/// The gifts window lists the bag and the game friends; a gift collected in the lobby pays the
	/// server's coins and leaves the list; in the slot machine a request refused leaves it too, and a
	/// gift sent to a chosen friend empties the send list.
	/// </summary>
	[Fact]
	public void GiftsAreCollectedRefusedAndSent()
	{
		Program host = StartTests.Boot(
			"getBagList.xml", "<root><bags><bag id=\"5\" type=\"2\" name=\"Friend One\" msg=\"sent you coins\" btn=\"Collect\"/>" +
				"<bag id=\"6\" type=\"7\" name=\"Friend Two\" msg=\"asks for coins\" btn=\"Agree\" btn2=\"Refuse\"/></bags></root>",
			"getBagGift.xml", "<root><result plg=\"6000\"/></root>",
			"getFriendsList.xml", "<root><player sort=\"1\" vipid=\"0\" aid=\"0\" lvl=\"12\" exp=\"0\" acc=\"Friend One\"/></root>");
		host.Execute("wait 15");
		StartTests.Lobby(host);
		host.Execute("click GoldGiftsFriendBox_pre.OnClickGiftsSystem");
		string open = host.Execute("wait 1");
		host.Execute("click FriendInfo_pre.OnClickCollect");
		string collected = host.Execute("wait 3");
		host.Execute("click GiftSystem_pre.OnClickClose");
		host.Execute("click MissionBox_pre.OnClick");
		host.Execute("wait 3");
		host.Execute("click GoldGiftFriendBoxGame_pre.OnClickGiftsSystem");
		host.Execute("wait 1");
		host.Execute("click FriendInfo_pre.OnClickDisagree");
		string refused = host.Execute("wait 1");
		host.Execute("click GiftsInfo_pre.OnClickAdd");
		host.Execute("click GiftSystem_pre.OnClickSend");
		string sent = host.Execute("wait 1");
		host.Server.Stop();

		Assert.Contains("BagListRoot/Bag_0/BagSendName: Friend One", open);
		Assert.Contains("BagListRoot/Bag_1/BagSendName: Friend Two", open);
		Assert.Contains("GiftsListRoot/Gifts_0/GiftsName: Friend One", open);
		Assert.Contains("BagListRoot/Bag_0/BagSendName: Friend Two", collected);
		Assert.Contains("ScenceView/TopBar/GoldNum: 6,000", collected);
		Assert.Contains("[scene Game]", refused);
		Assert.DoesNotContain("BagSendName", refused);
		Assert.Contains("sendFriendGift", host.Server.Requests);
		Assert.DoesNotContain("GiftsName", sent);
	}

	/// <summary>
	/// The level bar's history lists the player's past races. The server opens a race: the countdown
	/// and pool show, the drawer's rank and reward tabs list the winners, the countdown (past the
	/// panel's 20-second refresh) ends and tells the race is over, and the result the server then
	/// reports shows after the next spin, its reward and VIP bonus added to the coins.
	/// </summary>
	[Fact]
	public void ARaceRunsFromItsOpeningThroughTheRankingToItsResult()
	{
		Program host = StartTests.Boot(
			"istournament.xml", "<result isopen=\"1\"/>",
			"tournament.xml", "<result tid=\"7\" times=\"600\" time=\"30\" players=\"120\" pool=\"250,000\" rank=\"0,1,250000,Alice,2001,1|0,2,180000,You,1001,0\"/>",
			"tournament_more.xml", "<result winplayers=\"0,1,250000,50000,Alice,2001,1|0,2,180000,30000,You,1001,0\" history=\"\" range=\"Gold league\"/>",
			"spin/01_nowin.xml", "<root><result icons=\"3,6,2,4,5,1,7,8,9,2,3,4,1,9,6\" win=\"0\" line=\"\" special=\"\" plg=\"{coins}\" exp=\"{exp}\" cutexp=\"{exp}\"/></root>",
			"getPlayerWins.xml", "<player highwin=\"0\" ration=\"0\" freespin=\"0\" game=\"0\" t_win=\"0\" expup=\"0\" ntlvlbonus=\"0\" ntlvlbet=\"2\" t_history=\"1,WonderlandParty,2,30000,May 1\"/>");
		host.Execute("wait 15");
		host.Execute("click LvExpShow_pre.OnClick");
		host.Execute("wait 1");
		string history = host.Execute("click LvExpShow_pre.OnClickHistory");
		string open = host.Execute("wait 11");
		host.Execute("click RaceMorePanel_pre.OnClickMore");
		host.Execute("wait 1");
		host.Execute("click RaceMorePanel_pre.OnClickRank");
		string rank = host.Execute("wait 1");
		string reward = host.Execute("click RaceMorePanel_pre.OnClickReward");
		File.WriteAllText(Path.Combine(Engine.PersistentDataPath, "replies", "istournament.xml"),
			"<result isopen=\"0\" rank=\"2\" score=\"180000\" bonus=\"30000\" level=\"WonderlandParty\" vipbonus=\"3000\" plg=\"{coins}\"/>");
		string end = host.Execute("wait 30");
		host.Execute("click OnlyEndRace_pre.OnClickBackGame");
		host.Execute("click GameConsole_pre.OnClickSpin");
		host.Execute("click GameConsole_pre.OnClickedSpinRelease");
		string result = host.Execute("wait 8");
		host.Execute("click EndHasBonus_pre.OnClickShowBonus");
		string paid = host.Execute("wait 10");
		host.Server.Stop();

		Assert.Contains("LvExp/History/ListRoot/HistoryBox_0/RankNum: Rank 2", history);
		Assert.Contains("Race/NoFBLogin/GameRewardPool: 250,000", open);
		Assert.Contains("Rank/ListRoot/RankBox_0/NickName: Alice", rank);
		Assert.Contains("Rank/ListRoot/RankBox_1/NickName: You", rank);
		Assert.Contains("Reward/ListRoot/RewardBox_0/rewardNum: 50000", reward);
		Assert.Contains("Reward/RaceLevel: Gold league", reward);
		Assert.Contains("[alert RaceEndOnly]", end);
		Assert.Contains("[alert RaceEndIsWin]", result);
		Assert.Contains("Alert/RaceEndIsWin/rankNum: 2", result);
		Assert.Contains("Alert/RaceEndIsWin/AllBonus: 33,000", result);
		Assert.Contains("Console/GoldNum: 37,980", paid);
		Assert.Equal(37980, host.Server.Player.Coins);
	}

	/// <summary>
	/// The Top 100 window opens on the level board of this week; its clicks switch to the best-win
	/// board and to all time, each from the server's lists, with the player's own row and VIP levels;
	/// a board without the player's row shows none and throws nothing.
	/// </summary>
	[Fact]
	public void TheTop100BoardsAndPeriodsAreSwitched()
	{
		string Board(string name, string value, string period) =>
			"<" + name + period + "><player sort=\"1\" id=\"2001\" aid=\"0\" " + value + " acc=\"" + name + period + "\" vipid=\"3\"/>" +
			"<self sort=\"20\" id=\"1001\" aid=\"0\" " + value + " acc=\"You\" vipid=\"2\"/></" + name + period + ">";
		Program host = StartTests.Boot("getPlayerRank.xml", "<root>" + Board("rank_lvl", "lvl=\"58\"", "_week") +
			Board("rank_win", "win=\"900\"", "_week") + Board("rank_win", "win=\"2500000\"", "") + "</root>");
		host.Execute("wait 15");
		host.Execute("click GameView.OnClickSetting");
		host.Execute("click SettingSelPanel2_pre.OnClickRank");
		string level = host.Execute("wait 1");
		string win = host.Execute("click Top100_pre.OnClickWin");
		string allTime = host.Execute("click Top100_pre.OnClickAll");
		StringWriter errors = new StringWriter();
		TextWriter console = System.Console.Error;
		System.Console.SetError(errors);
		host.Execute("click Top100_pre.OnClickRatio");
		System.Console.SetError(console);
		host.Server.Stop();

		Assert.Contains("top_0/UserName: rank_lvl_week", level);
		Assert.Contains("top_0/UserLevel: 58", level);
		Assert.Contains("top_0/UserName: rank_win_week", win);
		Assert.Contains("top_0/UserName: rank_win", allTime);
		Assert.Contains("top_0/UserLevel: 2,500,000", allTime);
		Assert.Contains("TopInfoSelf_pre/RankNum: 20", allTime);
		Assert.Contains("top_0/VipLv: VIP 3", level);
		Assert.Contains("TopInfoSelf_pre/VipLv: VIP 2", level);
		Assert.DoesNotContain("Exception", errors.ToString());
	}
}
