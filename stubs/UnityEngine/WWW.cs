// Stand-in for UnityEngine.WWW: a request done at once; http(s) goes to Engine.ServerAddress, files are read from disk.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(10) };

		string m_Url;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		AssetBundle m_Bundle;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			m_Url = url;
			try
			{
				if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					F_Http(url, form);
				}
				else
				{
					string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
					if (File.Exists(path))
					{
						m_Bytes = File.ReadAllBytes(path);
					}
					else
					{
						m_Error = "Couldn't open file " + path;
					}
				}
			}
			catch (Exception e)
			{
				m_Error = (e is AggregateException && e.InnerException != null ? e.InnerException : e).Message;
			}
		}

		void F_Http(string url, WWWForm form)
		{
			if (string.IsNullOrEmpty(Engine.ServerAddress))
			{
				m_Error = "No server address";
				return;
			}
			Uri uri = new Uri(url);
			// Only the path and query of url are kept and sent to Engine.ServerAddress, blocking
			// until the reply; Unity's WWW contacts the url's own host in the background.
			string target = Engine.ServerAddress.TrimEnd('/') + uri.PathAndQuery;
			HttpResponseMessage reply;
			if (form != null)
			{
				reply = s_Client.PostAsync(target, new FormUrlEncodedContent(form.m_Fields)).GetAwaiter().GetResult();
			}
			else
			{
				reply = s_Client.GetAsync(target).GetAwaiter().GetResult();
			}
			using (reply)
			{
				m_Bytes = reply.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!reply.IsSuccessStatusCode)
				{
					m_Error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
			}
		}

		public string url
		{
			get { return m_Url; }
		}

		public bool isDone
		{
			get { return true; }
		}

		public float progress
		{
			get { return 1f; }
		}

		public string error
		{
			get { return m_Error; }
		}

		public byte[] bytes
		{
			get { return m_Bytes; }
		}

		public int bytesDownloaded
		{
			get { return m_Bytes.Length; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(m_Bytes); }
		}

		public Texture2D texture
		{
			get
			{
				// Size stays 2 by 2 whatever the bytes hold; Unity decodes the image.
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(m_Bytes);
				return tex;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (m_Bundle == null && m_Error == null)
				{
					m_Bundle = AssetBundle.F_Parse(text);
				}
				return m_Bundle;
			}
		}

		public void Dispose()
		{
		}
	}
}
