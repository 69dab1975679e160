/// <summary>
/// The pay lines of the 5x3 panel: the cells each line runs through, left to right. No pack or
/// config file holds them, so they are a fixed table. Cells are numbered as the reels number them:
/// column by column, three to a column, the lowest row first (cell 1 is the middle of column 0).
/// </summary>
public class RuleConfig
{
	private static readonly string[] m_RuleList =
	{
		"1,4,7,10,13", "2,5,8,11,14", "0,3,6,9,12", "2,4,6,10,14", "0,4,8,10,12",
		"2,5,7,11,14", "0,3,7,9,12", "1,3,6,9,13", "1,5,8,11,13", "1,3,7,9,13",
		"1,5,7,11,13", "2,4,8,10,14", "0,4,7,10,12", "2,4,7,10,14", "0,4,6,10,12",
		"1,4,8,10,13", "1,4,6,10,13", "2,3,8,9,14", "0,5,6,11,12", "1,3,8,9,13",
		"1,5,6,11,13", "2,5,6,11,14", "0,3,8,9,12", "2,3,6,9,14", "0,5,8,11,12",
		"1,3,6,10,14", "1,5,8,10,12", "2,4,6,9,13", "0,4,7,11,14", "2,5,7,9,12",
		"2,4,8,11,14", "0,4,6,9,12", "1,5,8,11,14", "1,3,6,9,12", "2,5,8,10,14",
		"0,3,6,10,12", "2,4,7,10,13", "0,4,7,10,13", "1,4,7,10,14", "1,4,7,10,12",
		"2,5,8,10,13", "0,3,6,10,13", "1,4,8,11,14", "1,4,6,9,12", "2,4,7,11,14",
		"0,4,7,9,12", "1,5,8,10,13", "1,3,6,10,13", "2,4,8,10,13", "0,4,6,10,13",
	};

	/// <summary>
	/// Line ids start at 1 (0 is the server's id for position wins, which carry their own cells).
	/// </summary>
	public string F_GetRuleInfoById(int RuleId)
	{
		return m_RuleList[RuleId - 1];
	}
}
