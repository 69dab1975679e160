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
		Engine.Prefab = Scenes.Prefab;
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
				return Show(word.Length > 1 ? word[1] : null);
		}
		return "commands: click Class.Method (or path.Method), wait seconds, esc, show [path], quit";
	}

	// Sends the button message to the live component of that class, or to the object at that path
	// (one of several rows), as UIButtonMessage does.
	string Click(string target)
	{
		int dot = target.LastIndexOf('.');
		Type type = dot > 0 ? Type.GetType(target.Substring(0, dot) + ", Game") : null;
		GameObject row = dot > 0 && target.Contains("/") ? GameObject.Find(target.Substring(0, dot)) : null;
		Component component = row != null ? row.transform : type == null ? null : UnityEngine.Object.FindObjectOfType(type) as Component;
		if (component == null)
		{
			return "no live " + target;
		}
		foreach (Collider collider in component.GetComponents<Collider>())
		{
			if (!collider.enabled)
			{
				// A switched-off collider takes no touch, as in the engine.
				return "not clickable: " + target;
			}
		}
		component.gameObject.SendMessage(target.Substring(dot + 1), component.gameObject, SendMessageOptions.DontRequireReceiver);
		Engine.Step();
		return Show();
	}

	/// <summary>
	/// The open alert windows, then the visible labels of the scene tree; with a path (show
	/// GameView/Console), the labels and the visible sprites, with their names, under that object.
	/// </summary>
	public string Show(string path = null)
	{
		StringBuilder screen = new StringBuilder();
		screen.Append("[scene ").Append(Scenes.Current).Append("]\n");
		foreach (GameObject root in Engine.RootObjects)
		{
			// AlertMgr opens each window under its root object "Alert", named after the window's style.
			for (int i = 0; root.name == "Alert" && i < root.transform.childCount; i++)
			{
				screen.Append("[alert ").Append(root.transform.GetChild(i).name).Append("]\n");
			}
		}
		foreach (GameObject root in Engine.RootObjects)
		{
			if (path == null)
			{
				Print(root.transform, root.name, screen, false);
				continue;
			}
			string[] step = path.Split('/');
			Transform node = step[0] == root.name ? root.transform : null;
			for (int i = 1; node != null && i < step.Length; i++)
			{
				node = Child(node, step[i]);
			}
			if (node != null)
			{
				Print(node, path, screen, true);
			}
		}
		return screen.ToString();
	}

	// The child of that name, or null (Transform.Find would make one under a placeholder).
	static Transform Child(Transform parent, string name)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			if (parent.GetChild(i).name == name)
			{
				return parent.GetChild(i);
			}
		}
		return null;
	}

	static void Print(Transform node, string path, StringBuilder screen, bool sprites)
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
		foreach (UISprite sprite in node.GetComponents<UISprite>())
		{
			if (sprites && sprite.enabled)
			{
				screen.Append(path).Append(": [").Append(sprite.spriteName).Append("]\n");
			}
		}
		for (int i = 0; i < node.childCount; i++)
		{
			Transform child = node.GetChild(i);
			Print(child, path + "/" + child.name, screen, sprites);
		}
	}
}
