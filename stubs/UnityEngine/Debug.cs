// Stand-in for UnityEngine.Debug: log lines go to the console only when Engine.Verbose is set.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void F_Write(string kind, object message)
		{
			if (Engine.Verbose)
			{
				Console.WriteLine(kind + (message == null ? "Null" : message.ToString()));
			}
		}

		public static void Log(object message)
		{
			F_Write("", message);
		}

		public static void LogWarning(object message)
		{
			F_Write("Warning: ", message);
		}

		public static void LogError(object message)
		{
			F_Write("Error: ", message);
		}
	}
}
