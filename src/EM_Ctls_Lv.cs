/// <summary>
/// Feature switch ids of the server's ctrls list, passed to LevelDB.F_CtrlsInfo(int); constants,
/// so they pass as int. FirstBacke is the first-pay offer (ScenceView checks 10 for it) and
/// NoLimitDayBonuse the daily bonus (4).
/// </summary>
public static class EM_Ctls_Lv
{
	public const int NoLimitDayBonuse = 4;
	public const int FirstBacke = 10;
}
