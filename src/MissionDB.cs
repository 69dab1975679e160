/*
 * Holds the client's table of slot levels parsed from the server's getSlotInfo XML, plus jackpot
 * pool values and a queue of jackpot notices from getJackpot. F_GetAllSlotsInfo posts the request,
 * and SlotsInfo_CallBack rebuilds m_MissionDic, keyed and ordered by each level's index attribute.
 * It also rebuilds m_MissionPool, which maps an all-level jackpot pool id to the sid values of the
 * levels sharing it. UpdateSlotsInfo_CallBack only refreshes levels already in the table, and
 * JackPot_CallBack only reaches levels listed in m_MissionPool, so both depend on a full load
 * first. Each callback raises a game event when it finishes, and notice ids are handed out one at
 * a time through F_GetScenceJackPotIndex.
 */
using UnityEngine;
using System.Collections.Generic;
using NetManager;
using System.Xml;
using System;
using System.Globalization;

/// <summary>
/// Derives from DataBase, whose m_ControlMgr is used here to reach the web helper, the event
/// manager and the other DB objects.
/// </summary>
public class MissionDB : DataBase
{
    /// <summary>
    /// Current group index; the V_GroupScoreIndex setter also copies each new value into the
    /// settings DB.
    /// </summary>
    private int m_NowGroupIndexVal;

	private int m_NeedIndexVal;

    /// <summary>
    /// slotsDetail表中的icon，也就是IconGroup表中的index
    /// </summary>
    private int m_IconIndex;

    /// <summary>
    /// icon字段对应的值
    /// </summary>
    private int m_UnlockValue;
    #region 所有信息

    /// <summary>
    /// One level's record, used both for full levels and for iscome placeholder entries; a
    /// placeholder only gets Id, name, Index, IsCome and ComeIcon, and every other field keeps its
    /// default.
    /// </summary>
    public class MissionInfo
    {
        /// <summary>
        /// slotsDetail.xml表中的sid字段
        /// </summary>
        public int Id;

        /// <summary>
        /// 系统中关卡的顺序，供客户端索引使用，和Id没有任何关系，Id用来标记关卡之间关系，index用来前端排序用
        /// </summary>
        public int Index;
        /// <summary>
        /// Stays empty when the name attribute is missing, so F_GetChapterInfoByName with an empty
        /// string can match such an entry.
        /// </summary>
        public string name = string.Empty;

        /// <summary>
        /// Raw value of the icons attribute; null when the attribute is absent.
        /// </summary>
        public string icon;
        public int RewardPool;
        public int OpenRule;
        public float LastUseBet;
        public float ConstUseBet;
        /// <summary>
        /// askType 0 marks a level unlocked by reaching askValue; CheckIsMissionIsOpen and
        /// F_GetMissionDownload only consider entries with askType 0.
        /// </summary>
        public int askType;
        public int askValue;
        /// <summary>
        /// True means locked; it comes from isOpen (0 gives true) and is cleared by
        /// CheckIsMissionIsOpen, and the true default keeps placeholder entries locked.
        /// </summary>
        public bool islcok = true;

        // race
        public int isNew;
        public bool NewGame;
        public bool isRace;
        /// <summary>
        /// CloseTime, AllTime, RacePool, RaceType and popleNum are only read from the XML when istm
        /// is 1; otherwise they keep their defaults.
        /// </summary>
        public int CloseTime;
        public int AllTime;
        public string RacePool = string.Empty;
        public int RaceType;
        public int popleNum;

        /// <summary>
        /// Set only when selfree is present; the three lists are parallel, so position k in each
        /// one comes from the k-th selfree triple.
        /// </summary>
        public bool IfFreeSel;
        public List<int> m_SellectFreeSpinIndexOne = new List<int>();
        public List<int> m_SellectFreeSpinBonusOne = new List<int>();
        public List<int> m_SellectFreeSpinNumOne = new List<int>();

        // free
        public int FreeTime;
        public int FreeAll;
        public float FreeBonusAll;

        public int MiniGame;
        /// <summary>
        /// Kept when the gametype attribute is absent.
        /// </summary>
        public EM_MiniGameType GameType = EM_MiniGameType.Selectlimit;

        /// <summary>
        /// 附属图标id
        /// </summary>
        public List<string> SlotsType = new List<string>();
        /// <summary>
        /// 游戏资源地址
        /// </summary>
        public string DownUrl = string.Empty;
        /// <summary>
        /// 游戏入口图标
        /// </summary>
        public string IconUrl = string.Empty;
        /// <summary>
        /// 游戏动态游戏图标
        /// </summary>
        public string IconAniUrl = string.Empty;

        /// <summary>
        /// 游戏资源文件大小，因为没有使用Assert组，只做下载校验用
        /// </summary>
        public long FileSize;

        /// <summary>
        /// 需要ObbSize判断
        /// </summary>
		public float NeedVer; 

        /// <summary>
        /// 是否允许快速滚动
        /// </summary>
        public bool IsQuickRoll;
		public bool IsMovieBack;
		public bool IsMovieFont;
        public bool IsUseMiniGame = false;
        /// <summary>
        /// Filled from the fourth value of the show attribute; left empty when that value is "0".
        /// </summary>
        public List<EM_PlayMovieTrigger> requireMovie = new List<EM_PlayMovieTrigger>();
        #region Icon集满

        /// <summary>
        /// Set first from icon_num, icon_nums and ic_bonus, then overwritten by a WalletBar or
        /// GeniesCollect play entry, because play is parsed later.
        /// </summary>
        public int IconNowNum;
        public int IconFullNum;
        public float IconBonus;
        public bool CollectMiniGame;
        /// <summary>
        /// 数值：数量,需求类目
        /// </summary>
        public Dictionary<float, int> IconBet = new Dictionary<float, int>();
        #endregion

        # region AllJackPot
        /// <summary>
        /// Filled by an IndiaAllJackPot play entry; JackPot_CallBack later refreshes Minor, Major
        /// and Mega for every level in the same pool.
        /// </summary>
        public int AllJackPotID;
        public double AllJackPotMinor;
        public double AllJackPotMajor;
        /// <summary>
        /// Stays -1 for levels that receive no IndiaAllJackPot play entry.
        /// </summary>
        public double AllJackPotMega = -1.0f;
        public double AllJackPotBonus;
        public int AllJackPotType;
        #endregion

        # region OneJackPot
        public int OneJackPotGo;
        public int OneJackPotAll;
        public double OneJackPotMinor;
        public double OneJackPotMajor;
        public double OneJackPotMega;
        #endregion

        #region 我要重转 Respin
        /// <summary>
        /// True only when a Respin play entry carries data; RespinAnim then maps each type number
        /// to its list of stop positions.
        /// </summary>
        public bool IfRespin;
        /// <summary>
        /// Set to -1 when the Respin play entry is empty.
        /// </summary>
        public int RespinNum;
        public int RespinAll;
        public Dictionary<int, List<int>> RespinAnim = new Dictionary<int, List<int>>();
        #endregion

        /// <summary>
        /// JackPot holds icon_jackpot as given; Dragons holds the DragonsBar play data unparsed,
        /// and both are empty when their source is missing.
        /// </summary>
        public string JackPot = string.Empty;
        public string Dragons = string.Empty;
        
        //本关卡最少下注
        public float MinBet;

        /// <summary>
        /// Marks an iscome placeholder, stored in the table with ComeIcon but none of the level's
        /// other data.
        /// </summary>
        public bool IsCome;
        public string ComeIcon = string.Empty;
    }

    /// <summary>
    /// One notice node from the getJackpot response; bonus is kept as the raw attribute string.
    /// </summary>
    public class ScenceJackPotInfo
    {
        public int type;
        public int sid;
        public string id = string.Empty;
        public string name = string.Empty;
        public string bonus;
    }


    /// <summary>
    /// Keyed by MissionInfo.Index, so every foreach below walks levels in ascending Index order.
    /// </summary>
    private SortedDictionary<int, MissionInfo> m_MissionDic = new SortedDictionary<int, MissionInfo>();
    /// <summary>
    /// Shared by all three callbacks, and each LoadXml replaces its content; with XmlResolver null,
    /// external resources referenced by the XML are not resolved.
    /// </summary>
    XmlDocument m_xmlDoc = new XmlDocument { XmlResolver = null };
    #endregion

    public MissionDB()
    {
    }
    /// <summary>
    /// Performs no work; the tables stay empty until SlotsInfo_CallBack fills them.
    /// </summary>
    public override void F_InitData()
    {
    }

    protected override void CheckAllDataReal()
    {

    }

    public override void F_GetGameDataFromServer()
    {
    }

    public override void F_ReSetData()
    {
    }


    /// <summary>
    /// Counts iscome placeholders too, since they are stored in the same dictionary.
    /// </summary>
    public int V_MissionNum
    {
        get
        {
            return m_MissionDic.Count;
        }
    }

    public int V_UnlockValue
    {
        get
        {
            return m_UnlockValue;
        }
        set
        {
            m_UnlockValue = value;
        }
    }


    /// <summary>
    /// The setter also writes the value to V_LastShowGroup in the settings DB, so the two stay
    /// equal after every assignment.
    /// </summary>
    public int V_GroupScoreIndex
    {
        get
        {
            return m_NowGroupIndexVal;
        }
        set
        {
            m_NowGroupIndexVal = value;
            m_ControlMgr.m_DBMgr.m_SettingDB.V_LastShowGroup = m_NowGroupIndexVal;
        }
    }
    public int V_NeedIndexVal
    {
        get
        {
            return m_NeedIndexVal;
        }
        set
        {
            m_NeedIndexVal = value;
        }
    }
    public int V_IconIndex
    {
        get
        {
            return m_IconIndex;
        }
        set
        {
            m_IconIndex = value;
        }
    }

    /// <summary>
    /// 将要进入的关卡序号
    /// </summary>
    int m_WantEnterMission = -1;
    /// <summary>
    /// Starts at -1; this class only stores it for callers.
    /// </summary>
    public int V_WantEnterMission
    {
        get
        {
            return m_WantEnterMission;
        }
        set
        {
            m_WantEnterMission = value;
        }
    }
    /// <summary>
    /// Filled only by AddComingSoon, never from the server XML.
    /// </summary>
    List<string> m_ComingSoon = new List<string>();

    /// <summary>
    /// Returns the live list, so changes made by callers change this object's state.
    /// </summary>
    public List<string> V_ComingSoon
    {
        get
        {
            return m_ComingSoon;
        }
    }
    /// <summary>
    /// Pool id to the sid values of the levels that share it; rebuilt by SlotsInfo_CallBack and
    /// read by JackPot_CallBack.
    /// </summary>
    Dictionary<int, List<int>> m_MissionPool = new Dictionary<int, List<int>>();

    /// <summary>
    /// FIFO queue of notice ids not yet handed out; m_ScenceJackPot keeps every notice received and
    /// nothing here removes from it, so a repeated id is never queued twice.
    /// </summary>
    List<string> m_ScenceJackPotIndex = new List<string>();
    Dictionary<string, ScenceJackPotInfo> m_ScenceJackPot = new Dictionary<string, ScenceJackPotInfo>();

    /// <summary>
    /// True while the notice queue still holds ids.
    /// </summary>
    public bool F_IfScenceJackPotIndex()
    {
        if (m_ScenceJackPotIndex.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes and returns the oldest queued notice id, or an empty string when the queue is empty;
    /// the notice itself stays available through F_GetScenceJackPot.
    /// </summary>
    public string F_GetScenceJackPotIndex()
    {
        if (m_ScenceJackPotIndex.Count > 0)
        {
            string temp = m_ScenceJackPotIndex[0];
            m_ScenceJackPotIndex.RemoveAt(0);
            return temp;
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns null for an id that no notice node has supplied.
    /// </summary>
    public ScenceJackPotInfo F_GetScenceJackPot(string index)
    {
        if (m_ScenceJackPot.ContainsKey(index))
        {
            return m_ScenceJackPot[index];
        }
        return null;
    }

    /// <summary>
    /// Returns the live list of sid values for the pool, or null when no level named that pool.
    /// </summary>
    public List<int> F_GetMissionPool(int index)
    {
        if (m_MissionPool.ContainsKey(index))
        {
            return m_MissionPool[index];
        }
        return null;
    }

    /// <summary>
    /// Appends two fixed names on every call, so repeated calls add duplicates, and DelComingSoon
    /// then removes only one occurrence per call.
    /// </summary>
    public void AddComingSoon()
    {
        m_ComingSoon.Add("VampireCash");
        m_ComingSoon.Add("TellersMagic");
    }

    public void DelComingSoon(string temp)
    {
        if (m_ComingSoon.Contains(temp))
        {
            m_ComingSoon.Remove(temp);
        }
    }

    public void ClearComingSoon()
    {
        m_ComingSoon.Clear();
    }

    #region  GetChapter
    /// <summary>
    /// Linear scan that matches MissionInfo.Id (the sid), not the dictionary key; it returns the
    /// first match in Index order, or logs an error and returns null.
    /// </summary>
    public MissionInfo F_GetChapterInfoById(int id)
    {
        foreach (var info in m_MissionDic)
        {
            if (info.Value.Id == id)
            {
                return info.Value;
            }
        }
        Debug.LogError("没有找到对应id下的章节信息，章节序号为：" + id);
        return null;
    }

    /// <summary>
    /// Matches on the last three digits of the sid: for example, Id 2015 gives 2015 % 1000 = 15, so
    /// a call with 15 returns that entry.
    /// </summary>
    public MissionInfo F_GetChapterInfoById2(int id)
    {
        foreach (var info in m_MissionDic)
        {
            if (info.Value.Id % 1000 == id)
            {
                return info.Value;
            }
        }
        Debug.LogError("没有找到对应id下的章节信息，章节序号为：" + id);
        return null;
    }

    /// <summary>
    /// Index is a position in sorted order, not a key: with keys 3, 5 and 9, Index 1 returns the
    /// entry keyed 5.
    /// </summary>
    public MissionInfo F_GetChapterInfoByIndex(int Index)
    {
        int tempId = 0;
        if (Index > m_MissionDic.Count || Index < 0)
        {
            return null;
        }
        foreach (var info in m_MissionDic)
        {

            if (tempId == Index)
            {
                return info.Value;
            }
            tempId++;
        }
        return null;

    }

    /// <summary>
    /// Returns the first entry with that exact name in Index order, without logging when none
    /// matches.
    /// </summary>
    public MissionInfo F_GetChapterInfoByName(string name)
    {
        foreach (var info in m_MissionDic)
        {
            if (info.Value.name == name)
            {
                return info.Value;
            }
        }
        return null;
    }
    #endregion

    /// <summary>
    ///  增加和减少关卡中的fress次数
    /// </summary>
    public void F_ChangeMissionFreeSpin(int id, bool isAdd, int time)
    {
        // The id argument is looked up as the dictionary key, which SlotsInfo_CallBack fills from
        // the index attribute rather than the sid; FreeTime is not clamped, so subtracting can
        // take it below zero.
        if (m_MissionDic.ContainsKey(id))
        {
            if (isAdd)
            {
                m_MissionDic[id].FreeTime += time;
            }
            else
            {
                m_MissionDic[id].FreeTime -= time;
            }
        }
    }
    /// <summary>
    /// Only ever unlocks: entries with askType 0 and askValue at or below lv get islcok false, and
    /// no entry is locked again.
    /// </summary>
    public void CheckIsMissionIsOpen(int lv)
    {
        foreach (var info in m_MissionDic)
        {
            if (info.Value.askType == 0 && info.Value.askValue <= lv)
            {
                info.Value.islcok = false;
            }
        }
    }

    /// <summary>
    /// Picks the smallest askValue above lv among askType 0 entries. With lv 10 and asks 12, 15,
    /// 12, the first 12 in Index order wins because of the strict comparison. The 9999 start means
    /// asks of 9999 or more are never picked, and an empty name is stored when nothing qualifies.
    /// </summary>
    public void F_GetMissionDownload(int lv)
    {
        int tempLv = 9999;
        string str = String.Empty;
        foreach (var info in m_MissionDic)
        {

            if (info.Value.askType == 0 && info.Value.askValue > lv)
            {
                if (tempLv > info.Value.askValue)
                {
                    tempLv = info.Value.askValue;
                    str = info.Value.name;
                }
            }
        }
        m_ControlMgr.m_DBMgr.m_LvDB.V_NextOpenMission = str;
    }

    #region http
    public void F_GetAllSlotsInfo()
    {
        RequestCallbackStringTable SlotsInfo_CBD = new RequestCallbackStringTable(xml => SlotsInfo_CallBack(xml));
        // Posts getSlotInfo with no arguments; the lambda calls SlotsInfo_CallBack with ifScence
        // left false.
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getSlotInfo", null, SlotsInfo_CBD);
    }

    /// <summary>
    /// Rebuilds the whole level table from root/slots nodes. sid, free, freenum, freebonus, game,
    /// defBet, isOpen, istm and sv are read without null checks, while the other attributes have
    /// defaults. ifScence only changes the argument sent with missionInfoOk.
    /// </summary>
    public void SlotsInfo_CallBack(string xml, bool ifScence = false)
    {
        // LoadXml throws on malformed XML before anything is cleared, leaving the previous table
        // in place.
        m_xmlDoc.LoadXml(xml);
        Debuger.Log("关卡信息：SlotsInfo_CallBack");
        XmlNodeList nodeList = m_xmlDoc.SelectNodes("root/slots");

        if (nodeList != null)
        {
            // A response without slots nodes returns here with the old table kept and no event
            // raised.
            if (nodeList.Count == 0)
            {
                return;
            }
            // Both tables are cleared before parsing, so a parse exception part-way through leaves
            // only the levels added so far.
            m_MissionDic.Clear();
            m_MissionPool.Clear();
            for (int i = 0; i < nodeList.Count; i++)
            {
                MissionInfo temp = new MissionInfo();
                // sid is required; a node without it throws before anything is stored.
                temp.Id = int.Parse(nodeList[i].Attributes["sid"].Value);
                if (nodeList[i].Attributes["name"] != null)
                {
                    temp.name = nodeList[i].Attributes["name"].Value;
                }
                
                //index字段
                if (nodeList[i].Attributes["index"] != null)  
                {
                    // Defaults to 0 when absent, so several nodes without index compete for key 0,
                    // and only the first of them is kept.
                    temp.Index = int.Parse(nodeList[i].Attributes["index"].Value);
                }
                
                if(nodeList[i].Attributes["iscome"]!=null)
                {
                    // An iscome value of 1 stores a placeholder that needs comeicon and skips the
                    // rest of the parsing; any other value continues as a normal level.
                    temp.IsCome = int.Parse(nodeList[i].Attributes["iscome"].Value) == 1;
                    if(temp.IsCome)
                    {
                        temp.ComeIcon = nodeList[i].Attributes["comeicon"].Value;
                        if (m_MissionDic.ContainsKey(temp.Index))
                        {
                            Debug.LogError("收到重复序号的关卡，关卡序号为:" + temp.Index);
                        }
                        else
                        {
                            m_MissionDic.Add(temp.Index, temp);
                        }
                        continue;
                    }
                }
                if (nodeList[i].Attributes["res"] != null)
                {
                    temp.DownUrl = nodeList[i].Attributes["res"].Value;
                }

                if (nodeList[i].Attributes["levelani"] != null)
                {
                    temp.IconAniUrl = nodeList[i].Attributes["levelani"].Value;
                }

                if (nodeList[i].Attributes["sicon"] != null)
                {
                    temp.IconUrl = nodeList[i].Attributes["sicon"].Value;
                }

                // selfree is a comma list of index_bonus_num triples: "1_5_10,2_3_20" gives index
                // [1,2], bonus [5,3] and num [10,20].
                if (nodeList[i].Attributes["selfree"] != null)
                {
                    temp.IfFreeSel = true;
                    List<int> FreeIndex = new List<int>();
                    List<int> FreeBonus = new List<int>();
                    List<int> FreeNum = new List<int>();

                    string[] tempStr = nodeList[i].Attributes["selfree"].Value.Split(',');
                    foreach (var str in tempStr)
                    {
                        string[] temp2 = str.Split('_');
                        FreeIndex.Add(int.Parse(temp2[0]));
                        FreeBonus.Add(int.Parse(temp2[1]));
                        FreeNum.Add(int.Parse(temp2[2]));
                    }
                    temp.m_SellectFreeSpinIndexOne = FreeIndex;
                    temp.m_SellectFreeSpinBonusOne = FreeBonus;
                    temp.m_SellectFreeSpinNumOne = FreeNum;
                }
                // These four attributes are read without null checks and are required for every
                // non-placeholder level.
                temp.FreeTime = int.Parse(nodeList[i].Attributes["free"].Value);
                temp.FreeAll = int.Parse(nodeList[i].Attributes["freenum"].Value);
                temp.FreeBonusAll = float.Parse(nodeList[i].Attributes["freebonus"].Value, CultureInfo.InvariantCulture);
                temp.MiniGame = int.Parse(nodeList[i].Attributes["game"].Value);
                if (nodeList[i].Attributes["gametype"] != null)
                {
                   // The integer is cast to the enum as is, without a range check.
                   temp.GameType = (EM_MiniGameType)( int.Parse(nodeList[i].Attributes["gametype"].Value));
                }
                    
			
                //奖池ID
                if (nodeList[i].Attributes["pool"] != null)
                {
                    temp.RewardPool = int.Parse(nodeList[i].Attributes["pool"].Value);
                }
                //rule字段
                if (nodeList[i].Attributes["rule"] != null)
                {
                    temp.OpenRule = int.Parse(nodeList[i].Attributes["rule"].Value);
                }

                //require字段
                if (nodeList[i].Attributes["require"] != null)
                {
                    temp.askType = int.Parse(nodeList[i].Attributes["require"].Value);
                }

                //ask字段
                if (nodeList[i].Attributes["ask"] != null)
                {
                    temp.askValue = int.Parse(nodeList[i].Attributes["ask"].Value);
                }
                //icon字段
                if (nodeList[i].Attributes["icons"] != null)
                {
                    temp.icon = nodeList[i].Attributes["icons"].Value;
                }

                //resize字段
                if (nodeList[i].Attributes["resize"] != null)
                {
                    temp.FileSize = long.Parse(nodeList[i].Attributes["resize"].Value);
                }
				
                // The bet fields are parsed with the invariant culture, so a dot is always the
                // decimal separator.
                temp.LastUseBet = float.Parse(nodeList[i].Attributes["defBet"].Value, CultureInfo.InvariantCulture);
                //levelbet字段
                if (nodeList[i].Attributes["levelbet"] != null)
                {
                    temp.ConstUseBet = float.Parse(nodeList[i].Attributes["levelbet"].Value, CultureInfo.InvariantCulture);
                }
                //isOpen字段
                temp.islcok = int.Parse(nodeList[i].Attributes["isOpen"].Value) == 0 ? true : false;
                

                // race
                
                //istm字段
                temp.isRace = int.Parse(nodeList[i].Attributes["istm"].Value) == 1 ? true : false;

                //sv字段
                temp.NeedVer = float.Parse(nodeList[i].Attributes["sv"].Value, CultureInfo.InvariantCulture);
                //minBet字段
                if (nodeList[i].Attributes["minBet"] != null)
                {
                    // A missing minBet gives 0.
                    temp.MinBet = float.Parse(nodeList[i].Attributes["minBet"].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    temp.MinBet = 0;
                }

                //stype字段
                if (nodeList[i].Attributes["stype"] != null)
                {
                    // A comma list kept as separate strings: "a,b" becomes two entries.
                    temp.SlotsType = new List<string>(nodeList[i].Attributes["stype"].Value.Split(','));
                }

                //show字段
                if (nodeList[i].Attributes["show"] != null)
                {
                    // show holds at least four comma values: quick roll, movie back, movie front,
                    // then "0" or an underscore list of trigger numbers, plus an optional
                    // mini-game flag. For example, "1,0,1,2_3,1" gives triggers 2 and 3 and
                    // IsUseMiniGame true.
                    string[] strs = nodeList[i].Attributes["show"].Value.Split(',');
                    temp.IsQuickRoll = int.Parse(strs[0]) == 1;
                    temp.IsMovieBack = int.Parse(strs[1]) == 1;
                    temp.IsMovieFont = int.Parse(strs[2]) == 1;
                    if(strs[3] != "0")
                    {
                        string[] strs2 = strs[3].Split('_');
                        for(int j =0; j<strs2.Length;j++)
                        {
                            EM_PlayMovieTrigger em = (EM_PlayMovieTrigger)int.Parse(strs2[j]);
                            temp.requireMovie.Add(em);
                        }
                    }
                    // The fifth value is optional, and IsUseMiniGame stays false when it is
                    // missing.
                    if(strs.Length>4)
                    {
                        temp.IsUseMiniGame = int.Parse(strs[4]) == 1;
                    }
                    else
                    {
                        temp.IsUseMiniGame = false;
                    }
                }
                // Once istm is 1, tmdutime, tmtime, tmtype, tmpool and tmplayers become required.
                if (temp.isRace)
                {
					temp.AllTime = int.Parse (nodeList [i].Attributes ["tmdutime"].Value);
					temp.CloseTime = int.Parse(nodeList[i].Attributes["tmtime"].Value);
					temp.RaceType = int.Parse(nodeList[i].Attributes["tmtype"].Value);
					temp.RacePool = nodeList[i].Attributes["tmpool"].Value;
					temp.popleNum = int.Parse(nodeList[i].Attributes["tmplayers"].Value);
                }
					
				if (nodeList [i].Attributes ["isnew"] != null) {
					temp.isNew = int.Parse (nodeList [i].Attributes ["isnew"].Value);
				} else {
					temp.isNew = 0;
				}
				
				if (nodeList [i].Attributes ["newgame"] != null) {
					temp.NewGame = int.Parse (nodeList [i].Attributes ["newgame"].Value)==1;
				} else {
					temp.NewGame = false;
				}
				// iconbet is a comma list of amount_count pairs: "0.5_3,1_5" gives {0.5:3, 1:5};
				// an empty or missing attribute sets IconBet to null.
				if (nodeList[i].Attributes ["iconbet"] != null) {
                     
                    if(nodeList[i].Attributes["iconbet"].Value == string.Empty)
                    {
                        temp.IconBet = null;
                    }
                    else
                    {
                        string[] BigIcon = nodeList[i].Attributes["iconbet"].Value.Split(',');
                        temp.IconBet.Clear();
                        foreach (var val in BigIcon)
                        {
                            string[] tempIconBet = val.Split('_');
                            float num = float.Parse(tempIconBet[0], CultureInfo.InvariantCulture);
                            int BigIconVal = int.Parse(tempIconBet[1]);
                            // Dictionary.Add throws if the same amount appears twice in one
                            // iconbet value.
                            temp.IconBet.Add(num, BigIconVal);
                        }
                    }
 				} else {
					temp.IconBet = null;
				}

				// These values are only defaults for the play parsing below, which can replace all
				// three.
				if (nodeList [i].Attributes ["icon_num"] != null) {
					temp.IconNowNum = int.Parse (nodeList [i].Attributes ["icon_num"].Value);
				} else {
					temp.IconNowNum = 0;
				}

				if (nodeList [i].Attributes ["icon_nums"] != null) {
					temp.IconFullNum = int.Parse (nodeList [i].Attributes ["icon_nums"].Value);
				} else {
					temp.IconFullNum = 0;
				}
				if (nodeList [i].Attributes ["ic_bonus"] != null) {
					// ic_bonus is parsed as float, as the WalletBar play entry below also does.
					temp.IconBonus = float.Parse (nodeList [i].Attributes ["ic_bonus"].Value, CultureInfo.InvariantCulture);
				} else {
					temp.IconBonus = 0;
				}

                // play is a semicolon list of type:data entries, and each entry's type number
                // picks its case; a later entry of the same type overwrites an earlier one.
                if (nodeList[i].Attributes["play"] != null)
                {
                    string[] play = nodeList[i].Attributes["play"].Value.Split(';');

                    foreach (var val in play)
                    {
                        string[] playTemp = val.Split(':');
                        // Every entry needs a colon, because playTemp[1] is read in each case.
                        int Index = int.Parse(playTemp[0]);
                        switch ((EM_NewPlayType)Index)      //EM_NewPlayType对应的条字段里面1:2_10_9.3|2-3,4,1,5,6|5-8,1,2,6,7对应的2种功能
                        {
                            // WalletBar data is now_full_bonus: "2_10_9.3" gives IconNowNum 2,
                            // IconFullNum 10 and IconBonus 9.3; empty data resets all three to 0.
                            case EM_NewPlayType.WalletBar:
                                 if (playTemp[1] != string.Empty)
                                 {
                                     string[] play2 = playTemp[1].Split('_');
                                     temp.IconNowNum = int.Parse(play2[0]);
                                     temp.IconFullNum = int.Parse(play2[1]);
                                     temp.IconBonus = float.Parse(play2[2], CultureInfo.InvariantCulture);
                                 }
                                 else
                                 {
                                     temp.IconNowNum = 0;
                                     temp.IconFullNum = 0;
                                     temp.IconBonus = 0;
                                 }
                                break;
                            // GeniesCollect reads only now_full; IconBonus is reset to 0 and
                            // CollectMiniGame to false either way.
                            case EM_NewPlayType.GeniesCollect:
                                if (playTemp[1] != string.Empty)
                                {
                                    string[] play2 = playTemp[1].Split('_');
                                    temp.IconNowNum = int.Parse(play2[0]);
                                    temp.IconFullNum = int.Parse(play2[1]);
                                    temp.IconBonus = 0;
                                    temp.CollectMiniGame = false;
                                }
                                else
                                {
                                    temp.IconNowNum = 0;
                                    temp.IconFullNum = 0;
                                    temp.IconBonus = 0;
                                    temp.CollectMiniGame = false;
                                }
                                break;
                            
                            // Respin data is num_all_groups, where groups are type-positions
                            // joined by '|': "2_5_1-0,1|3-2,4" gives RespinNum 2, RespinAll 5 and
                            // RespinAnim {1:[0,1], 3:[2,4]}; a repeated type throws on Add.
                            case EM_NewPlayType.Respin:
                                if (playTemp[1] != string.Empty)
                                {
                                    temp.RespinAnim.Clear();
                                    string[] play2 = playTemp[1].Split('_');
                                    temp.RespinNum = int.Parse(play2[0]);
                                    temp.RespinAll = int.Parse(play2[1]);

                                    string[] play3 = play2[2].Split('|');
                                    foreach(var play4 in play3)
                                    {
                                        int type = 0;
                                        List<int> PosStop = new List<int>();

                                        string[] play5 = play4.Split('-');
                                        type = int.Parse(play5[0]);
                                        string[] pos = play5[1].Split(',');
                                        foreach(var posItem in pos)
                                        {
                                            PosStop.Add(int.Parse(posItem));
                                        }
                                        temp.RespinAnim.Add(type, PosStop);
                                    }
                                    temp.IfRespin = true;
                                }
                                else
                                {
                                    temp.IfRespin = false;
                                    temp.RespinNum = -1;
                                    temp.RespinAll = 0;
                                    temp.RespinAnim.Clear();
                                }
                                break;
                            // The DragonsBar text is stored whole, for other code to interpret.
                            case EM_NewPlayType.DragonsBar:
                                if (playTemp[1] != string.Empty)
                                {
                                    temp.Dragons = playTemp[1];
                                }
                                else
                                {
                                    temp.Dragons = string.Empty;
                                }
                                break;
						    // Data is poolId_minor,major,mega: "7_100.5,2000,50000" sets
						    // AllJackPotID 7 and the three values, and registers this level under
						    // pool 7.
						    case EM_NewPlayType.IndiaAllJackPot:
							    if (playTemp[1] != string.Empty) {
								    string[] playAllJackPot1 = playTemp[1].Split('_');
								    temp.AllJackPotID=int.Parse(playAllJackPot1[0]);
								    if(m_MissionPool.ContainsKey(temp.AllJackPotID))
								    {
									    // The pool stores the sid (temp.Id), which
									    // JackPot_CallBack resolves back through
									    // F_GetChapterInfoById.
									    m_MissionPool[temp.AllJackPotID].Add(temp.Id);
								    }else
								    {
									    List<int> ids = new List<int>();
									    ids.Add(temp.Id);
									    m_MissionPool.Add(temp.AllJackPotID ,ids);
								    }
								    string[] playAllJackPot2 = playAllJackPot1[1].Split(',');
								    temp.AllJackPotMinor = double.Parse(playAllJackPot2[0], CultureInfo.InvariantCulture);
								    temp.AllJackPotMajor = double.Parse(playAllJackPot2[1], CultureInfo.InvariantCulture);
								    temp.AllJackPotMega = double.Parse(playAllJackPot2[2], CultureInfo.InvariantCulture);
							    }

							    break;
						    // Data is go_all_minor,major,mega: "1_20_5,50,500" gives OneJackPotGo
						    // 1, OneJackPotAll 20 and the three jackpot values.
						    case EM_NewPlayType.OneJackPot:
							    if (playTemp[1] != string.Empty) {
								    string[] playOneJackPot1 = playTemp[1].Split('_');
								    temp.OneJackPotGo = int.Parse(playOneJackPot1[0]);
								    temp.OneJackPotAll = int.Parse(playOneJackPot1[1]);
								    string[] playOneJackPot2 = playOneJackPot1 [2].Split (',');
								    temp.OneJackPotMinor = double.Parse(playOneJackPot2[0], CultureInfo.InvariantCulture);
								    temp.OneJackPotMajor = double.Parse(playOneJackPot2[1], CultureInfo.InvariantCulture);
								    temp.OneJackPotMega = double.Parse(playOneJackPot2[2], CultureInfo.InvariantCulture);
								    
							    }
							    break;

                            // Unknown type numbers are ignored.
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // Only Dragons is reset when play is missing; the other play-driven fields
                    // keep their defaults from the new MissionInfo.
                    temp.Dragons = string.Empty;
                }
                if (nodeList[i].Attributes["icon_jackpot"] != null)
                {
                    temp.JackPot = nodeList[i].Attributes["icon_jackpot"].Value;
                }
                else
                {
                    temp.JackPot = string.Empty;
                }

                // On a duplicate Index the first level stays in the table and this one is dropped
                // after logging.
                if (m_MissionDic.ContainsKey(temp.Index))
                {
                    Debug.LogError("收到重复序号的关卡，关卡序号为:" + temp.Index);
                }
                else
                {
                    m_MissionDic.Add(temp.Index, temp);
                }
            }
            // The event is raised once, after every node is processed, with 1 when ifScence is set
            // and 0 otherwise.
            if (ifScence)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.missionInfoOk, 1);
                Debuger.Log("missionInfoOk1");
            }
            else
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.missionInfoOk, 0);
            }
        }
    }



    /// <summary>
    /// Refreshes sid, name, free, game, defBet, isOpen and istm on levels already in the table,
    /// matched by index. Unknown indexes are ignored and no level is added or removed.
    /// </summary>
    public void UpdateSlotsInfo_CallBack(string xml)
    {
        m_xmlDoc.LoadXml(xml);
        XmlNodeList nodeList = m_xmlDoc.SelectNodes("root/slots");
        if (nodeList != null)
        {
            if (nodeList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < nodeList.Count; i++)
            {
                // index, sid, name, free, game, defBet, isOpen and istm are all required here.
                int id = int.Parse(nodeList[i].Attributes["index"].Value);
                if (m_MissionDic.ContainsKey(id))
                {
                    // Index is rewritten with the key it was found under, so the key and the field
                    // stay equal.
                    m_MissionDic[id].Index = id;
                    m_MissionDic[id].Id = int.Parse(nodeList[i].Attributes["sid"].Value);
                    m_MissionDic[id].name = nodeList[i].Attributes["name"].Value;
                    m_MissionDic[id].FreeTime = int.Parse(nodeList[i].Attributes["free"].Value);
                    m_MissionDic[id].MiniGame = int.Parse(nodeList[i].Attributes["game"].Value);
                    //defBet字段
                    m_MissionDic[id].LastUseBet = float.Parse(nodeList[i].Attributes["defBet"].Value, CultureInfo.InvariantCulture);

                    //isOpen字段
                    m_MissionDic[id].islcok = int.Parse(nodeList[i].Attributes["isOpen"].Value) == 0 ? true : false;

                    // race
                    
                    //istm字段
                    m_MissionDic[id].isRace = int.Parse(nodeList[i].Attributes["istm"].Value) == 1 ? true : false;
					
					// Race fields are refreshed only while istm is 1; when it turns 0 they keep
					// their previous values.
					if (m_MissionDic[id].isRace) {
						
						m_MissionDic[id].AllTime = int.Parse (nodeList [i].Attributes ["tmdutime"].Value);
						m_MissionDic [id].CloseTime = int.Parse (nodeList [i].Attributes ["tmtime"].Value);
						m_MissionDic [id].RaceType = int.Parse (nodeList [i].Attributes ["tmtype"].Value);
						m_MissionDic [id].RacePool = nodeList [i].Attributes ["tmpool"].Value;
						m_MissionDic [id].popleNum = int.Parse (nodeList [i].Attributes ["tmplayers"].Value);
					}
					
					
                }
            }
            // Raised with 0 whenever the response had slots nodes, even if none matched.
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.missionInfoOk, 0);
        }
    }

    public void F_GetJackPotInfo()
    {
        RequestCallbackStringTable JackPot_CBD = new RequestCallbackStringTable(JackPot_CallBack);
        // Posts getJackpot with no arguments and an extra true flag, which this class passes to
        // the web helper unchanged.
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getJackpot", null, JackPot_CBD, true);
     
    }
    /// <summary>
    /// Processes root/pool nodes first, then root/notice nodes, and raises JackPotMissonOk with 0
    /// after pools and with 1 after notices.
    /// </summary>
    public void JackPot_CallBack(string xml)
    {
        m_xmlDoc.LoadXml(xml);
        Debuger.Log("Jackpot日志：" + xml);

        XmlNodeList nodeList = m_xmlDoc.SelectNodes("root/pool");
        if (nodeList != null)
        {
            // An empty pool list returns here, so notice nodes in the same response are not read.
            if (nodeList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < nodeList.Count; i++)
            {
                // value is minor,major,mega: "100,2000,50000" sets those three values on every
                // level registered under this pool id.
                int id = int.Parse(nodeList[i].Attributes["id"].Value);
                string[] JackValue = nodeList[i].Attributes["value"].Value.Split(',');
                if (m_MissionPool.ContainsKey(id))
                {
                    foreach (var val in m_MissionPool[id])
                    {
                        // Each member sid is resolved by a linear scan, three times per level.
                        F_GetChapterInfoById(val).AllJackPotMinor = double.Parse(JackValue[0], CultureInfo.InvariantCulture);
                        F_GetChapterInfoById(val).AllJackPotMajor = double.Parse(JackValue[1], CultureInfo.InvariantCulture);
                        F_GetChapterInfoById(val).AllJackPotMega = double.Parse(JackValue[2], CultureInfo.InvariantCulture);
                    }
                }

            }
            // Raised only when there was at least one pool node.
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.JackPotMissonOk, 0);
        }

        nodeList = m_xmlDoc.SelectNodes("root/notice");
        if (nodeList != null)
        {
            if (nodeList.Count == 0)
            {
                // Without notice nodes, no second event is raised.
                return;
            }
            for (int i = 0; i < nodeList.Count; i++)
            {
                string id = nodeList[i].Attributes["id"].Value;

                // A notice id already received is skipped, so it is neither overwritten nor queued
                // again.
                if (!m_ScenceJackPot.ContainsKey(id))
                {
                    ScenceJackPotInfo temp = new ScenceJackPotInfo();
                    temp.id = id;
                    temp.type = int.Parse(nodeList[i].Attributes["type"].Value);
                    temp.sid = int.Parse(nodeList[i].Attributes["sid"].Value);
                    temp.name = nodeList[i].Attributes["name"].Value;
                    temp.bonus = nodeList[i].Attributes["bonus"].Value;
                    m_ScenceJackPot.Add(id, temp);
                    m_ScenceJackPotIndex.Add(id);
                }
               
             }
            // Raised after all notice nodes are processed, even if every id was already known.
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.JackPotMissonOk, 1);
        }
    }
    #endregion
}
