/// <summary>
/// Google Play Games achievements and leaderboards. Off Android there is no Games service: the
/// calls only log.
/// </summary>
public class GoogleServerHelper
{
	public enum EM_AchievementsId
	{
		HighestLevel,
		BestWin,
		BestWinRatio,
		BestTournamentWin,
		VipLevel1,
		VipLevel10,
		Spin100,
		freeSpin10,
		bonusGame10,
		bigWin5,
		megaWin5
	}

	public void F_UnlockAchievement(EM_AchievementsId Id)
	{
		Debuger.Log("Unlock achievement " + Id);
	}

	/// <summary>
	/// One step of an achievement that takes several (spins, wins, games).
	/// </summary>
	public void F_AddAchievement(EM_AchievementsId Id)
	{
		Debuger.Log("Add achievement " + Id);
	}

	public void F_SetLeaderBoardsValue(EM_AchievementsId Id, long Value)
	{
		Debuger.Log("Leaderboard " + Id + " = " + Value);
	}
}
