// Stand-in for NGUI: a text widget that keeps its text.
using System;
using UnityEngine;

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	/// <summary>
	/// The printed size in font-size units: no font is here, so each character counts one unit
	/// wide and each line one unit high.
	/// </summary>
	public Vector2 relativeSize
	{
		get
		{
			string[] lines = mText.Split('\n');
			int width = 0;
			foreach (string line in lines)
			{
				width = Math.Max(width, line.Length);
			}
			return new Vector2(width, lines.Length);
		}
	}
}
