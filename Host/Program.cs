using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the game's scripts. Starts the game server stand-in on
/// 127.0.0.1, builds scene UserLogin, steps the frame clock and reads typed commands:
/// click Class.Method, wait seconds, esc, show, quit.
/// </summary>
public class Program
{
	public GameServer.Server Server;

	/// <summary>Starts the server and the first scene. A null folder takes the default.</summary>
	public Program(string dataFolder = null, string repliesFolder = null)
	{
		Engine.Reset();
		Engine.Verbose = Environment.GetEnvironmentVariable("HOST_VERBOSE") == "1";
		Engine.PersistentDataPath = dataFolder ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".slotgame");
		Server = new GameServer.Server(0, repliesFolder);
		Server.Start();
		Engine.ServerAddress = Server.Address;
		Engine.SceneLoader = Scenes.Build;
		Scenes.Build("UserLogin");
	}

	public static int Main(string[] args)
	{
		Program host = new Program(args.Length > 0 ? args[0] : null, args.Length > 1 ? args[1] : null);
		host.Execute("wait 15");
		Console.WriteLine(host.Show());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit")
			{
				break;
			}
			Console.WriteLine(host.Execute(line));
		}
		host.Server.Stop();
		return 0;
	}

	/// <summary>Runs one typed command and returns what the screen shows after it.</summary>
	public string Execute(string line)
	{
		string[] word = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
		{
			return string.Empty;
		}
		switch (word[0])
		{
			case "wait":
				Engine.Run(word.Length > 1 ? float.Parse(word[1], System.Globalization.CultureInfo.InvariantCulture) : 1f);
				return Show();
			case "esc":
				Engine.PressKey(KeyCode.Escape);
				Engine.Step();
				return Show();
			case "click":
				return Click(word.Length > 1 ? word[1] : string.Empty);
			case "show":
				return Show();
		}
		return "commands: click Class.Method, wait seconds, esc, show, quit";
	}

	// Sends the button message to the live component of that class, as UIButtonMessage does.
	string Click(string target)
	{
		int dot = target.LastIndexOf('.');
		Type type = dot > 0 ? Type.GetType(target.Substring(0, dot) + ", Game") : null;
		Component component = type == null ? null : UnityEngine.Object.FindObjectOfType(type) as Component;
		if (component == null)
		{
			return "no live " + target;
		}
		component.gameObject.SendMessage(target.Substring(dot + 1), component.gameObject, SendMessageOptions.DontRequireReceiver);
		Engine.Step();
		return Show();
	}

	/// <summary>The visible labels and sprites of the scene tree.</summary>
	public string Show()
	{
		StringBuilder screen = new StringBuilder();
		screen.Append("[scene ").Append(Scenes.Current).Append("]\n");
		foreach (GameObject root in Engine.RootObjects)
		{
			Print(root.transform, root.name, screen);
		}
		return screen.ToString();
	}

	static void Print(Transform node, string path, StringBuilder screen)
	{
		if (!node.gameObject.activeSelf)
		{
			return;
		}
		foreach (UILabel label in node.GetComponents<UILabel>())
		{
			if (label.enabled && !string.IsNullOrEmpty(label.text))
			{
				screen.Append(path).Append(": ").Append(label.text.Replace("\n", " ")).Append('\n');
			}
		}
		for (int i = 0; i < node.childCount; i++)
		{
			Transform child = node.GetChild(i);
			Print(child, path + "/" + child.name, screen);
		}
	}
}
