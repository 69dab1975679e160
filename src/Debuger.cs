using UnityEngine;

/// <summary>
/// The game's log: passes to Debug only while EnableLog is on.
/// </summary>
public static class Debuger
{
	public static bool EnableLog = true;

	public static void Log(object Message)
	{
		if (EnableLog)
		{
			Debug.Log(Message);
		}
	}

	public static void LogWarning(object Message)
	{
		if (EnableLog)
		{
			Debug.LogWarning(Message);
		}
	}

	public static void LogError(object Message)
	{
		if (EnableLog)
		{
			Debug.LogError(Message);
		}
	}
}
