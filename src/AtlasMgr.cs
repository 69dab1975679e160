using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds NGUI atlases from textures (a resource pack's art, downloaded pictures), keeps them by
/// key with a tag so a window can free its own set, and puts them on sprites. The kept atlases sit
/// on the DataMgr object, so they last across scenes until freed.
/// </summary>
public class AtlasMgr
{
	private class AtlasInfo
	{
		public UIAtlas Atlas;
		public string Tag;
	}

	private Dictionary<string, AtlasInfo> m_AtlasDic = new Dictionary<string, AtlasInfo>();

	/// <summary>
	/// The kept atlas of the key, or null.
	/// </summary>
	public UIAtlas F_IsResInResDic(string Key)
	{
		AtlasInfo info;
		if (m_AtlasDic.TryGetValue(Key, out info) && info.Atlas != null)
		{
			return info.Atlas;
		}
		return null;
	}

	public bool F_IsImgInResDic(string Key, string AtlasName)
	{
		return F_IsResInResDic(Key) != null;
	}

	/// <summary>
	/// An animation atlas: the texture cut into the frames the model atlas names, kept by key.
	/// </summary>
	public UIAtlas F_ChangeAnimFromTexture2d(Texture2D Tex, string Key, UIAtlas ModelAtlas, string Tag = "")
	{
		UIAtlas atlas = F_IsResInResDic(Key);
		if (atlas == null)
		{
			atlas = F_KeepAtlas(Key, Tex, ModelAtlas != null ? ModelAtlas.GetListOfSprites() : new List<string>(), Tag);
		}
		return atlas;
	}

	/// <summary>
	/// Shows the whole texture on the sprite through an atlas of one sprite named by the key.
	/// </summary>
	public void F_ChangeImageAtlasFromResPack(UISprite Sprite, string Key, Texture2D Tex, string AtlasName, string Tag)
	{
		UIAtlas atlas = F_IsResInResDic(Key);
		if (atlas == null)
		{
			atlas = F_KeepAtlas(Key, Tex, new List<string> { Key }, Tag);
		}
		Sprite.atlas = atlas;
		Sprite.spriteName = Key;
	}

	public void F_ChangeImageFromTexture2d(UISprite Sprite, Texture2D Tex, string Key, string AtlasName, string Tag)
	{
		F_ChangeImageAtlasFromResPack(Sprite, Key, Tex, AtlasName, Tag);
	}

	/// <summary>
	/// Puts the kept atlas of the key on the sprite, when there is one.
	/// </summary>
	public void F_ChangeImageAtlas(UISprite Sprite, string Key, string AtlasName, string Tag)
	{
		UIAtlas atlas = F_IsResInResDic(Key);
		if (atlas != null)
		{
			Sprite.atlas = atlas;
			Sprite.spriteName = Key;
		}
	}

	/// <summary>
	/// Shows another texture on the sprite under its sprite name; the atlas belongs to the sprite
	/// and goes with it.
	/// </summary>
	public void F_ChangeImageTexture(UISprite Sprite, Texture2D Tex)
	{
		UIAtlas atlas = F_CreateAtlas(Sprite.gameObject.name + "Atlas", Tex, new List<string> { Sprite.spriteName });
		atlas.transform.parent = Sprite.transform;
		Sprite.atlas = atlas;
	}

	/// <summary>
	/// Frees every kept atlas with the tag; IfUnload also unloads the assets no longer used.
	/// </summary>
	public void F_DelResByTagetStr(string Tag, bool IfUnload)
	{
		foreach (KeyValuePair<string, AtlasInfo> item in new List<KeyValuePair<string, AtlasInfo>>(m_AtlasDic))
		{
			if (item.Value.Tag == Tag)
			{
				m_AtlasDic.Remove(item.Key);
				if (item.Value.Atlas != null)
				{
					Object.Destroy(item.Value.Atlas.gameObject);
				}
			}
		}
		if (IfUnload)
		{
			Resources.UnloadUnusedAssets();
		}
	}

	private UIAtlas F_KeepAtlas(string Key, Texture2D Tex, List<string> SpriteNames, string Tag)
	{
		UIAtlas atlas = F_CreateAtlas(Key, Tex, SpriteNames);
		atlas.transform.parent = ViewBase.m_ControlMgr.transform;
		AtlasInfo info = new AtlasInfo();
		info.Atlas = atlas;
		info.Tag = Tag;
		m_AtlasDic[Key] = info;
		return atlas;
	}

	private UIAtlas F_CreateAtlas(string Name, Texture2D Tex, List<string> SpriteNames)
	{
		UIAtlas atlas = new GameObject(Name).AddComponent<UIAtlas>();
		atlas.spriteMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
		atlas.spriteMaterial.mainTexture = Tex;
		foreach (string spriteName in SpriteNames)
		{
			UIAtlas.Sprite sprite = new UIAtlas.Sprite();
			sprite.name = spriteName;
			atlas.spriteList.Add(sprite);
		}
		return atlas;
	}
}
