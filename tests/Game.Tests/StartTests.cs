/*
 * Boots the game host on a fresh temporary data folder whose reply files override the stub
 * server's, then checks start-up: reaching the slot machine with the server's coins, retrying
 * after an empty loading reply, and tolerating a fractional icon bonus. Boot and Lobby are shared
 * helpers for other test classes, and test parallelization is disabled so hosts run one at a time.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	/// <summary>A new data folder and, where given, reply files that replace the server's own.</summary>
	public static Program Boot(params string[] replies)
	{
		// A random folder name keeps each host's saved state apart from earlier runs.
		string data = Path.Combine(Path.GetTempPath(), "slotgame-tests", Path.GetRandomFileName());
		string folder = Path.Combine(data, "replies");
		Directory.CreateDirectory(folder);
		// Arguments come as name and content pairs; an odd trailing name is skipped, so three
		// arguments write only the first file.
		for (int i = 0; i + 1 < replies.Length; i += 2)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, replies[i])));
			File.WriteAllText(Path.Combine(folder, replies[i]), replies[i + 1]);
		}
		return new Program(data, folder);
	}

	/// <summary>Loads the lobby as the code loads it and returns its screen.</summary>
	public static string Lobby(Program host)
	{
		ViewBase.m_ControlMgr.m_DBMgr.F_ChangeScence("Scence", false, true, false);
		return host.Execute("wait 2");
	}

	[Fact]
	public void StartUpReachesTheSlotMachineWithTheServersCoins()
	{
		Program host = Boot();
		host.Server.Player.Coins = 12345;
		string screen = host.Execute("wait 15");
		host.Server.Stop();
		Assert.Contains("[scene Game]", screen);
		Assert.Contains("Console/GoldNum: 12,345", screen);
		Assert.Contains("Console/Bet: 1\n", screen);
	}

	[Fact]
	public void EmptyLoadingReplyShowsTheRetryAlertWhoseButtonRetries()
	{
		Program host = Boot("getLoadingInfo.xml", "<root></root>");
		string screen = host.Execute("wait 15");
		Assert.Contains("Connection lost", screen);
		Assert.DoesNotContain("[scene Game]", screen);

		// Removing the override lets the server's own loading reply answer the retry.
		File.Delete(Path.Combine(Engine.PersistentDataPath, "replies", "getLoadingInfo.xml"));
		host.Execute("click MessageBox_pre.OnClickClose");
		screen = host.Execute("wait 15");
		host.Server.Stop();
		Assert.Contains("[scene Game]", screen);
		Assert.Contains("Console/GoldNum: 5,000", screen);
	}

	[Fact]
	public void AFractionalIconBonusInTheMachineListStillReachesTheSlotMachine()
	{
		string loading = File.ReadAllText(Path.Combine(Engine.AssetsRoot, "..", "stubs", "GameServer", "replies", "getLoadingInfo.xml"));
		Program host = Boot("getLoadingInfo.xml", loading.Replace("sv=\"1.0\"", "sv=\"1.0\" ic_bonus=\"1.5\""));
		string screen = host.Execute("wait 15");
		host.Server.Stop();
		Assert.Contains("[scene Game]", screen);
	}
}
