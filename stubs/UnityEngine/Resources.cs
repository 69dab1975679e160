// Stand-in for UnityEngine.Resources: loads <AssetsRoot>/Resources/<path>.* from disk.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string full = Path.Combine(Engine.AssetsRoot, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
			{
				if (file.EndsWith(".meta"))
				{
					continue;
				}
				Object asset = Engine.F_MakeAsset(Path.GetFileNameWithoutExtension(file), Path.GetExtension(file), File.ReadAllBytes(file), systemTypeInstance);
				if ((object)asset != null)
				{
					return asset;
				}
			}
			return null;
		}

		/// <summary>
		/// Does nothing here; Unity's call unloads assets nothing references.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}
}
