// Stand-in for UnityEngine.WWWForm: form fields posted as application/x-www-form-urlencoded.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps added form fields in order as string pairs.
	/// </summary>
	public sealed class WWWForm
	{
		internal List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}
}
