// Stand-in for the Facebook SDK's MiniJSON: parses and writes JSON by handing on to LitJson.
using System.Collections.Generic;
using LitJson;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		/// <summary>
		/// Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, integers long,
		/// other numbers double, as MiniJSON gives them.
		/// </summary>
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			return Convert(JsonMapper.ToObject(json));
		}

		public static string Serialize(object obj)
		{
			return JsonMapper.ToJson(obj);
		}

		static object Convert(JsonData data)
		{
			if (data == null)
			{
				return null;
			}
			if (data.IsObject)
			{
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (string key in data.Keys)
				{
					dict[key] = Convert(data[key]);
				}
				return dict;
			}
			if (data.IsArray)
			{
				List<object> list = new List<object>();
				for (int i = 0; i < data.Count; i++)
				{
					list.Add(Convert(data[i]));
				}
				return list;
			}
			if (data.IsString)
			{
				return (string)data;
			}
			if (data.IsInt)
			{
				return (long)(int)data;
			}
			if (data.IsLong)
			{
				return (long)data;
			}
			if (data.IsDouble)
			{
				return (double)data;
			}
			if (data.IsBoolean)
			{
				return (bool)data;
			}
			return null;
		}
	}
}
