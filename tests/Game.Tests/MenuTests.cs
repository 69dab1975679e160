/*
 * Covers the settings, rating, quit, escape, paytable and level-up windows, driven by the host's
 * click, esc, show and wait commands. InGame boots with the given replies and waits 15 seconds, by
 * which time these tests expect the slot screen. The escape test boots without waiting and so
 * starts on the login scene. The sound test runs a second Program on the first one's data folder
 * to check what was saved, and the paytable test reads page objects directly through Page.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static Program InGame(params string[] replies)
	{
		Program host = StartTests.Boot(replies);
		host.Execute("wait 15");
		return host;
	}

	[Fact]
	public void SoundSwitchedOffInTheSettingsIsSavedAndAppliedAtTheNextStart()
	{
		Program host = InGame();
		// Read while the first host runs: the second host is built on this same folder, so the
		// sound setting saved by the first is what it starts with.
		string data = Engine.PersistentDataPath;
		host.Execute("click GameView.OnClickSetting");
		host.Execute("click SettingSelPanel2_pre.OnClickSetting");
		string screen = host.Execute("click SettingGame_pre.OnClickSound");
		host.Execute("click SettingGame_pre.OnClickClose");
		host.Server.Stop();
		Assert.Contains("Alert/Setting/SoundStr: Off", screen);

		host = new Program(data, Path.Combine(data, "replies"));
		host.Execute("wait 15");
		host.Execute("click GameView.OnClickSetting");
		screen = host.Execute("click SettingSelPanel2_pre.OnClickSetting");
		host.Server.Stop();
		Assert.Contains("[scene Game]", screen);
		// After the restart both volumes must be 0, so switching sound off covers music and
		// effects alike.
		Assert.Equal(0f, ViewBase.m_ControlMgr.m_SoundMgr.V_BGSoundVolume);
		Assert.Equal(0f, ViewBase.m_ControlMgr.m_SoundMgr.V_EffSoundVolume);
		Assert.Contains("Alert/Setting/SoundStr: Off", screen);
		Assert.Contains("Alert/Setting/MIDStr: 1001", screen);
	}

	[Fact]
	public void ARatingTheServerRefusesAddsNoCoins()
	{
		// The rating bonus is answered with an error element; the test expects the matching
		// message, no window open after collecting, and the coins left at the starting 5,000.
		Program host = InGame("getReviewBonus.xml", "<root><error id=\"20003\"/></root>");
		host.Execute("click GameView.OnClickSetting");
		host.Execute("click SettingSelPanel2_pre.OnClickRate");
		host.Execute("click GoToRate_pre.OnClickOk");
		string refused = host.Execute("wait 1");
		host.Execute("click MessageBox_pre.OnClickClose");
		host.Execute("click RateUsGift_pre.OnClickCollect");
		string after = host.Execute("wait 5");
		host.Server.Stop();
		Assert.Contains("Already bought", refused);
		Assert.DoesNotContain("[alert", after);
		// The trailing newline keeps 5,000 from also matching a longer figure such as 5,000,000.
		Assert.Contains("TopBar/GoldNum: 5,000\n", after);
	}

	[Fact]
	public void QuitAskedOnTheSlotScreenEndsTheProgramOnYes()
	{
		Program host = InGame();
		string screen = host.Execute("click SlotsPanelMgr.OnClickBackChapter");
		Assert.Contains("[alert Quit]", screen);
		// Asking is not quitting: the request flag must stay false until Yes is clicked.
		Assert.False(Engine.QuitRequested);
		host.Execute("click QuitConfirm_pre.OnClickYes");
		host.Server.Stop();
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void EscapeClosesTheOpenWindowElseAsksToQuit()
	{
		// No wait after Boot, so the login scene is still showing and its help button opens the
		// contact window.
		Program host = StartTests.Boot();
		string screen = host.Execute("click UserLoginView.OnClickHelp");
		Assert.Contains("[alert ContactUs]", screen);
		// Three escapes in turn: the first closes the open window, the second, finding none, asks
		// to quit, and the third closes that question and leaves the program running on the login
		// scene.
		screen = host.Execute("esc");
		Assert.DoesNotContain("[alert", screen);
		screen = host.Execute("esc");
		Assert.Contains("[alert Quit]", screen);
		screen = host.Execute("esc");
		host.Server.Stop();
		Assert.Contains("[scene UserLogin]", screen);
		Assert.DoesNotContain("[alert", screen);
		Assert.False(Engine.QuitRequested);
	}

	[Fact]
	public void PaytablePagesTurnAndCloseBackToTheGameWithTheConsoleGreyedMeanwhile()
	{
		Program host = InGame();
		host.Execute("click PlayTableMgr.OnClickPlayTable");
		string console = host.Execute("show GameView/Console");
		// The wait's screen and the subtree listing are joined so one string holds both for the
		// checks below.
		string table = host.Execute("wait 2") + host.Execute("show GameView/PlayTable");
		Assert.Contains("GameView/Console/SpinBG: [spinNot]", console);
		Assert.Contains("GameView/Console/PlayTableBG: [PlayTableGray]", console);
		Assert.Contains("ChildRoot/MissionGroup_0/BGImg: [PlayTable1]", table);
		Assert.Contains("ChildRoot/MissionGroup_2/BGImg: [PlayTable3]", table);
		// A page whose LeftObj is active is the page on show; the test tracks the current page
		// this way.
		Assert.True(Page(0).LeftObj.activeSelf);

		host.Execute("click PlayTableSon_pre.OnClickRight");
		Assert.True(Page(1).LeftObj.activeSelf);
		Assert.False(Page(0).LeftObj.activeSelf);
		// With three pages, Left from page 1 goes to 0 and Left again wraps round to 2.
		host.Execute("click PlayTableSon_pre.OnClickLeft");
		host.Execute("click PlayTableSon_pre.OnClickLeft");
		Assert.True(Page(2).LeftObj.activeSelf);
		Assert.False(Page(1).LeftObj.activeSelf);

		host.Execute("click PlayTableSon_pre.OnClickBackToGame");
		table = host.Execute("wait 2") + host.Execute("show GameView/PlayTable");
		console = host.Execute("show GameView/Console");
		host.Server.Stop();
		// No MissionGroup_ line left means the pages are gone after going back, and the console
		// takes its normal sprites again.
		Assert.DoesNotContain("MissionGroup_", table);
		Assert.Contains("GameView/Console/SpinBG: [spin]", console);
		Assert.Contains("GameView/Console/PlayTableBG: [PlayTable]", console);
	}

	/// <summary>
	/// Looks pages up by GameObject name, MissionGroup_ followed by the index; when none matches it
	/// throws, so a missing page fails the test naming the index.
	/// </summary>
	static PlayTableSon_pre Page(int index)
	{
		foreach (PlayTableSon_pre page in UnityEngine.Object.FindObjectsOfType<PlayTableSon_pre>())
		{
			if (page.name == "MissionGroup_" + index)
			{
				return page;
			}
		}
		throw new InvalidOperationException("no page " + index);
	}

	[Fact]
	public void LevelUpThatOpensAMachineShowsItAndPlayWithoutItsPackGoesToTheLobby()
	{
		// Both replies are the shipped files edited as text: a JungleKing machine is put ahead of
		// the news, and the level-up answer names it in openLevel so the spin's level-up unlocks
		// it.
		string loading = File.ReadAllText(Path.Combine(Engine.AssetsRoot, "..", "stubs", "GameServer", "replies", "getLoadingInfo.xml"));
		string levelUp = File.ReadAllText(Path.Combine(Engine.AssetsRoot, "..", "stubs", "GameServer", "replies", "getSlotLvlUp.xml"));
		Program host = InGame(
			"getLoadingInfo.xml", loading.Replace("<news ", "<slots sid=\"2\" name=\"JungleKing\" index=\"2\" rule=\"20\" icons=\"1,2,3\" free=\"0\" freenum=\"0\" freebonus=\"0\" game=\"0\" defBet=\"1\" isOpen=\"1\" istm=\"0\" sv=\"1.0\" require=\"0\" ask=\"2\"/>\n<news "),
			"getSlotLvlUp.xml", levelUp.Replace("openLevel=\"\"", "openLevel=\"JungleKing\""),
			"spin/01_lvup.xml", "<root><result icons=\"3,6,2,4,5,1,7,8,9,2,3,4,1,9,6\" win=\"0\" line=\"\" special=\"\" plg=\"{coins}\" isLvlUp=\"1\"/></root>");
		host.Execute("click GameConsole_pre.OnClickSpin");
		host.Execute("click GameConsole_pre.OnClickedSpinRelease");
		string screen = host.Execute("wait 8");
		// Passing the screen as the message prints it when the level-up window is missing.
		Assert.True(screen.Contains("[alert PlayerLvUp]"), screen);
		host.Execute("click PlayerLevelUp_pre.OnClickShowBonus");
		screen = host.Execute("wait 5");
		Assert.Contains("[alert OpenNewMission]", screen);
		// Playing the unlocked machine, whose pack is not on disk, is expected to lead to the
		// lobby scene with no window open.
		host.Execute("click UnLockNewMission_pre.OnClickToPlay");
		screen = host.Execute("wait 5");
		host.Server.Stop();
		Assert.Contains("[scene Scence]", screen);
		Assert.DoesNotContain("[alert", screen);
	}
}
