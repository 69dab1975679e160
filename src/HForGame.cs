/// <summary>
/// Game constants; activeType names activity types by their SettingDB index.
/// </summary>
public class HForGame
{
	public enum activeType
	{
		rounddouble = 14
	}
}
