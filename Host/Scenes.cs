using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene table: what each scene that the code loads by name holds, since the scenes themselves
/// are not written. An entry is "path:Component"; a path step starting with '-' is an object that
/// starts hidden. The parts of a scene are added in order, so a view comes after the panels that its
/// fields name. An entry "path.field=path" points a field of a component on the first object at the second object,
/// as a scene wires it.
/// </summary>
public static class Scenes
{
	public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
	{
		{ "UserLogin", new[] { "DataMgr:ControlMgr", "UserLoginView/InitPanel:UserInitMgr", "UserLoginView/-LoginPanel:UserLoginMgr",
			"UserLoginView/-LoadingPanel:UserLoadingMgr", "UserLoginView:UserLoginView",
			"UserLoginView/InitPanel.ViewObj=UserLoginView", "UserLoginView/LoginPanel.ViewObj=UserLoginView",
			"UserLoginView/LoadingPanel.ViewObj=UserLoginView" } },
		{ "Game", new[] { "GameView:GameView", "GameView/SlotsPanel:SlotsPanelMgr", "GameView/Console:GameConsole_pre",
			"GameView/WinLine:SlotsWinLineMgr", "GameView/Reward:SlotsAndRewardMgr", "GameView/PlayTable:PlayTableMgr",
			"GameView/CollectBox:Btn_CollectBoxGame_pre", "GameView/TopBar:GoldGiftFriendBoxGame_pre", "GameView/LvExp:LvExpShow_pre",
			"GameView/FreeSpin:ShowFreeSpin_pre" } },
	};

	static readonly Assembly Game = Assembly.Load("Game");

	public static string Current = string.Empty;

	public static void Build(string name)
	{
		Current = name;
		if (!Table.ContainsKey(name))
		{
			Console.WriteLine("Host: no scene \"" + name + "\" in the scene table");
			return;
		}
		foreach (string entry in Table[name])
		{
			if (entry.Contains("="))
			{
				Wire(entry);
				continue;
			}
			string[] part = entry.Split(':');
			Type type = Game.GetType(part[1]);
			if (type == null || UnityEngine.Object.FindObjectOfType(type) != null && type.Name == "ControlMgr")
			{
				continue;
			}
			GameObject go = Path(part[0]);
			go.AddComponent(type);
		}
	}

	static void Wire(string entry)
	{
		string[] part = entry.Split('=', '.');
		GameObject target = Path(part[2]);
		foreach (Component owner in Path(part[0]).GetComponents<Component>())
		{
			FieldInfo field = owner.GetType().GetField(part[1]);
			if (field != null)
			{
				field.SetValue(owner, field.FieldType == typeof(GameObject) ? (object)target : target.GetComponent(field.FieldType));
			}
		}
	}

	// Finds or creates each step of the path from the scene root; a hidden step is created inactive.
	static GameObject Path(string path)
	{
		Transform parent = null;
		GameObject go = null;
		foreach (string step in path.Split('/'))
		{
			string stepName = step.TrimStart('-');
			Transform found = parent == null ? Root(stepName) : parent.Find(stepName);
			if (found == null)
			{
				go = new GameObject(stepName);
				if (step.StartsWith("-"))
				{
					go.SetActive(false);
				}
				if (parent != null)
				{
					go.transform.parent = parent;
				}
			}
			else
			{
				go = found.gameObject;
			}
			parent = go.transform;
		}
		return go;
	}

	static Transform Root(string name)
	{
		foreach (GameObject go in Engine.RootObjects)
		{
			if (go.name == name)
			{
				return go.transform;
			}
		}
		return null;
	}
}
