// Stand-in for NGUI: a texture cut into named sprites; here the list of sprite names and the material.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name = "";
	}

	public Material spriteMaterial;

	public List<Sprite> spriteList = new List<Sprite>();

	public List<string> GetListOfSprites()
	{
		return spriteList.ConvertAll(s => s.name);
	}
}
