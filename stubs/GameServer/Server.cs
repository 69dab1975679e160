// Stand-in for the game server: answers each action the client sends with a reply file from stubs/GameServer/replies.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml;

namespace GameServer
{
	/// <summary>
	/// An HttpListener on 127.0.0.1. The action is the last segment of the path (/slot/spin,
	/// /checkGameVersion); its reply is replies/&lt;action&gt;.xml, first in the given folder, then in
	/// the default one. spin takes replies/spin/*.xml in turn, takes the bet and adds the win.
	/// </summary>
	public partial class Server : IDisposable
	{
		private HttpListener m_Listener;
		private int m_Port;
		private string m_Folder;
		private string m_DefaultFolder;
		private int m_SpinIndex = 0;
		private int m_FreeSpins = 0;
		private Dictionary<string, float> m_RaceStarts = new Dictionary<string, float>();
		private string m_RaceTid;
		private HashSet<string> m_RacesPaid = new HashSet<string>();
		private HashSet<string> m_Opened = new HashSet<string>();
		private object m_Lock = new object();

		public Player Player { get; } = new Player();

		/// <summary>The action names received, in order.</summary>
		public List<string> Requests { get; } = new List<string>();

		public string Address
		{
			get { return "http://127.0.0.1:" + m_Port + "/"; }
		}

		public Server(int port = 0, string repliesFolder = null)
		{
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			m_Port = port;
			m_DefaultFolder = F_FindDefaultFolder();
			m_Folder = repliesFolder ?? m_DefaultFolder;
		}

		public void Start()
		{
			m_Listener = new HttpListener();
			m_Listener.Prefixes.Add(Address);
			m_Listener.Start();
			Thread thread = new Thread(F_Listen);
			thread.IsBackground = true;
			thread.Start(m_Listener);
		}

		public void Stop()
		{
			if (m_Listener != null)
			{
				m_Listener.Close();
				m_Listener = null;
			}
		}

		public void Dispose()
		{
			Stop();
		}

		private void F_Listen(object listener)
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = ((HttpListener)listener).GetContext();
				}
				catch (Exception)
				{
					// Stop closed the listener.
					return;
				}
				F_Answer(context);
			}
		}

		private void F_Answer(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			string action = path.Substring(path.LastIndexOf('/') + 1);
			string reply;
			lock (m_Lock)
			{
				Requests.Add(action);
				if (action == "spin")
				{
					string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
					reply = F_Spin(HttpUtility.ParseQueryString(body));
				}
				else if (action == "playMiniGame")
				{
					reply = F_MiniGame();
				}
				else if (action == "getReviewBonus")
				{
					// The rating's gift: the 5,000 coins that RateUsGift_pre adds on the client, unless the reply is an error.
					reply = F_ReadReply(action + ".xml");
					if (!F_IsError(reply))
					{
						Player.Coins += 5000;
					}
				}
				else if (action == "tournament" || action == "istournament")
				{
					reply = F_Race(action);
				}
				else if (F_IsAccountAction(action))
				{
					string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
					reply = F_Account(action, HttpUtility.ParseQueryString(body));
				}
				else
				{
					reply = F_ReadReply(action + ".xml");
				}
				if (reply != null)
				{
					reply = F_Fill(action == "getSlotLvlUp" || action == "getLoadingInfo" || action == "getSlotDynamicInfo" ? F_Opened(reply) : reply);
				}
			}
			// An action without a reply file answers 404, which the client takes as a lost connection.
			byte[] bytes = Encoding.UTF8.GetBytes(reply ?? string.Empty);
			context.Response.StatusCode = reply == null ? 404 : 200;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		/// <summary>
		/// The cost is line x bet, as the client's cost (SlotsMachineDB.costNeedUseInfo); it is not
		/// taken while free spins last (the previous reply's result@free above 0) nor for a respin (the
		/// previous reply's result@play holding 21:n_... with n above 0). The win is the
		/// reply's result@win; a reply with result@isLvlUp raises the level and pays its bonus.
		/// </summary>
		private string F_Spin(NameValueCollection fields)
		{
			long cost = (long)(int.Parse(fields["line"]) * double.Parse(fields["bet"], CultureInfo.InvariantCulture));
			bool free = m_FreeSpins > 0;
			if (!free && cost > Player.Coins)
			{
				return F_ReadReply("spin_nocoins.xml");
			}
			string[] files = F_SpinFiles();
			string reply = File.ReadAllText(files[m_SpinIndex % files.Length]);
			m_SpinIndex++;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(reply);
			XmlElement result = (XmlElement)doc.SelectSingleNode("root/result");
			if (!free)
			{
				Player.Coins -= cost;
			}
			m_FreeSpins = 0;
			int held;
			if (result != null && fields["prop"] != null && Player.Props.TryGetValue(int.Parse(fields["prop"]), out held) && held > 0)
			{
				// A held prop asked for is used: the wild turns the middle row of the first three reels wild, the double doubles the win.
				Player.Props[int.Parse(fields["prop"])] = held - 1;
				bool wild = fields["prop"] == "1001";
				result.SetAttribute("props", fields["prop"] + (wild ? ":1,4,7" : ":2"));
				if (!wild)
				{
					result.SetAttribute("win", (2 * double.Parse(result.GetAttribute("win"), CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture));
				}
				reply = doc.OuterXml;
			}
			if (result != null)
			{
				Player.Coins += (long)double.Parse(result.GetAttribute("win"), CultureInfo.InvariantCulture);
				if (result.HasAttribute("free"))
				{
					m_FreeSpins = int.Parse(result.GetAttribute("free"));
				}
				if (Regex.IsMatch(result.GetAttribute("play"), "(^|;)21:[1-9]"))
				{
					m_FreeSpins = 1;
				}
				if (result.HasAttribute("isLvlUp"))
				{
					Player.Level++;
					// The new level's bonus (getSlotLvlUp's lvbonus) is paid with this spin, in the coins it reports.
					XmlDocument levelUp = new XmlDocument();
					levelUp.LoadXml(F_ReadReply("getSlotLvlUp.xml"));
					Player.Coins += long.Parse(((XmlElement)levelUp.SelectSingleNode("root/player")).GetAttribute("lvbonus"));
				}
			}
			return reply;
		}

		/// <summary>
		/// The mini-game's win, the picks' rewards times game@mulit, is added to the coins that the
		/// reply's plg reports.
		/// </summary>
		private string F_MiniGame()
		{
			string reply = F_ReadReply("playMiniGame.xml");
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(reply);
			XmlElement game = (XmlElement)doc.SelectSingleNode("root/game");
			if (game != null)
			{
				long picks = 0;
				foreach (XmlElement pick in game.SelectNodes("pick"))
				{
					picks += long.Parse(pick.GetAttribute("reward"));
				}
				Player.Coins += picks * int.Parse(game.GetAttribute("mulit"));
			}
			return reply;
		}

		/// <summary>
		/// A race (tournament's result) counts its time down by the game clock from the first answer
		/// for its tid, as the timed collect counts. A race's result (istournament's result or
		/// tournament's win, with rank, bonus and vipbonus) adds bonus + vipbonus to the coins, once
		/// for the race last answered.
		/// </summary>
		private string F_Race(string action)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(F_ReadReply(action + ".xml"));
			XmlElement race = (XmlElement)doc.SelectSingleNode("result[@time]");
			if (action == "tournament" && race != null)
			{
				m_RaceTid = race.GetAttribute("tid");
				if (!m_RaceStarts.ContainsKey(m_RaceTid))
				{
					m_RaceStarts[m_RaceTid] = UnityEngine.Time.time;
				}
				race.SetAttribute("time", Math.Max(0, int.Parse(race.GetAttribute("time")) - (int)(UnityEngine.Time.time - m_RaceStarts[m_RaceTid])).ToString());
			}
			XmlElement win = (XmlElement)doc.SelectSingleNode(action == "tournament" ? "win[@rank]" : "result[@rank]");
			if (win != null && m_RacesPaid.Add(m_RaceTid))
			{
				Player.Coins += long.Parse(win.GetAttribute("bonus")) + long.Parse(win.GetAttribute("vipbonus"));
			}
			return doc.OuterXml;
		}

		/// <summary>
		/// A machine that a level-up answered opens (getSlotLvlUp's openLevel) is answered open
		/// (slots@isOpen 1) from then on.
		/// </summary>
		private string F_Opened(string reply)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(reply);
			foreach (XmlElement player in doc.SelectNodes("root/player[@openLevel!='']"))
			{
				m_Opened.Add(player.GetAttribute("openLevel"));
			}
			foreach (XmlElement slots in doc.SelectNodes("root/slots"))
			{
				if (m_Opened.Contains(slots.GetAttribute("name")))
				{
					slots.SetAttribute("isOpen", "1");
				}
			}
			return doc.OuterXml;
		}

		private string[] F_SpinFiles()
		{
			string[] files = new string[0];
			if (Directory.Exists(Path.Combine(m_Folder, "spin")))
			{
				files = Directory.GetFiles(Path.Combine(m_Folder, "spin"), "*.xml");
			}
			if (files.Length == 0)
			{
				files = Directory.GetFiles(Path.Combine(m_DefaultFolder, "spin"), "*.xml");
			}
			Array.Sort(files, StringComparer.Ordinal);
			return files;
		}

		private string F_ReadReply(string name)
		{
			foreach (string folder in new string[] { m_Folder, m_DefaultFolder })
			{
				string file = Path.Combine(folder, name);
				if (File.Exists(file))
				{
					return File.ReadAllText(file);
				}
			}
			return null;
		}

		/// <summary>Whether the reply is an error (root/error), which the client takes as a refusal.</summary>
		private static bool F_IsError(string reply)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(reply);
			return doc.SelectSingleNode("root/error") != null;
		}

		private string F_Fill(string reply)
		{
			return reply
				.Replace("{id}", Player.Id)
				.Replace("{coins}", Player.Coins.ToString(CultureInfo.InvariantCulture))
				.Replace("{diamonds}", Player.Diamonds.ToString(CultureInfo.InvariantCulture))
				.Replace("{level}", Player.Level.ToString(CultureInfo.InvariantCulture))
				.Replace("{exp}", Player.Exp.ToString(CultureInfo.InvariantCulture))
				.Replace("{bet}", Player.Bet.ToString(CultureInfo.InvariantCulture))
				.Replace("{props}", string.Concat(Player.Props.Select(p => "<prop id=\"" + p.Key + "\" num=\"" + p.Value + "\"/>")))
				.Replace("{isnew}", Player.IsNew ? "1" : "0")
				.Replace("{guide}", Player.IsNew ? "0" : "1")
				.Replace("{time}", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture))
				.Replace("{server}", "127.0.0.1:" + m_Port);
		}

		/// <summary>stubs/GameServer/replies, looked for upwards from the program's folder, then from the current one.</summary>
		private static string F_FindDefaultFolder()
		{
			foreach (string start in new string[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			{
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					string folder = Path.Combine(dir.FullName, "stubs", "GameServer", "replies");
					if (Directory.Exists(folder))
					{
						return folder;
					}
				}
			}
			return null;
		}
	}
}
