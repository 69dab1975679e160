using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene table: what each scene that the code loads by name holds, since the scenes themselves
/// are not written. An entry is "path:Component"; a path step starting with '-' is an object that
/// starts hidden. The parts of a scene are added in order, so a view comes after the panels that its
/// fields name. An entry "path.field=path" points a field of a component on the first object at the second object,
/// as a scene wires it; for a string field the right side is the text itself; "path.enabled=False" switches a component off.
/// </summary>
public static class Scenes
{
	// The bonus-game scenes, which SlotsWinLineMgr picks by the level's game type, hold the same parts.
	static readonly string[] MiniGame = { "MiniGame/StartWin:GameBaseStart_pre", "MiniGame/MulitInfo:InfoAddMulit_pre",
		"MiniGame/MulitInfo/MoveTween.enabled=False", "MiniGame/MulitInfo/MoveTween.eventReceiver=MiniGame/MulitInfo",
		"MiniGame/MulitInfo/MoveTween.callWhenFinished=MoveEnd",
		"MiniGame/ScoreInfo:InfoGetScore_pre", "MiniGame:MiniPlayMgr" };

	public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
	{
		{ "UserLogin", new[] { "DataMgr:ControlMgr", "UserLoginView/InitPanel:UserInitMgr", "UserLoginView/-LoginPanel:UserLoginMgr",
			"UserLoginView/-LoadingPanel:UserLoadingMgr", "UserLoginView:UserLoginView",
			"UserLoginView/InitPanel.ViewObj=UserLoginView", "UserLoginView/LoginPanel.ViewObj=UserLoginView",
			"UserLoginView/LoadingPanel.ViewObj=UserLoginView" } },
		{ "Game", new[] { "GameView:GameView", "GameView/ExpDouble:ExpDouble_pre", "GameView/TruBo:TruBo_pre",
			"GameView/WinDouble:WinDouble_pre", "GameView/RaceDouble:RaceDouble_pre", "GameView/DoubleVip:DoubleVip_pre",
			"GameView/CollectFast:CollectFast_pre", "GameView/CoolDownShopping:CoolDownShopping_pre",
			"GameView.ExpLabX2=GameView/ExpDouble/Title", "GameView.WinLabX2=GameView/WinDouble/Title",
			"GameView.RaceLabX2=GameView/RaceDouble/Title", "GameView/-PropObj:PropPanel_pre",
			"GameView/SlotsPanel:SlotsPanelMgr", "GameView/WinLine:SlotsWinLineMgr",
			"GameView/Console:GameConsole_pre", "GameView/Reward:SlotsAndRewardMgr", "GameView/PlayTable:PlayTableMgr",
			"GameView/CollectBox:Btn_CollectBoxGame_pre", "GameView/TopBar:GoldGiftFriendBoxGame_pre", "GameView/LvExp/-History:RaceScenceHistory_pre",
			"GameView/LvExp:LvExpShow_pre", "GameView/LvExp/HistoryAnim.eventReceiver=GameView/LvExp",
			"GameView/LvExp/HistoryAnim.callWhenFinished=OnHistoryEnd", "GameView/Race/NoRace:RaceNoRacePanel_pre",
			"GameView/Race/-NoFBLogin:RaceNoFBLoginPanel_pre", "GameView/Race/-StartRace/Player1:RacePlayer_pre",
			"GameView/Race/-StartRace/Player2:RacePlayer_pre", "GameView/Race/-StartRace/Player3:RacePlayer_pre",
			"GameView/Race/-StartRace:RaceStartRacePanel_pre", "GameView/Race/StartRace.PlayerInfo_1=GameView/Race/StartRace/Player1",
			"GameView/Race/StartRace.PlayerInfo_2=GameView/Race/StartRace/Player2",
			"GameView/Race/StartRace.PlayerInfo_3=GameView/Race/StartRace/Player3", "GameView/Race/More/History:RaceHistory_pre",
			"GameView/Race/More/Rank:RaceRank_pre", "GameView/Race/More/Reward:RaceReward_pre", "GameView/Race/More:RaceMorePanel_pre",
			"GameView/Race/More/MoreInfoOpen.eventReceiver=GameView/Race/More",
			"GameView/Race/More/MoreInfoOpen.callWhenFinished=MoreInfoPlayEnd",
			"GameView/Race/More/OpenCloseAnim.eventReceiver=GameView/Race/More",
			"GameView/Race/More/OpenCloseAnim.callWhenFinished=MoreInfoPlayEnd2",
			"GameView/LvExp/ShowCountAnim.eventReceiver=GameView/LvExp", "GameView/LvExp/ShowCountAnim.callWhenFinished=CountInfoMoveEnd",
			"GameView/FreeSpin:ShowFreeSpin_pre", "GameView/-SettingPanel:SettingSelPanel2_pre",
			"GameView/PlayTable/-PlayTable:PlayTablePanel_pre", "GameView/PlayTable/PlayTable/ChildRoot:PlayTableGroupMgr",
			"GameView/PlayTable/-Prefabs/PlayTableBGPre:PlayTableSonBG_pre", "GameView/PlayTable.PlayTableBGPre=GameView/PlayTable/Prefabs/PlayTableBGPre",
			"GameView/PlayTable/Prefabs/PlayTableBGPre/BGAlpha.eventReceiver=GameView/PlayTable/Prefabs/PlayTableBGPre",
			"GameView/PlayTable/Prefabs/PlayTableBGPre/BGAlpha.callWhenFinished=OnEndPlayTable",
			"GameView/WinLine.SlotLineIdLab=GameView/WinLine/SlotLinePre/SlotLineIdLab",
			"GameView/WinLine.SlotLineBonusLab=GameView/WinLine/SlotLinePre/SlotLineBonusLab",
			"GameView/Console.AutoSpinPlane=GameView/Console/Auto/-AutoSpinPlane" } },
		{ "Scence", new[] { "ScenceView:ScenceView", "ScenceView/-Settings:SettingSelPanel_pre", "ScenceView/Menu:SettingSelPanel2_pre",
			"ScenceView/TopBar:GoldGiftsFriendBox_pre", "ScenceView/LvExp:LvExpShow_pre", "ScenceView/-Tips:NoviceTipsScence_pre",
			"ScenceView/CollectBox:CollectBox_pre", "ScenceView/Missions:MissionGroupMgr", "ScenceView/Activity/Cards:UICenterOnChild_Old",
			"ScenceView/Activity:ActivityWindow_pre", "ScenceView/JackPot:JackPotMove_pre", "ScenceView/JackPot/JackPotTween.eventReceiver=ScenceView/JackPot",
			"ScenceView/JackPot/JackPotTween.callWhenFinished=JackPotMoveEnd", "ScenceView/VideoCoins:VideoCoins_pre",
			"ScenceView/CoolDownShopping:CoolDownShopping_pre", "ScenceView/CollectFast:CollectFast_pre", "ScenceView/DoubleVip:DoubleVip_pre",
			"ScenceView/ExpDouble:ExpDouble_pre", "ScenceView/TruBo:TruBo_pre", "ScenceView/WinDouble:WinDouble_pre",
			"ScenceView/RaceDouble:RaceDouble_pre", "ScenceView.SettingPanel=ScenceView/Settings", "ScenceView.NoviceTips=ScenceView/Tips",
			"ScenceView.Center=ScenceView/Missions", "ScenceView/Activity.ActivityRoot=ScenceView/Activity/Cards" } },
		{ "MiniGame", MiniGame }, { "Redouble", MiniGame }, { "SameDouble", MiniGame }, { "PicksDouble", MiniGame },
		{ "PicksMutli", MiniGame },
	};

	/// <summary>The length a scene gives each inspector array (and list) that the code indexes.</summary>
	public static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
	{
		{ "Slots_5_3Pre.RowLists", 5 }, { "SlotsAndRewardMgr.ObjLists", 4 }, { "SlotsWinLineMgr.BoxEffList", 1 },
		{ "SlotsWinLineMgr.BoxEffList4_5", 1 }, { "SpeedUpAnim_pre.SpeedEffList", 1 }, { "CountLevel_pre.ObjMiddle", 3 },
		{ "CountLevel_pre.EffForm", 5 }, { "CountLevel_pre.EffTo", 5 }, { "CountLevel_pre.ImgMiddle", 5 }, { "CountLevel_pre.LabLevel", 5 },
		// The wild prop's flash, its time and its sound, one for each number of wilds the server gives (up to 5).
		{ "WildPropMain_pre.WildEff", 5 }, { "WildPropMain_pre.WildTime", 5 }, { "WildPropMain_pre.m_Audios", 5 },
		{ "MiniPlayMgr.BoxList", 9 }, { "BoxAnim_pre.mushroomList", 9 }, { "MiniGameStart_pre.StartEffList", 1 },
		{ "MiniGameStart_pre.StartEffTime", 1 },
		{ "CollectBox_pre.TimeObjs", 5 },
		{ "Shop_pre.Palnes", 4 }, { "Shop_pre.Sprites", 4 }, { "Shop_pre.DiamondValues", 6 }, { "Shop_pre.DiamondPrice", 6 },
		{ "Shop_pre.WildValues", 6 }, { "Shop_pre.WildPrice", 6 }, { "Shop_pre.DoubleValues", 6 }, { "Shop_pre.DoublePrice", 6 },
		{ "LvExpShow_pre.EffListList", 6 },
		{ "NotEnoughCoinBox_pre.PointsList", 3 }, { "NotEnoughCoinBox_pre.CoinsList", 3 }, { "NotEnoughCoinBox_pre.PricesList", 3 },
		{ "NotEnoughCoinBox_pre.BtnBox", 3 }, { "NotEnoughCoinBox_pre.BtnImg", 3 },
		{ "TurntableScattar_pre.EffList", 2 }, { "TurntableScattar_pre.TurntableList", 10 }, { "ICONAnim_pre.WildAtlasList", 4 },
		{ "OneJackPotBar_pre.EffList", 2 }, { "OneJackPotPoint_pre.EffLists", 2 },
	};

	/// <summary>
	/// What a window's prefab holds that the code cannot imply, given when the window's component
	/// is added: entries as the scene table's, with paths from the window's object ("" is the window).
	/// </summary>
	public static readonly Dictionary<string, string[]> Prefabs = new Dictionary<string, string[]>
	{
		// The count-up tween, whose end shows the collect button.
		{ "BigWinNew_pre", Tween("ChangeAnim", "AnimEnd") },
		// The wheel's slide in (its end shows the start button) and out (its end closes the window).
		{ "TurntableScattar_pre", Tween("TurnTableTween", "TurnTableMove") },
		// The flying point, whose end tells the bar and removes the point.
		{ "OneJackPotPoint_pre", Tween("DiaPointAnim", "TweenFinished") },
		// The four coins, each flying when it is shown.
		{ "GameFlyCoinAll_pre", new[] { "-Fly0:GameFlyCoin_pre", ".Flys=Fly0", "-Fly1:GameFlyCoin_pre", ".Flys=Fly1",
			"-Fly2:GameFlyCoin_pre", ".Flys=Fly2", "-Fly3:GameFlyCoin_pre", ".Flys=Fly3" } },
		{ "Shop_pre", Rows("Item", 6, "ShopItem_pre", "index", "ParObj").Concat(Rows("FirstItem", 6, "ShopItem_pre", "index", "ParObj")).ToArray() },
	};

	// A prefab's tween on the window's field of that name, which sends the window its finish message.
	static string[] Tween(string field, string finish)
	{
		return new[] { field + ":TweenPosition", "." + field + "=" + field, field + ".eventReceiver=", field + ".callWhenFinished=" + finish };
	}

	// A prefab's numbered rows: each its own component, with its number and its owner.
	static string[] Rows(string name, int count, string component, string number, string owner)
	{
		List<string> entries = new List<string>();
		for (int i = 1; i <= count; i++)
		{
			entries.AddRange(new[] { name + i + ":" + component, name + i + "." + number + "=" + i, name + i + "." + owner + "=",
				"." + name + i + "=" + name + i });
		}
		return entries.ToArray();
	}

	static readonly Assembly Game = Assembly.Load("Game");

	/// <summary>Gives a window the parts of its prefab (Engine.Prefab).</summary>
	public static void Prefab(Component window)
	{
		if (Prefabs.ContainsKey(window.GetType().Name))
		{
			Add(Prefabs[window.GetType().Name], window.transform);
		}
	}

	public static string Current = string.Empty;

	public static void Build(string name)
	{
		Current = name;
		foreach (KeyValuePair<string, int> length in Lengths)
		{
			Engine.ArrayLengths[length.Key] = length.Value;
		}
		if (!Table.ContainsKey(name))
		{
			Console.WriteLine("Host: no scene \"" + name + "\" in the scene table");
			return;
		}
		Add(Table[name], null);
	}

	static void Add(string[] entries, Transform root)
	{
		foreach (string entry in entries)
		{
			if (entry.Contains("="))
			{
				Wire(entry, root);
				continue;
			}
			string[] part = entry.Split(':');
			Type type = Game.GetType(part[1]) ?? typeof(UITweener).Assembly.GetType(part[1]);
			if (type == null || UnityEngine.Object.FindObjectOfType(type) != null && type.Name == "ControlMgr")
			{
				continue;
			}
			GameObject go = Path(part[0], root);
			go.AddComponent(type);
		}
	}

	static void Wire(string entry, Transform root)
	{
		string[] part = entry.Split('=', '.');
		foreach (Component owner in Path(part[0], root).GetComponents<Component>())
		{
			FieldInfo field = owner.GetType().GetField(part[1]);
			PropertyInfo enabled = part[1] == "enabled" ? owner.GetType().GetProperty("enabled") : null;
			if (enabled != null)
			{
				// A component that the scene keeps switched off until a script starts it, such as a tween.
				enabled.SetValue(owner, bool.Parse(part[2]));
			}
			else if (field != null && (field.FieldType == typeof(string) || field.FieldType.IsPrimitive))
			{
				// A method name, such as the message a tween sends when it ends, or a number.
				field.SetValue(owner, Convert.ChangeType(part[2], field.FieldType));
			}
			else if (field != null && field.GetValue(owner) is List<GameObject>)
			{
				// A list of the prefab's objects, one entry after another.
				((List<GameObject>)field.GetValue(owner)).Add(Path(part[2], root));
			}
			else if (field != null)
			{
				GameObject target = Path(part[2], root);
				field.SetValue(owner, field.FieldType == typeof(GameObject) ? (object)target : target.GetComponent(field.FieldType));
			}
		}
	}

	// Finds or creates each step of the path from the scene root (or the given object); a hidden step is made or set inactive
	// (a placeholder that a scene keeps hidden, such as GameView.SettingPanel).
	static GameObject Path(string path, Transform root)
	{
		Transform parent = root;
		GameObject go = root == null ? null : root.gameObject;
		foreach (string step in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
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
				if (step.StartsWith("-"))
				{
					go.SetActive(false);
				}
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
