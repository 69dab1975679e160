using UnityEngine;

/// <summary>
/// Holds the game's data classes and the string table, and changes scenes. A component of the
/// ControlMgr object (DataMgr), so it is kept across scenes and receives the fade's callback.
/// </summary>
public class DBMgr : ViewBase
{
	public StringConfig m_StringConfig;
	public SlotsMachineDB m_slotsDB;
	public SettingDB m_SettingDB;
	public LevelDB m_LvDB;
	public MissionDB m_MissionDB;
	public RaceDB m_RaceDB;
	public ShopDB m_ShopDB;
	public VIPDB m_VipDB;
	public BagDB m_BagDB;
	public FriendGiftDB m_FriendGiftDB;
	public RedoubleDB m_RedoubleDB;
	public RewardConfig m_RewardConfig;
	public RuleConfig m_RuleConfig;

	/// <summary>
	/// The resource pack chosen in the lobby: its name, its name inside the pack, and its path.
	/// </summary>
	public string PackName = string.Empty;
	public string PackNameRes = string.Empty;
	public string PackPath = string.Empty;

	private string m_ScenceName = string.Empty;
	private bool m_IfWaitEnd;
	private bool m_IfAnimEnd;
	private ChangeScence_pre m_ChangeAnim;

	/// <summary>
	/// True from F_ChangeScence until the new scene is asked for.
	/// </summary>
	public bool V_IfChangeing { get; private set; }

	public string V_ResPath
	{
		get { return Application.persistentDataPath; }
	}

	public string V_StreamPath
	{
		get { return Application.streamingAssetsPath; }
	}

	/// <summary>
	/// Creates the string table and the data classes, then initialises each; the string table
	/// comes first, since the others read it.
	/// </summary>
	public void F_InitData()
	{
		m_StringConfig = new StringConfig();
		m_slotsDB = new SlotsMachineDB();
		m_SettingDB = new SettingDB();
		m_LvDB = new LevelDB();
		m_MissionDB = new MissionDB();
		m_RaceDB = new RaceDB();
		m_ShopDB = new ShopDB();
		m_VipDB = new VIPDB();
		m_BagDB = new BagDB();
		m_FriendGiftDB = new FriendGiftDB();
		m_RedoubleDB = new RedoubleDB();
		m_RewardConfig = new RewardConfig();
		m_RuleConfig = new RuleConfig();
		foreach (object db in new object[] { m_slotsDB, m_MissionDB, m_SettingDB, m_LvDB, m_RaceDB, m_ShopDB, m_VipDB, m_BagDB, m_FriendGiftDB, m_RedoubleDB })
		{
			DataBase data = db as DataBase;
			if (data != null)
			{
				data.F_InitData();
			}
		}
	}

	public string F_GetStrById(int Id)
	{
		return m_StringConfig.F_GetStrById(Id);
	}

	/// <summary>
	/// Loads the scene; "Quit" ends the game. IfWaitEnd holds the load until F_ChangeScenceEnd is
	/// called (the loading screen finishes its bar first); IfShowAnim fades the screen out
	/// (ChangeScence_pre) before the load and back in after it. IfMiniGame is passed for the
	/// mini-game scenes and changes nothing here.
	/// </summary>
	public void F_ChangeScence(string ScenceName, bool IfWaitEnd, bool IfShowAnim, bool IfMiniGame = false)
	{
		if (ScenceName == "Quit")
		{
			Application.Quit();
			return;
		}
		m_ScenceName = ScenceName;
		m_IfWaitEnd = IfWaitEnd;
		m_IfAnimEnd = false;
		V_IfChangeing = true;
		if (IfShowAnim)
		{
			GameObject animObj = new GameObject("ChangeScence");
			DontDestroyOnLoad(animObj);
			m_ChangeAnim = animObj.AddComponent<ChangeScence_pre>();
			m_ChangeAnim.CallObj = gameObject;
			m_ChangeAnim.F_ShowAAnim(true);
		}
		else
		{
			m_ChangeAnim = null;
			OnChangeAnimPlayEnd();
		}
	}

	/// <summary>
	/// The waiting scene change may load now.
	/// </summary>
	public void F_ChangeScenceEnd()
	{
		m_IfWaitEnd = false;
		if (m_IfAnimEnd)
		{
			LoadScence();
		}
	}

	// ChangeScence_pre calls this by name when the screen is faded out.
	void OnChangeAnimPlayEnd()
	{
		m_IfAnimEnd = true;
		if (!m_IfWaitEnd)
		{
			LoadScence();
		}
	}

	private void LoadScence()
	{
		// A machine chosen in the lobby or in the unlocked-machine window names its pack in
		// PackName: the pack is loaded and the machine set up before its Game scene loads.
		if (m_ScenceName == "Game" && PackName != string.Empty)
		{
			m_ControlMgr.m_ResHelper.F_LoadResPack(PackName, PackPath, gameObject, "LoadPackFinsh_CallBack", false);
			return;
		}
		m_IfAnimEnd = false;
		V_IfChangeing = false;
		m_ControlMgr.m_AlertMgr.F_CloseAllAlert();
		Application.LoadLevel(m_ScenceName);
		if (m_ChangeAnim != null)
		{
			m_ChangeAnim.F_ShowAAnim(false);
			m_ChangeAnim = null;
		}
	}

	// ResHelper calls this by name when the chosen pack is loaded.
	void LoadPackFinsh_CallBack(string Result)
	{
		m_slotsDB.F_InitSlots(m_MissionDB.F_GetChapterInfoByName(PackNameRes));
		PackName = string.Empty;
		LoadScence();
	}
}
