using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The string tables in Assets/Resources/Config, one "id&lt;TAB&gt;text" line per string:
/// StringConfig for the texts the code asks by id, ErrorConfig for the "title^body" of each error
/// id that an errInfo alert shows (the two sets of ids overlap, e.g. 50002).
/// </summary>
public class StringConfig
{
	private Dictionary<int, string> m_StrDic = F_LoadTable("Config/StringConfig");
	private Dictionary<int, string> m_ErrDic = F_LoadTable("Config/ErrorConfig");

	/// <summary>
	/// The text of the id, or an empty string when the table has none.
	/// </summary>
	public string F_GetStrById(int Id)
	{
		return F_GetStr(m_StrDic, Id);
	}

	public string F_GetErrStrById(int Id)
	{
		return F_GetStr(m_ErrDic, Id);
	}

	private static string F_GetStr(Dictionary<int, string> Table, int Id)
	{
		string str;
		if (Table.TryGetValue(Id, out str))
		{
			return str;
		}
		Debuger.LogError("No string " + Id);
		return string.Empty;
	}

	private static Dictionary<int, string> F_LoadTable(string ResPath)
	{
		Dictionary<int, string> table = new Dictionary<int, string>();
		TextAsset text = (TextAsset)Resources.Load(ResPath, typeof(TextAsset));
		foreach (string line in text.text.Split('\n'))
		{
			string[] item = line.TrimEnd('\r').Split(new char[] { '\t' }, 2);
			if (item.Length == 2)
			{
				table[int.Parse(item[0])] = item[1];
			}
		}
		return table;
	}
}
