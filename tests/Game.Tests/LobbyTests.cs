/*
 * Plays the lobby scene through the host's text commands: each test boots with some server replies
 * replaced, reaches the lobby through StartTests.Lobby, clicks or waits, then checks the screen
 * text and the requests the server logged. Replies are given in pairs, a reply's file name and
 * then the text to send, as every call here shows. WithSecondMachine builds such a text from a
 * shipped reply file, putting one more machine ahead of the first one listed. The server is
 * stopped before the assertions, and its Requests and Player are read afterwards.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	// A second machine, sorted first in the lobby, whose pack is not on disk but on the server.
	const string SecondMachine = "<slots sid=\"2\" name=\"SecondParty\" index=\"0\" rule=\"25\" icons=\"1,2,3,4,5,6,7,8,9,10\" free=\"0\" freenum=\"0\" freebonus=\"0\" game=\"0\" defBet=\"{bet}\" isOpen=\"1\" istm=\"0\" sv=\"1.0\" res=\"http://c.slotserver.example/ms/SecondParty.assetbundle\"/>";

	/// <summary>Starts with the given replies, reaches the slot machine, then loads the lobby as the code does.</summary>
	static Program Lobby(params string[] replies)
	{
		Program host = StartTests.Boot(replies);
		host.Execute("wait 15");
		StartTests.Lobby(host);
		return host;
	}

	// The server's default reply with the second machine listed before its first one.
	static string WithSecondMachine(string reply)
	{
		string text = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Engine.AssetsRoot), "stubs", "GameServer", "replies", reply));
		// IndexOf gives -1 when the file lists no machine, and Substring(0, -1) then throws
		// ArgumentOutOfRangeException; otherwise the new element, a newline and a tab go just
		// before the first one.
		int first = text.IndexOf("<slots ");
		return text.Substring(0, first) + SecondMachine + "\n\t" + text.Substring(first);
	}

	[Fact]
	public void TimedCollectAddsTheCoinsAndStartsTheCountdownAgain()
	{
		Program host = Lobby();
		string before = host.Execute("show");
		host.Execute("click CollectBox_pre.OnClick");
		string after = host.Execute("wait 3");
		// The countdown checks match only leading digits: 00:59:5 holds for any reading from
		// 00:59:50 to 00:59:59, and after these further 65 seconds the reading must have gone down
		// by a minute, not started over.
		host.Execute("wait 65");
		string synced = host.Execute("show");
		host.Server.Stop();
		Assert.Contains("[scene Scence]", before);
		Assert.Contains("CollectBox/ContionNum: Collect 1,000 coins", before);
		Assert.Contains("getSlotClaim", host.Server.Requests);
		// Collecting takes the player from the starting 5,000 coins to 6,000, the 1,000 the box
		// announced before the click; the label and the server's count must agree.
		Assert.Contains("TopBar/GoldNum: 6,000", after);
		Assert.Equal(6000, host.Server.Player.Coins);
		Assert.Contains("CollectBox/ContionNum: Next bonus in 00:59:5", after);
		// The lobby's minute sync keeps the countdown where it is.
		Assert.Contains("CollectBox/ContionNum: Next bonus in 00:58:5", synced);
	}

	[Fact]
	public void DailyBonusShowsTheDaysAndCollectsTheDaysBonus()
	{
		// The collect's answer: one day in a row.
		Program host = Lobby("getPlayerDaily.xml", "<root><playersignin bonus=\"1000\" gold=\"{coins}\" date=\"20240101\" time=\"3600\" " +
			"day=\"1_1_1_1_1000_1_0_0_0_0_0_0_0\" signin=\"1_0_0_0_0\" isCollect=\"1,1,1\" progress=\"5_0_1*1_1*1_1*1\"/></root>");
		// The sign button opens the days window; the collect click sends the request whose
		// replaced answer reports day 1 done, and reopening shows the window again for the checks
		// on the next day.
		host.Execute("click ScenceView.OnClickSign");
		string days = host.Execute("wait 1");
		host.Execute("click DayBouns_pre.OnClickCollect");
		string after = host.Execute("wait 6");
		host.Execute("click ScenceView.OnClickSign");
		host.Execute("wait 1");
		// Only the DayBouns2 window's lines are read here.
		string next = host.Execute("show Alert/DayBouns2");
		host.Server.Stop();
		Assert.Contains("[alert DayBouns2]", days);
		Assert.Contains("Day_1/DayNumStr: Day 1", days);
		Assert.Contains("Day_5/BonusStr: 5000", days);
		Assert.Contains("getPlayerDaily", host.Server.Requests);
		// No alert line after six seconds means the days window is expected to have closed after
		// the collect.
		Assert.DoesNotContain("[alert", after);
		Assert.Contains("TopBar/GoldNum: 6,000", after);
		Assert.Equal(6000, host.Server.Player.Coins);
		Assert.Contains("Day_1/Collected: []", next);
		Assert.Contains("Day_2/BackGround: [CanCollectBg]", next);
	}

	[Fact]
	public void TheJackpotBannerShowsEachNoticeInTurn()
	{
		Program host = Lobby("getJackpot.xml", "<root><pool id=\"1\" value=\"100,500,2000\"/><notice id=\"1\" type=\"1\" sid=\"1\" name=\"Alice\" bonus=\"5000\"/>" +
			"<notice id=\"2\" type=\"1\" sid=\"1\" name=\"Bob\" bonus=\"7000\"/></root>");
		// The two waits are timed so that the banner shows the first notice after 15 seconds and
		// has moved to the second 10 seconds later.
		string first = host.Execute("wait 15");
		string second = host.Execute("wait 10");
		host.Server.Stop();
		Assert.Contains("JackPot/JackPotName: Alice", first);
		Assert.Contains("JackPot/JackPotName: Bob", second);
	}

	[Fact]
	public void MachineEnteredFromItsTile()
	{
		Program host = Lobby();
		host.Execute("click MissionBox_pre.OnClick");
		string screen = host.Execute("wait 2");
		host.Server.Stop();
		Assert.Contains("[scene Game]", screen);
		// With the default replies the tile leads to the shipped machine, whose console is
		// expected to show 20 lines.
		Assert.Contains("Console/PlayLine: 20 lines", screen);
	}

	[Fact]
	public void PackDownloadedFromTheServerThenItsMachineEntered()
	{
		// The shipped pack's text is served as the second machine's download; the machine entered
		// afterwards is expected at 25 lines, as rule="25" in SecondMachine lists.
		string pack = File.ReadAllText(Path.Combine(Engine.AssetsRoot, "StreamingAssets", "ms", "WonderlandParty.assetbundle"));
		Program host = Lobby("getLoadingInfo.xml", WithSecondMachine("getLoadingInfo.xml"),
			"getSlotDynamicInfo.xml", WithSecondMachine("getSlotDynamicInfo.xml"), "SecondParty.assetbundle.xml", pack);
		// With the pack absent from the data folder, the tile's click is expected to ask before
		// downloading; the same click after the download enters the machine.
		string confirm = host.Execute("click MissionBox_pre.OnClick");
		host.Execute("click DownLoadConfirm_pre.OnClickYes");
		host.Execute("wait 1");
		// The download must land in an ms folder under the persistent data path, the place
		// SlotTests' OwnPack also writes packs to.
		bool onDisk = File.Exists(Path.Combine(Engine.PersistentDataPath, "ms", "SecondParty.assetbundle"));
		host.Execute("click MissionBox_pre.OnClick");
		string game = host.Execute("wait 2");
		host.Server.Stop();
		Assert.Contains("[alert DownLoadConfirm]", confirm);
		Assert.Contains("DownLoadConfirm/NameLab: SecondParty", confirm);
		Assert.Contains("SecondParty.assetbundle", host.Server.Requests);
		Assert.True(onDisk);
		Assert.Contains("[scene Game]", game);
		Assert.Contains("Console/PlayLine: 25 lines", game);
	}

	[Fact]
	public void PromotionOpenedFromItsBadge()
	{
		// time="3600" is expected to count down an hour: after the two-second wait the badge reads
		// 00:59:5x, and the window opened from it counts the same time.
		Program host = Lobby("getActivities.xml", "<root><activity eid=\"7\" index=\"1\" type=\"1\" img=\"\" btnbg=\"\" closebg=\"\" btn=\"0,0,200,80\" close=\"0,0,60,60\" eventValues=\"1_2\" time=\"3600\" timepos=\"0,-100\" rate=\"0\"/></root>");
		string badge = host.Execute("wait 2");
		string window = host.Execute("click ExpDouble_pre.OnClick");
		string closed = host.Execute("click ActiveInfo_pre.OnClickClose");
		host.Server.Stop();
		Assert.Contains("ExpDouble/CoolDown: 00:59:5", badge);
		Assert.Contains("[alert ActiveInfo]", window);
		Assert.Contains("ActiveInfo/CountDown: 00:59:5", window);
		Assert.DoesNotContain("[alert", closed);
	}

	[Fact]
	public void InboxListsTheNews()
	{
		Program host = Lobby();
		host.Execute("click ScenceView.OnClickSetting");
		string inbox = host.Execute("click SettingSelPanel_pre.OnClickInBox");
		host.Server.Stop();
		Assert.Contains("[alert InBox]", inbox);
		// No reply is replaced, so the welcome message comes from the server's default news.
		Assert.Contains("InBox/ListRoot/new_0/Title: Welcome", inbox);
		Assert.Contains("InBox/ListRoot/new_0/Info: Welcome to the slots!", inbox);
	}
}
