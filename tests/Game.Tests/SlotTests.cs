/*
 * Plays the Game scene through host commands with spin answers replaced, then checks coins, labels
 * and live engine objects. Start boots with the replies and waits 15 seconds to reach the machine;
 * Spin presses and releases the spin button and waits; Spins counts the logged spin requests.
 * Result wraps reel attributes into a spin answer, and most expected coin counts are traced as
 * 5,000 less 20 per paid spin plus the win. Live, ShownIcons and LitBoxes read objects directly,
 * and two tests write an edited copy of the shipped pack to the data folder with OwnPack before
 * the machine is reached.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The slot machine's jobs, played through the Host's Game scene with the server stand-in's spin
/// replies (cost 20 a spin: 20 lines at bet 1; the player starts with 5,000 coins).
/// </summary>
public class SlotTests
{
	static string Result(string attributes)
	{
		// Callers give the attributes already quoted; plg="{coins}" is appended after them.
		return "<root><result " + attributes + " plg=\"{coins}\"/></root>";
	}

	static readonly string NoWin = Result("icons=\"3,6,2,4,5,1,7,8,9,2,3,4,1,9,6\" win=\"0\" line=\"\" special=\"\"");

	static Program Start(params string[] replies)
	{
		Program host = StartTests.Boot(replies);
		host.Execute("wait 15");
		return host;
	}

	static string Spin(Program host, float seconds)
	{
		host.Execute("click GameConsole_pre.OnClickSpin");
		host.Execute("click GameConsole_pre.OnClickedSpinRelease");
		// Formatted with the invariant culture so a fraction keeps its point, as in "wait 0.5",
		// even while a test has set de-DE, where it would read "0,5".
		return host.Execute("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	static int Spins(Program host)
	{
		return host.Server.Requests.Count(r => r == "spin");
	}

	static T Live<T>() where T : Component
	{
		// Returns the first live component of that type that Unity finds.
		return (T)Object.FindObjectOfType(typeof(T));
	}

	/// <summary>The icons the reels show, column by column, lowest row first (the reply's order).</summary>
	static string ShownIcons()
	{
		List<string> icons = new List<string>();
		// Rows are ordered by GameObject name; within a row only sprites whose y, added to the
		// row's, lies within 200 of zero count as shown, taken lowest first.
		foreach (Slots_RowPre row in Object.FindObjectsOfType(typeof(Slots_RowPre)).Cast<Slots_RowPre>().OrderBy(r => r.gameObject.name))
		{
			icons.AddRange(row.GetComponentsInChildren<UISprite>()
				.Where(s => Mathf.Abs(row.transform.localPosition.y + s.transform.localPosition.y) < 200)
				.OrderBy(s => s.transform.localPosition.y).Select(s => s.spriteName));
		}
		return string.Join(",", icons);
	}

	/// <summary>The shipped pack with one of its settings changed, downloaded into the data folder.</summary>
	static void OwnPack(string setting, string changed)
	{
		// The pack is edited as text: Replace changes every occurrence, and if setting is not
		// found the pack is written unchanged.
		string pack = File.ReadAllText(Path.Combine(Engine.AssetsRoot, "StreamingAssets", "ms", "WonderlandParty.assetbundle"));
		// CreateDirectory does nothing when the folder already exists, so the write can go ahead
		// either way.
		Directory.CreateDirectory(Path.Combine(Engine.PersistentDataPath, "ms"));
		File.WriteAllText(Path.Combine(Engine.PersistentDataPath, "ms", "WonderlandParty.assetbundle"), pack.Replace(setting, changed));
	}

	[Fact]
	public void BetPlusAndMinusStepThroughTheLevelsBetsAndTheSpinCostsLinesTimesBet()
	{
		Program host = Start("spin/01_nowin.xml", NoWin);
		string screen = host.Execute("click GameConsole_pre.OnClickAdd");
		// Bet 2 on 20 lines gives a total of 40; the newline keeps 2 from matching 20.
		Assert.Contains("Console/Bet: 2\n", screen);
		Assert.Contains("Console/TotalBet: 40\n", screen);
		screen = host.Execute("click GameConsole_pre.OnClickAdd");
		Assert.Contains("Console/Bet: 5\n", screen);
		Assert.Contains("Console/TotalBet: 100\n", screen);
		// Past the level's top bet (getPlayerInfo bet="1,2,5") the bet wraps to the lowest, and back.
		screen = host.Execute("click GameConsole_pre.OnClickAdd");
		Assert.Contains("Console/Bet: 1\n", screen);
		Assert.Contains("Console/TotalBet: 20\n", screen);
		screen = host.Execute("click GameConsole_pre.OnClickMinus");
		// Minus wraps the other way, from 1 back to the top bet 5.
		Assert.Contains("Console/Bet: 5\n", screen);
		screen = host.Execute("click GameConsole_pre.OnClickMinus");
		Assert.Contains("Console/Bet: 2\n", screen);
		Assert.Contains("Console/TotalBet: 40\n", screen);

		screen = Spin(host, 10);
		host.Server.Stop();
		// The spin is charged at the bet left on the console: 20 lines at 2 cost 40, taking 5,000
		// to 4,960.
		Assert.Equal(4960, host.Server.Player.Coins);
		Assert.Contains("Console/GoldNum: 4,960\n", screen);
	}

	[Fact]
	public void ADecimalBetIsReadAndChargedAlikeWhereTheDecimalSeparatorIsAComma()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// de-DE writes decimals with a comma while the replies keep points; the finally block puts
		// the culture back even when an assertion fails.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			string player = File.ReadAllText(Path.Combine(ServerReplies(), "getPlayerInfo.xml")).Replace("bet=\"1,2,5\"", "bet=\"0.5,1,2\"");
			string loading = File.ReadAllText(Path.Combine(ServerReplies(), "getLoadingInfo.xml")).Replace("bet=\"1,2,5\"", "bet=\"0.5,1,2\"");
			Program host = Start("getPlayerInfo.xml", player, "getLoadingInfo.xml", loading, "spin/01_nowin.xml", NoWin);
			// Minus from bet 1 goes to the lowest, 0.5; 20 lines at 0.5 make 10, charged in full:
			// 5,000 to 4,990.
			Assert.Contains("Console/TotalBet: 10\n", host.Execute("click GameConsole_pre.OnClickMinus"));
			Spin(host, 10);
			host.Server.Stop();
			Assert.Equal(4990, host.Server.Player.Coins);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void ASpinStopsTheReelsOnTheServersIconsAndCountsEachLineWin()
	{
		// Line 1 (cells 1,4,7) pays 50 for three 5s, line 3 (cells 0,3,6) pays 20 for three 2s.
		const string icons = "2,5,3,2,5,1,2,5,8,9,7,4,1,3,9";
		Program host = Start("spin/01_linewin.xml", Result("icons=\"" + icons + "\" win=\"70\" line=\"1,5,3,50|3,2,3,20\" special=\"\""));
		string screen = Spin(host, 5);
		// 5,000 less 20 plus the win of 70 is 5,050, the server's count right after the spin.
		Assert.Equal(5050, host.Server.Player.Coins);
		Assert.Equal(icons, ShownIcons());
		List<string> lines = new List<string>();
		// Twenty samples half a second apart cover ten seconds, so both lines' displays can be
		// caught in turn.
		for (int i = 0; i < 20; i++)
		{
			screen = host.Execute("wait 0.5");
			// Each sample joins its SlotLine lines with spaces, so an id and the bonus after it
			// sit in one string; the space after the id keeps 1 from matching 10.
			lines.Add(string.Join(" ", screen.Split('\n').Where(l => l.Contains("SlotLine"))));
		}
		host.Server.Stop();
		Assert.Contains(lines, l => l.Contains("SlotLineIdLab: 1 ") && l.EndsWith("SlotLineBonusLab: 50"));
		Assert.Contains(lines, l => l.Contains("SlotLineIdLab: 3 ") && l.EndsWith("SlotLineBonusLab: 20"));
		Assert.Contains("Console/WinNum: 70\n", screen);
		Assert.Contains("Console/GoldNum: 5,050\n", screen);
		Assert.DoesNotContain("[alert", screen);
	}

	[Fact]
	public void HoldingSpinOpensAutoSpinAndFiveRunsFiveSpinsThenStops()
	{
		Program host = Start("spin/01_nowin.xml", NoWin);
		GameConsole_pre console = Live<GameConsole_pre>();
		Assert.False(console.AutoSpinPlane.activeSelf);
		host.Execute("click GameConsole_pre.OnClickSpin");
		// Held 1.2 seconds without release, the button is expected to open the auto-spin panel.
		host.Execute("wait 1.2");
		Assert.True(console.AutoSpinPlane.activeSelf);
		host.Execute("click GameConsole_pre.OnClickedSpinRelease");
		string screen = host.Execute("click GameConsole_pre.OnClick5");
		Assert.False(console.AutoSpinPlane.activeSelf);
		Assert.Contains("Console/AutoSpinNum: 5\n", screen);
		// Sixty seconds in all leave room for the five spins; 5 × 20 coins take 5,000 to 4,900,
		// and the counter label is gone when they end.
		host.Execute("wait 40");
		screen = host.Execute("wait 20");
		host.Server.Stop();
		Assert.Equal(5, Spins(host));
		Assert.DoesNotContain("AutoSpinNum", screen);
		Assert.Contains("Console/GoldNum: 4,900\n", screen);
	}

	[Fact]
	public void FreeSpinsAwardedByScattersPlayByThemselvesToTheirSummary()
	{
		string folder = Path.Combine(ServerReplies(), "spin");
		Program host = Start("spin/01.xml", File.ReadAllText(Path.Combine(folder, "04_freespins.xml")),
			"spin/02.xml", File.ReadAllText(Path.Combine(folder, "05_freespin.xml")),
			"spin/03.xml", File.ReadAllText(Path.Combine(folder, "06_freespin_end.xml")));
		// Three answers for three spins: one pressed, the other two expected to play as free spins
		// without a press.
		Spin(host, 6);
		// The scatter award (special "0,13,0_7_14") lights the boxes over cells 0, 7 and 14.
		Assert.Equal(new[] { 0, 7, 14 }, LitBoxes());
		string screen = host.Execute("wait 6");
		Assert.Contains("[alert NewFreeSpin]", screen);
		host.Execute("click MessageBox_pre.OnClickClose");
		screen = host.Execute("wait 30");
		Assert.Contains("[alert FreeSpinEnd]", screen);
		Assert.Contains("FreeSpinEnd/FreeTime: 2 free spins\n", screen);
		Assert.Contains("FreeSpinEnd/WinGold: 50\n", screen);
		Assert.Contains("FreeSpin/FreeNumLab: 2\n", screen);
		host.Execute("click FreeSpinEnd_pre.OnClickClose");
		screen = host.Execute("wait 8");
		host.Server.Stop();
		Assert.Equal(3, Spins(host));
		// One paid spin of 20 plus the free spins' 50: 5,000 − 20 + 50 = 5,030.
		Assert.Equal(5030, host.Server.Player.Coins);
		Assert.Contains("Console/GoldNum: 5,030\n", screen);
		Assert.DoesNotContain("[alert", screen);
	}

	[Fact]
	public void ABigWinOpensTheBigWinWindowAndCountsTheWinAfterIt()
	{
		Program host = Start("spin/01_bigwin.xml", Result("icons=\"3,7,2,4,7,1,6,7,8,2,7,4,1,3,9\" win=\"100\" line=\"1,7,4,100\" special=\"\""));
		string screen = Spin(host, 12);
		Assert.Contains("[alert BigWinEff]", screen);
		Assert.Contains("BigWinEff/WinNum: 100\n", screen);
		// The count-up has ended (its tween's AnimEnd), so one close ends the window.
		host.Execute("click BigWinNew_pre.OnClickClose");
		screen = host.Execute("wait 8");
		host.Server.Stop();
		Assert.DoesNotContain("[alert", screen);
		Assert.Contains("Console/WinNum: 100\n", screen);
		// 5,000 − 20 + 100 = 5,080.
		Assert.Contains("Console/GoldNum: 5,080\n", screen);
		Assert.Equal(5080, host.Server.Player.Coins);
	}

	[Fact]
	public void ALevelUpOpensItsWindowAndCountsTheLevelsBonusIntoTheCoins()
	{
		Program host = Start("spin/01_levelup.xml", Result("icons=\"3,6,2,4,5,1,7,8,9,2,3,4,1,9,6\" win=\"0\" line=\"\" special=\"\" isLvlUp=\"1\""));
		string screen = Spin(host, 10);
		Assert.Contains("[alert PlayerLvUp]", screen);
		Assert.Contains("PlayerLvUp/LvNum: 2\n", screen);
		host.Execute("click PlayerLevelUp_pre.OnClickShowBonus");
		screen = host.Execute("wait 8");
		host.Server.Stop();
		Assert.DoesNotContain("[alert", screen);
		Assert.Contains("LvExp/LvNum: 2\n", screen);
		// 5,000 less the spin's 20, plus the level's bonus of 1,000 (getSlotLvlUp lvbonus).
		Assert.Equal(5980, host.Server.Player.Coins);
		Assert.Contains("Console/GoldNum: 5,980\n", screen);
	}

	[Fact]
	public void AHeldWildPropUsedOnASpinPlaysItsRoundsOverTheServersWildsAndTheMachineGoesOn()
	{
		Program host = StartTests.Boot("spin/01_nowin.xml", NoWin);
		// Set after Boot and before the wait, so the game shows one wild held when it reaches the
		// machine.
		host.Server.Player.Props[1001] = 1;
		string screen = host.Execute("wait 15");
		Assert.Contains("GameView/PropObj/WildNum: 1\n", screen);
		host.Execute("click PropPanel_pre.OnClickWild");
		host.Execute("click PropTips_pre.OnClickClose");
		Spin(host, 15);
		// The server uses the prop (wilds on cells 1, 4, 7): the rounds end lit on those cells, each marked by the prop's wild.
		Assert.Equal(0, host.Server.Player.Props[1001]);
		// Three cells lit and three clones of the prop's wild animation, one for each of the three
		// wild cells.
		Assert.Equal(3, Object.FindObjectsOfType(typeof(SlotsIcon_pre)).Cast<SlotsIcon_pre>().Count(i => i.PropWildLight.activeSelf));
		Assert.Equal(3, Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Count(t => t.name == "PropWildAnimPre5_3(Clone)"));
		screen = Spin(host, 10);
		host.Server.Stop();
		Assert.Equal(2, Spins(host));
		Assert.Contains("GameView/PropObj/WildNum: 0\n", screen);
		// Both spins are charged, though the first used the prop: 5,000 − 2 × 20 = 4,960.
		Assert.Contains("Console/GoldNum: 4,960\n", screen);
	}

	[Fact]
	public void AScatterTurntableShowsTheServersPrizesSpinsAndCountsItsPrizeIntoTheCoins()
	{
		// Result 3 of the prizes 10..50 (each twice on the wheel): the wheel stops on 40, the spin's win.
		Program host = StartTests.Boot("spin/01_turntable.xml", Result("icons=\"13,2,3,4,5,6,7,13,9,10,1,2,3,4,13\" win=\"40\" line=\"\" special=\"\" play=\"37:3_10,20,30,40,50\""));
		// The data folder's copy of the pack turns the turntable on, written before the wait that
		// reaches the machine.
		OwnPack("TurntableType=\"\"", "TurntableType=\"1\"");
		host.Execute("wait 15");
		string screen = Spin(host, 16);
		Assert.Contains("[alert TurntableScattar]", screen);
		Assert.Contains("TurntableScattar/TurntableList3: 40\n", screen);
		// 40 is expected at places 3 and 8, five apart, once for each of its two places on the
		// wheel's ten.
		Assert.Contains("TurntableScattar/TurntableList8: 40\n", screen);
		host.Execute("click TurntableScattar_pre.OnClickSpin");
		screen = host.Execute("wait 30");
		host.Server.Stop();
		Assert.DoesNotContain("[alert", screen);
		Assert.Contains("Console/WinNum: 40\n", screen);
		// 5,000 − 20 + 40 = 5,020.
		Assert.Contains("Console/GoldNum: 5,020\n", screen);
		Assert.Equal(5020, host.Server.Player.Coins);
	}

	[Fact]
	public void AScatterSpeedUpCountedToThreeWithOneScatterOnTheReelsLetsTheNextSpinGoOn()
	{
		Program host = StartTests.Boot("spin/01_nowin.xml", Result("icons=\"13,2,3,4,5,6,7,8,9,10,1,2,3,4,5\" win=\"0\" line=\"\" special=\"\""));
		// Turns the speed-up on with ScattarNum 3, while the reply puts a single 13 on the reels.
		OwnPack("speedUp=\"\" speedSound=\"\" speedFiveSound=\"\" ScattarNum=\"0\" speedUpType=\"\" firstSpeedUp=\"\"",
			"speedUp=\"SpeedUp\" speedSound=\"\" speedFiveSound=\"\" ScattarNum=\"3\" speedUpType=\"\" firstSpeedUp=\"FirstSpeedUp\"");
		host.Execute("wait 15");
		Spin(host, 15);
		string screen = Spin(host, 15);
		host.Server.Stop();
		// Both spins must reach the server and be charged, 5,000 − 40 = 4,960, so the second spin
		// is not held up.
		Assert.Equal(2, Spins(host));
		Assert.Contains("Console/GoldNum: 4,960\n", screen);
	}

	static string ServerReplies()
	{
		// Walks up from the test's base directory and returns the first replies folder found; with
		// none it returns null, and the callers' Path.Combine then throws ArgumentNullException.
		for (DirectoryInfo dir = new DirectoryInfo(System.AppContext.BaseDirectory); dir != null; dir = dir.Parent)
		{
			string folder = Path.Combine(dir.FullName, "stubs", "GameServer", "replies");
			if (Directory.Exists(folder))
			{
				return folder;
			}
		}
		return null;
	}

	/// <summary>The cells whose win boxes are lit (SlotsWinLineMgr makes one box per cell, in cell order).</summary>
	static int[] LitBoxes()
	{
		Transform winLine = Live<SlotsWinLineMgr>().transform;
		List<int> lit = new List<int>();
		// cell counts only children named BoxEffList0(Clone), so other children of the win-line
		// object do not shift the cell numbers; the active ones give the lit cells.
		int cell = 0;
		for (int i = 0; i < winLine.childCount; i++)
		{
			if (winLine.GetChild(i).name == "BoxEffList0(Clone)")
			{
				if (winLine.GetChild(i).gameObject.activeSelf)
				{
					lit.Add(cell);
				}
				cell++;
			}
		}
		return lit.ToArray();
	}
}
