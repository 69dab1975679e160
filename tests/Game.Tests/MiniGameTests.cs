using Xunit;

public class MiniGameTests
{
	/// <summary>A spin that awards the mini-game (result@game), three bonus icons on the reels.</summary>
	const string MiniGameSpin = "<root><result icons=\"12,6,2,4,5,1,7,12,9,2,3,4,1,9,12\" win=\"0\" line=\"\" special=\"0,12,0_7_14\" game=\"1\" plg=\"{coins}\" exp=\"{exp}\" cutexp=\"{exp}\"/></root>";

	/// <summary>
	/// The spin opens the level's bonus scene (no gametype: Redouble); the start button asks the
	/// server for the game (picks 100, 200, 300, x2), three boxes reveal the picks, the multiplier
	/// turns their sum into the total, and back in Game
	/// the win popup shows the total while the coins are the server's.
	/// </summary>
	[Fact]
	public void TheMiniGameThatASpinAwardsPaysItsPicksTimesTheMultiplierIntoTheCoins()
	{
		Program host = StartTests.Boot("spin/01_minigame.xml", MiniGameSpin);
		host.Server.Player.Coins = 10000;
		host.Execute("wait 15");
		host.Execute("click GameConsole_pre.OnClickSpin");
		host.Execute("click GameConsole_pre.OnClickedSpinRelease");
		string bonus = host.Execute("wait 20");
		host.Execute("click GameBaseStart_pre.OnClickStart");
		host.Execute("wait 1");
		host.Execute("click MiniPlayMgr.OnClickBox");
		host.Execute("click MiniPlayMgr.OnClickBox");
		string picked = host.Execute("click MiniPlayMgr.OnClickBox");
		string total = host.Execute("wait 2");
		string back = host.Execute("wait 5");
		host.Server.Stop();

		Assert.Contains("[scene Redouble]", bonus);
		Assert.Contains("MiniGame/MulitInfo/AddMulit: x2", picked);
		Assert.Contains("MiniGame/ScoreInfo/AllScoreLab: 600\n", picked);
		// The multiplier has flown onto the score, which now shows the total, still in the bonus scene.
		Assert.Contains("[scene Redouble]", total);
		Assert.Contains("MiniGame/ScoreInfo/AllScoreLab: 1,200\n", total);
		Assert.Contains("[scene Game]", back);
		Assert.Contains("Alert/SurperWinEff/WinNum: 1,200", back);
		Assert.Contains("Console/GoldNum: 11,180", back);
		Assert.Equal(11180, host.Server.Player.Coins);
	}
}
