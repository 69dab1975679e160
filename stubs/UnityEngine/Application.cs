// Stand-in for UnityEngine.Application: paths, platform, scene loading and quitting, run by the host.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		internal static string s_PendingLevel;
		internal static string s_LoadedLevel = "";

		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(Engine.PersistentDataPath);
				return Engine.PersistentDataPath;
			}
		}

		public static string streamingAssetsPath
		{
			get { return Path.Combine(Engine.AssetsRoot, "StreamingAssets"); }
		}

		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsEditor : RuntimePlatform.LinuxPlayer; }
		}

		public static string loadedLevelName
		{
			get { return s_LoadedLevel; }
		}

		public static void LoadLevel(string name)
		{
			s_PendingLevel = name;
		}

		public static void Quit()
		{
			Engine.s_QuitRequested = true;
		}

		/// <summary>
		/// Here this only prints the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}
}
