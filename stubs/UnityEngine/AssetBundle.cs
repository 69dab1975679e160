// Stand-in for UnityEngine.AssetBundle: a plain XML pack listing text assets, blank textures and audio clips by name.
using System;
using System.Text;
using System.Xml;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		XmlElement m_Root;

		internal static AssetBundle F_Parse(string text)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(text);
				if (doc.DocumentElement == null || doc.DocumentElement.Name != "assetbundle")
				{
					return null;
				}
				AssetBundle bundle = new AssetBundle();
				bundle.m_Root = doc.DocumentElement;
				return bundle;
			}
			catch (XmlException)
			{
				return null;
			}
		}

		public Object Load(string name)
		{
			return Load(name, typeof(Object));
		}

		/// <summary>
		/// A texture entry yields a blank texture of the given size and an audio entry a clip
		/// without samples, unlike Unity, which loads the stored asset data.
		/// </summary>
		public Object Load(string name, Type type)
		{
			if (m_Destroyed)
			{
				return null;
			}
			foreach (XmlNode node in m_Root.ChildNodes)
			{
				XmlElement e = node as XmlElement;
				if (e == null || e.GetAttribute("name") != name)
				{
					continue;
				}
				Object asset = null;
				if (e.Name == "text")
				{
					asset = new TextAsset(name, Encoding.UTF8.GetBytes(e.InnerText));
				}
				else if (e.Name == "texture")
				{
					int w, h;
					int.TryParse(e.GetAttribute("width"), out w);
					int.TryParse(e.GetAttribute("height"), out h);
					asset = new Texture2D(w, h);
				}
				else if (e.Name == "audio")
				{
					asset = new AudioClip();
				}
				if ((object)asset != null && type.IsInstanceOfType(asset))
				{
					asset.name = name;
					return asset;
				}
			}
			return null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			m_Destroyed = true;
		}
	}
}
