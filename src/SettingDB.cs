/*
 * Keeps the player's local settings and several small save files, and caches leaderboards, news,
 * activities, promo boxes, low-balance offers and personal stats that arrive as XML replies.
 * F_InitData must run first: it builds every save path and then loads each file in a fixed order.
 * Most property setters on the settings record write the whole comma line back to disk at once
 * through SaveMisInfo. Each server request goes through the web helper with a callback. The
 * callback parses the reply into dictionaries keyed by an index attribute and then raises a game
 * event so views can read the results. All callbacks parse into one shared XmlDocument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;
using System.Globalization;

/// <summary>
/// Each public F_Get* lookup returns null, or a sentinel such as -1 or an empty string, when the
/// key is missing. Most of them also log the miss. Callers must check the result before using it.
/// </summary>
public class SettingDB : DataBase
{

    #region ---------变量定义----------
    /// <summary>
    /// This value is written to the tenth column of the settings line. It is loaded from that
    /// column and forced to 1 by SaveNoviceTipsInfo. V_NoviceTips changes a different field, so
    /// setting it does not change what is saved here.
    /// </summary>
    int m_ifNoviceTipsSave;
    /// <summary>
    /// This value is only stored and returned through V_ShowActiveIndex. Nothing in this class
    /// reads it for its own logic.
    /// </summary>
    int m_ShowIndex;

    /// <summary>
    /// This is a one-shot flag. The V_NeedShowRate getter returns true once and then clears it.
    /// </summary>
    bool m_NeedShowRate = false;

    /// <summary>
    /// The path fields stay empty until F_InitData combines them with the resource folder. Saving
    /// before that writes to a bare relative name.
    /// </summary>
    string m_savePath = string.Empty;
    string m_BetPath = string.Empty;
    string m_ResPath = string.Empty;
    string m_WelPath = string.Empty;
    string m_NextLevelPath = string.Empty;
    string m_FirstBuyPath = string.Empty;
    /// <summary>
    /// This is the marker written to Test.ach. LoadTestInfo turns "0" into "1" on a first launch,
    /// so the test-step flags are raised only once.
    /// </summary>
    string m_TestSave = "0";
    string m_TestPath = string.Empty;
    /// <summary>
    /// This is the in-memory mirror of the single comma-separated settings line. GetSavFileStr
    /// fixes its column order, and LoadMissionInfo reads the columns back by position.
    /// </summary>
    public class SettingInfo
    {
        public EM_AccoutStyle IsFBLogin = EM_AccoutStyle.None;//是否FB登录
        public string UsedUserId = "0";  //当前账户ID
        public string FBNick = "0";     //FB昵称
        public string FBUserId = "0";        //FBID

        /// <summary>
        /// An on/off value stored as an int. Only the value 1 turns the volume on in SettingApply;
        /// any other value mutes.
        /// </summary>
        public int soundOpen = 1;		//音乐音效开关
        public int effectOpen = 1;
        /// <summary>
        /// Any nonzero value reads as true through V_IsVistPlay.
        /// </summary>
        public int ViewPlayStore;//是否浏览大厅界面

        public int LastPlayMissionIndex;//最后一次游戏玩的赛季序号
        public int IfNoviceTips = 1;//新手提示开启情况
        /// <summary>
        /// Set to 1 by SettingApply once the app version text is above 1.15. After that the check
        /// never runs again.
        /// </summary>
        public int Clean4_5Res;//是否已清除旧版资源

        /// <summary>
        /// Set to 1 after SettingApply deletes the icon folder for versions above 2.7. This makes
        /// the delete a one-time step.
        /// </summary>
        public int Clean2_8IconRes;//清除图片资源

        /// <summary>
        /// Six zero parts joined by underscores is the default. The value is saved as one column,
        /// so it must never contain a comma.
        /// </summary>
        public string m_NewsTime = "0_0_0_0_0_0";//上次新闻存储

        /// <summary>
        /// These four values are columns 13 to 16 of the settings line. They default to 0 when an
        /// older, shorter line is loaded.
        /// </summary>
        public int RaceNotice;
        public int InfoNotice;
        public int WildTips;
        public int DoubleTips;
    }

    //首次充值数据
    public class FirstBuyInfo
    {
        /// <summary>
        /// Cycles through 0, 1 and 2. LoadFirstPayInfo advances it once per calendar day since the
        /// stored date.
        /// </summary>
        public int FirstBuyBackGround; //当前的图片Id
        /// <summary>
        /// Year, month and day of the last background change. These three make up the date that
        /// LoadFirstPayInfo compares against today.
        /// </summary>
        public int FirstBuyYear;
        public int FirstBuyMonth;
        public int FirstBuyDay;
    }
    /// <summary>
    /// There is one shared settings record. Getters read it, and setters change it and then rewrite
    /// the whole line.
    /// </summary>
    SettingInfo m_BaseInfoFile = new SettingInfo();
    /// <summary>
    /// Filled by LoadFirstPayInfo and saved to First.ach as "background,year,month,day".
    /// </summary>
    FirstBuyInfo m_FirstBuyInfoFile = new FirstBuyInfo();
    /// <summary>
    /// Every network callback calls LoadXml on this one document, replacing its content. Any node
    /// taken from it must be used before another callback or a nested Propaganda_CallBack reloads
    /// it.
    /// </summary>
    XmlDocument m_xmlDoc = new XmlDocument();
    RankInfo m_SelfRank = new RankInfo();
    /// <summary>
    /// Filled in place by SelfLog_CallBack. V_SelfLog hands out this same instance, so callers see
    /// later updates.
    /// </summary>
    WinsLog m_SelfLog = new WinsLog();
    /// <summary>
    /// Maps a season id to the last bet used there. It is mirrored in Be.ach as "id,value" pairs
    /// joined by '|'.
    /// </summary>
    Dictionary<int, float> m_UseBetInfo = new Dictionary<int, float>();
    /// <summary>
    /// Maps a season id to exactly three ints. It is mirrored in Re.ach as "id,a,b,c" groups joined
    /// by '|'.
    /// </summary>
    Dictionary<int, List<int>> m_ResInfo = new Dictionary<int, List<int>>();
    /// <summary>
    /// The welcome text. It comes from Wel.ach, and F_SaveWel replaces it.
    /// </summary>
    string m_WelInfo = string.Empty;
    string m_NextLevelInfo = string.Empty;
    string m_RateAward = "0";
    #endregion
    #region 数据重置
    /// <summary>
    /// Builds all seven paths first, because every loader and saver reads them. LoadMissionInfo
    /// then runs before LoadTestInfo, because the test check needs the saved user id. The loaders
    /// that rewrite their file still save even when nothing was read.
    /// </summary>
    public override void F_InitData()
    {
        m_savePath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, "le.ach");
        m_BetPath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, "Be.ach");
        m_ResPath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, "Re.ach");
        m_WelPath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, "Wel.ach");
        m_NextLevelPath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, "NextLevel.ach");
        m_FirstBuyPath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, "First.ach");
        m_TestPath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, "Test.ach");
        Debuger.LogWarning("讀取地址爲：" + m_savePath);
        LoadMissionInfo();
        LoadUseBetInfo();
        LoadResInfo();
        LoadWelInfo();
        LoadNextLevelInfo();
        LoadFirstPayInfo();
        LoadTestInfo();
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
    #endregion
    #region ------------外部接口--_-------
    //------test--
    
    public string V_TestInfo
    {
        // The setter changes only the raw text read from Test.ach. What gets written back is
        // m_TestSave, through F_SaveTest.
        set { m_TestInfo = value; }
        get { return m_TestInfo; }
    }
    /// <summary>
    /// The test-step flags default to false and are not saved to disk. LoadTestInfo sets them all
    /// to true together on a first launch. Otherwise they change only through their setters.
    /// </summary>
    bool m_TestSttepRes = false;
    public bool V_TestSttepRes
    {
        set { m_TestSttepRes = value; }
        get { return m_TestSttepRes; }
    }
    bool m_TestSttep0 = false;
    public bool V_TestSttep0
    {
        set { m_TestSttep0 = value; }
        get { return m_TestSttep0; }
    }
    bool m_TestSttep1 = false;
    public bool V_TestSttep1
    {
        set { m_TestSttep1 = value; }
        get { return m_TestSttep1; }
    }
    bool m_TestSttep1A = false;
    public bool V_TestSttep1A
    {
        set { m_TestSttep1A = value; }
        get { return m_TestSttep1A; }
    }
    bool m_TestSttep1B = false;
    public bool V_TestSttep1B
    {
        set { m_TestSttep1B = value; }
        get { return m_TestSttep1B; }
    }
    bool m_TestSttep1C = false;
    public bool V_TestSttep1C
    {
        set { m_TestSttep1C = value; }
        get { return m_TestSttep1C; }
    }
    bool m_TestSttep1D = false;
    public bool V_TestSttep1D
    {
        set { m_TestSttep1D = value; }
        get { return m_TestSttep1D; }
    }
    bool m_TestSttep1E = false;
    public bool V_TestSttep1E
    {
        set { m_TestSttep1E = value; }
        get { return m_TestSttep1E; }
    }
    bool m_TestSttep2 = false;
    public bool V_TestSttep2
    {
        set { m_TestSttep2 = value; }
        get { return m_TestSttep2; }
    }
    bool m_TestSttep3 = false;
    public bool V_TestSttep3
    {
        set { m_TestSttep3 = value; }
        get { return m_TestSttep3; }
    }
    bool m_TestSttep4 = false;
    public bool V_TestSttep4
    {
        set { m_TestSttep4 = value; }
        get { return m_TestSttep4; }
    }
    bool m_TestSttep5 = false;
    public bool V_TestSttep5
    {
        set { m_TestSttep5 = value; }
        get { return m_TestSttep5; }
    }
    bool m_TestSttep6 = false;
    public bool V_TestSttep6
    {
        set { m_TestSttep6 = value; }
        get { return m_TestSttep6; }
    }
    //-----
    int m_notEnoughCoinId;
    /// <summary>
    /// m_ifShopFirst and m_IfAd hold the values from the last event node parsed by
    /// NotEnoughCoinsInfo_CallBack. They are not tracked per event.
    /// </summary>
    int m_ifShopFirst;
    bool m_IfAd;
    //FB登录状态
    public EM_AccoutStyle V_FBState
    {
        // Writing the login style saves the settings line immediately. No other state, such as the
        // user id, changes here.
        set
        {
            m_BaseInfoFile.IsFBLogin = value;
            SaveMisInfo();
        }
        get
        {
            return m_BaseInfoFile.IsFBLogin;
        }
    }

    //声音状态
    public int V_Sound
    {
        // The setter stores the value and saves it, but it does not change the volume. Volume
        // follows this value only when SettingApply or F_ChangeSoundOpenState runs.
        set
        {
            m_BaseInfoFile.soundOpen = value;
            SaveMisInfo();
        }
        get
        {
            return m_BaseInfoFile.soundOpen;
        }
    }
    //特效状态
    public int V_Effect
    {
        // Like V_Sound, this only stores and saves the value. The effect volume is applied by
        // SettingApply.
        set
        {
            m_BaseInfoFile.effectOpen = value;
            SaveMisInfo();
        }
        get
        {
            return m_BaseInfoFile.effectOpen;
        }
    }
    //玩家等级排名数量
    bool m_isAllRankOk = false;
    /// <summary>
    /// The level board. It is keyed by the reply's "sort" attribute as a string, so lookups use
    /// text keys such as "1" rather than numbers.
    /// </summary>
    Dictionary<string, RankInfo> m_RankLv = new Dictionary<string, RankInfo>();
    /// <summary>
    /// The player's own entry on the level board. It is updated in place, and it keeps its old
    /// values when a reply has no self node.
    /// </summary>
    RankInfo m_RankLvSelf = new RankInfo();
    /// <summary>
    /// The count is the number of distinct sort keys parsed. Duplicate keys in a reply are dropped,
    /// so this can be lower than the number of player nodes.
    /// </summary>
    public int V_RankInfoNum
    {
        get
        {
            return m_RankLv.Count;
        }
    }
    /// <summary>
    /// Monthly level board, filled from the rank_lvl_month section of the same reply.
    /// </summary>
    Dictionary<string, RankInfo> m_MonthRankLv = new Dictionary<string, RankInfo>();
    RankInfo m_MonthRankLvSelf = new RankInfo();
    public int V_MonthRankInfoNum
    {
        get
        {
            return m_MonthRankLv.Count;
        }
    }
    /// <summary>
    /// Weekly level board, filled from the rank_lvl_week section.
    /// </summary>
    Dictionary<string, RankInfo> m_WeekRankLv = new Dictionary<string, RankInfo>();
    RankInfo m_WeekRankLvSelf = new RankInfo();
    public int V_WeekRankInfoNum
    {
        get
        {
            return m_WeekRankLv.Count;
        }
    }
    //赢取金额
    Dictionary<string, RankInfo> m_RankWin = new Dictionary<string, RankInfo>();
    /// <summary>
    /// The win-amount boards and their self entries parse the "win" attribute as a long. They
    /// follow the same replace-on-reply rules as the level board.
    /// </summary>
    RankInfo m_RankWinSelf = new RankInfo();
    public int V_RankWinNum
    {
        get
        {
            return m_RankWin.Count;
        }
    }
    //赢取金额
    Dictionary<string, RankInfo> m_MonthRankWin = new Dictionary<string, RankInfo>();
    RankInfo m_MonthRankWinSelf = new RankInfo();
    public int V_MonthRankWinNum
    {
        get
        {
            return m_MonthRankWin.Count;
        }
    }
    //赢取金额
    Dictionary<string, RankInfo> m_WeekRankWin = new Dictionary<string, RankInfo>();
    RankInfo m_WeekRankWinSelf = new RankInfo();
    public int V_WeekRankWinNum
    {
        get
        {
            return m_WeekRankWin.Count;
        }
    }
    //赢取次数
    Dictionary<string, RankInfo> m_RankCont = new Dictionary<string, RankInfo>();
    /// <summary>
    /// The "cont" boards parse that attribute as a long and show it with group separators.
    /// </summary>
    RankInfo m_RankContSelf = new RankInfo();
    public int V_RankContNum
    {
        get
        {
            return m_RankCont.Count;
        }
    }
    //赢取次数
    Dictionary<string, RankInfo> m_MonthRankCont = new Dictionary<string, RankInfo>();
    RankInfo m_MonthRankContSelf = new RankInfo();
    public int V_MonthRankContNum
    {
        get
        {
            return m_MonthRankCont.Count;
        }
    }
    //赢取次数
    Dictionary<string, RankInfo> m_WeekRankCont = new Dictionary<string, RankInfo>();
    RankInfo m_WeekRankContSelf = new RankInfo();
    public int V_WeekRankContNum
    {
        get
        {
            return m_WeekRankCont.Count;
        }
    }
    //盈亏比
    Dictionary<string, RankInfo> m_RankRatio = new Dictionary<string, RankInfo>();
    /// <summary>
    /// The ratio boards parse "ratio" as a long and display it with ":1" appended.
    /// </summary>
    RankInfo m_RankRatioSelf = new RankInfo();
    public int V_RankRatioNum
    {
        get
        {
            return m_RankRatio.Count;
        }
    }
    //盈亏比
    Dictionary<string, RankInfo> m_MonthRankRatio = new Dictionary<string, RankInfo>();
    RankInfo m_MonthRankRatioSelf = new RankInfo();
    public int V_MonthRankRatioNum
    {
        get
        {
            return m_MonthRankRatio.Count;
        }
    }
    //盈亏比
    Dictionary<string, RankInfo> m_WeekRankRatio = new Dictionary<string, RankInfo>();
    RankInfo m_WeekRankRatioSelf = new RankInfo();
    public int V_WeekRankRatioNum
    {
        get
        {
            return m_WeekRankRatio.Count;

        }
    }
    //新闻数量
    Dictionary<int, NewInfo> m_NewInfo = new Dictionary<int, NewInfo>();

    /// <summary>
    /// The number of news items in the last successful reply, keyed by each item's "index"
    /// attribute.
    /// </summary>
    public int V_NewInfoNum
    {
        get
        {
            return m_NewInfo.Count;
        }

    }
    //优惠列表数量
    Dictionary<int, ActivityInfo> m_ActiveInfo = new Dictionary<int, ActivityInfo>();
    /// <summary>
    /// The number of activities kept after duplicate index values are dropped.
    /// </summary>
    public int V_ActivityInfoNum
    {
        get
        {
            return m_ActiveInfo.Count;
        }

    }
    //宣传框数量
    Dictionary<int, PropagandaInfo> m_PropagandaInfo = new Dictionary<int, PropagandaInfo>();
    /// <summary>
    /// The ids seen in the previous promo reply. Propaganda_CallBack compares the new reply against
    /// this list to decide whether the boxes changed.
    /// </summary>
    List<string> m_PropagandaIds = new List<string>();//保存已经获取的id
    /// <summary>
    /// The number of promo boxes, keyed by their "sort" value. Duplicate sort values are dropped.
    /// </summary>
    public int V_PropagandaInfoNum
    {
        get
        {
            return m_PropagandaInfo.Count;
        }
    }
    /// <summary>
    /// Only Propaganda_CallBack sets this to true. It is cleared only through the
    /// v_IfChangePropaganda setter.
    /// </summary>
    bool m_IfChangePropaganda = false;//减少和删除id会产生刷新宣传框
    public bool v_IfChangePropaganda
    {
       set {  m_IfChangePropaganda = value; } 
       get { return m_IfChangePropaganda; }
    }
    //优惠信息
    Dictionary<int, string> m_ActiveEff = new Dictionary<int, string>();
    /// <summary>
    /// Maps an activity's eid to its index, so F_GetActiveByEidIndex can lead back into
    /// m_ActiveInfo.
    /// </summary>
    Dictionary<int, int> m_ActiveEidIndex = new Dictionary<int, int>();
    /// <summary>
    /// Holds the eid of the last event node parsed by NotEnoughCoinsInfo_CallBack. It stays 0 until
    /// a reply arrives.
    /// </summary>
    public int V_NotEnoughCoinId
    {
        get
        {
            return m_notEnoughCoinId;
        }

    }
    public int V_IfShopFirst
    {
        get
        {
            return m_ifShopFirst;
        }

    }
    public bool V_IfAd
    {
        get
        {
            return m_IfAd;
        }

    }
    /// <summary>
    /// Low-balance offers keyed by eid. Duplicate eids are logged and the first one is kept.
    /// </summary>
    Dictionary<int, NotEnoughCoinsInfo> m_notEnoughCoinsInfo = new Dictionary<int, NotEnoughCoinsInfo>();
    public int V_ShowActiveIndex
    {
        // This is plain storage. Nothing in this class uses the shown index.
        set { m_ShowIndex = value; }
        get { return m_ShowIndex; }
    }

    //用户使用信息
    public string V_UsedUserId
    {
        set
        {
            // Changing the user id saves at once. LoadTestInfo compares this id with "0" to detect
            // a first launch.
            m_BaseInfoFile.UsedUserId = value;
            SaveMisInfo();
        }
        get
        {
            return m_BaseInfoFile.UsedUserId;
        }
    }

    //用户使用信息
    public string V_UsedFBId
    {
        set
        {
            m_BaseInfoFile.FBUserId = value;
            SaveMisInfo();
        }
        get
        {
            return m_BaseInfoFile.FBUserId;
        }
    }
    //自己排名信息
    public RankInfo V_SelfRankInfo
    {
        get
        {
            return m_SelfRank;
        }
    }

    //是否通过链接浏览界面
    public bool V_IsVistPlay
    {
        get
        {
            // Reads the stored int as a bool: 0 is false and anything else is true.
            if (m_BaseInfoFile.ViewPlayStore == 0)
            {
                return false;
            }
            return true;
        }
        set
        {
            // Stores the bool as 1 or 0 and saves the whole line at once. It is also called while
            // loading, which saves a partly loaded line. The full save at the end of loading then
            // overwrites it.
            if (value)
            {
                m_BaseInfoFile.ViewPlayStore=1;
            }
            else
            {
                m_BaseInfoFile.ViewPlayStore = 0;

            }
            SaveMisInfo();
        }
    }
    //玩家昵称
    public string V_FBNickName
    {
        set
        {
            m_BaseInfoFile.FBNick = value;
            SaveMisInfo();
        }
        get
        {
            return m_BaseInfoFile.FBNick;
        }
    }
    public bool V_NeedShowRate
    {
        set
        {
            m_NeedShowRate = value;

        }
        // The getter consumes the flag. A first read after it was set returns true, and any later
        // read returns false until the setter raises it again.
        get
        {
            if (m_NeedShowRate == true)
            {
                m_NeedShowRate = false;
                return true;
            }
            return false;
        }
    }
    //自己历史记录信息
    public WinsLog V_SelfLog
    {
        get
        {
            return m_SelfLog;
        }
    }
    //历史记录的数量
    public int V_GetScenceHistoryNum
    {
        get
        {
            // The number of history entries parsed by the last SelfLog_CallBack. It is zero before
            // any reply arrives.
            return m_ScenceHistoryInfo.Count;
        }
    }
    //玩家的最近赛季
    public int V_LastShowGroup
    {
        // Write-only from outside. The value is saved, and SettingApply later copies it into the
        // mission database's group index.
        set
        {
            m_BaseInfoFile.LastPlayMissionIndex = value;
            SaveMisInfo();
        }
    }
    /// <summary>
    /// These tip flags live only in memory. They start at 1 on every launch and are never written
    /// to disk.
    /// </summary>
    int m_ifNoviceTipsSecond = 1;
    int m_IfNoviceTipsThird = 1;
    int m_IfNoviceTipsFourth = 1;
    int m_IfNoviceTipsFifthth = 1;
    int m_IfNoviceTipsSixth = 1;
    public int V_NoviceTips
    {
        // The getter returns the record field. The saved tenth column comes from
        // m_ifNoviceTipsSave instead, so a value set here is not persisted.
        get { return m_BaseInfoFile.IfNoviceTips; }
        set
        {
            m_BaseInfoFile.IfNoviceTips = value;
            SaveMisInfo();
        }
    }

    public int V_RaceNotice
    {
        get { return m_BaseInfoFile.RaceNotice; }
        set
        {
            m_BaseInfoFile.RaceNotice = value;
            SaveMisInfo();
        }
    }
    public int V_InfoNotice
    {
        get { return m_BaseInfoFile.InfoNotice; }
        set
        {
            m_BaseInfoFile.InfoNotice = value;
            SaveMisInfo();
        }
    }
    public int V_WildTips
    {
        get { return m_BaseInfoFile.WildTips; }
        set
        {
            m_BaseInfoFile.WildTips = value;
            SaveMisInfo();
        }
    }
    public int V_DoubleTips
    {
        get { return m_BaseInfoFile.DoubleTips; }
        set
        {
            m_BaseInfoFile.DoubleTips = value;
            SaveMisInfo();
        }
    }
    public string V_NewsTime
    {
        // The last stored news time text. The setter saves it as one column of the settings line.
        get { return m_BaseInfoFile.m_NewsTime; }
        set
        {
            m_BaseInfoFile.m_NewsTime = value;
            SaveMisInfo();
        }
    }
    public int V_NoviceTipsSecond
    {
        // Unlike V_NoviceTips, this setter does not save, so the value is lost on restart.
        get { return m_ifNoviceTipsSecond; }
        set
        {
            m_ifNoviceTipsSecond = value;
        }
    }
    public int V_IfNoviceTipsThird
    {
        get { return m_IfNoviceTipsThird; }
        set { m_IfNoviceTipsThird = value; }
    }
    public int V_IfNoviceTipsFourth
    {
        get { return m_IfNoviceTipsFourth; }
        set { m_IfNoviceTipsFourth = value; }
    }
    public int V_IfNoviceTipsFifthth
    {
        get { return m_IfNoviceTipsFifthth; }
        set { m_IfNoviceTipsFifthth = value; }
    }
    public int V_IfNoviceTipsSixth
    {
        get { return m_IfNoviceTipsSixth; }
        set { m_IfNoviceTipsSixth = value; }
    }
    /// <summary>
    /// The raw line read from Test.ach, or "0" when the file is missing or its line is empty.
    /// </summary>
    string m_TestInfo = string.Empty;
    public bool V_isAllRankOk
    {
        // Set to true only after AllPlayerRank_CallBack has parsed every board. It stays true
        // unless a caller clears it.
        get { return m_isAllRankOk; }
        set { m_isAllRankOk = value; }
    }
    //评价奖励
    public string V_RateAward
    {
        // Only stored and returned here. Rate_CallBack does not fill it.
        get { return m_RateAward; }
        set { m_RateAward = value; }
    }
    //获取所有玩家的排名
    /// <summary>
    ///     排名信息---网页格式
    /// </summary>

    //----------应答排名网站数据-----
    public void F_GetAllPlayerRank()
    {
        // Sends oid -1 with the getPlayerRank request. The reply is parsed by
        // AllPlayerRank_CallBack.
        Hashtable _info = new Hashtable();
        _info.Add("oid", "-1");
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPlayerRank", _info, AllPlayerRank_CallBack, true);
    }
    private void AllPlayerRank_CallBack(string xml)
    {
        // The reply holds twelve sections: level, win, ratio and cont, each overall, monthly and
        // weekly. Each section has player nodes and a self node. A missing attribute or a value
        // that will not parse throws here. Then the remaining boards keep their old data, and
        // m_isAllRankOk and the AllRankOk event are not reached.
        m_xmlDoc.LoadXml(xml);
        string str = string.Empty;
        //等级排名
        XmlNodeList nodelist = m_xmlDoc.SelectNodes("root/rank_lvl/player");
        if (nodelist != null)
        {
            // Clearing before the loop makes each board hold only this reply's entries, so stale
            // ranks from an earlier request never mix in.
            m_RankLv.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                // The sort text becomes the dictionary key. F_GetRankByIndex must be called with
                // exactly this text.
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                // The level is parsed as an int and reformatted with "n0". This adds the current
                // culture's group separators, for example 1234567 becomes "1,234,567" under en-US.
                // The level boards store this display text rather than a number.
                str = int.Parse(nodelist[i].Attributes["lvl"].Value).ToString("n0");
                buff.info = str;
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                // A repeated sort value is logged and skipped, so the first player with that rank
                // wins.
                if (m_RankLv.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_RankLv.Add(buff.Index, buff);
                }
            }
        }

        // The self loop writes into one shared object, so if several self nodes arrive the last
        // one wins. Having none leaves the previous values in place.
        nodelist = m_xmlDoc.SelectNodes("root/rank_lvl/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_RankLvSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_RankLvSelf.uid = nodelist[i].Attributes["id"].Value;
                m_RankLvSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = int.Parse(nodelist[i].Attributes["lvl"].Value).ToString("n0");
                m_RankLvSelf.info = str;
                m_RankLvSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_RankLvSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }
        //月排行
        nodelist = m_xmlDoc.SelectNodes("root/rank_lvl_month/player");
        if (nodelist != null)
        {
            m_MonthRankLv.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                str = int.Parse(nodelist[i].Attributes["lvl"].Value).ToString("n0");
                buff.info = str;
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_MonthRankLv.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_MonthRankLv.Add(buff.Index, buff);
                }
            }
        }

        nodelist = m_xmlDoc.SelectNodes("root/rank_lvl_month/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_MonthRankLvSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_MonthRankLvSelf.uid = nodelist[i].Attributes["id"].Value;
                m_MonthRankLvSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = int.Parse(nodelist[i].Attributes["lvl"].Value).ToString("n0");
                m_MonthRankLvSelf.info = str;
                m_MonthRankLvSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_MonthRankLvSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }

        //周排行
        nodelist = m_xmlDoc.SelectNodes("root/rank_lvl_week/player");
        if (nodelist != null)
        {
            m_WeekRankLv.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                str = int.Parse(nodelist[i].Attributes["lvl"].Value).ToString("n0");
                buff.info = str;
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_WeekRankLv.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_WeekRankLv.Add(buff.Index, buff);
                }
            }
        }

        nodelist = m_xmlDoc.SelectNodes("root/rank_lvl_week/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_WeekRankLvSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_WeekRankLvSelf.uid = nodelist[i].Attributes["id"].Value;
                m_WeekRankLvSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = int.Parse(nodelist[i].Attributes["lvl"].Value).ToString("n0");
                m_WeekRankLvSelf.info = str;
                m_WeekRankLvSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_WeekRankLvSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }

        //赢取金额
        nodelist = m_xmlDoc.SelectNodes("root/rank_win/player");
        if (nodelist != null)
        {
            m_RankWin.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                // The win amounts use long.Parse, so values above the int range still parse here,
                // unlike the level field.
                str = long.Parse(nodelist[i].Attributes["win"].Value).ToString("n0");
                buff.info = str;
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_RankWin.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_RankWin.Add(buff.Index, buff);
                }
            }
        }

        nodelist = m_xmlDoc.SelectNodes("root/rank_win/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_RankWinSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_RankWinSelf.uid = nodelist[i].Attributes["id"].Value;
                m_RankWinSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["win"].Value).ToString("n0");
                m_RankWinSelf.info = str;
                m_RankWinSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_RankWinSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }
        //月赢取
        nodelist = m_xmlDoc.SelectNodes("root/rank_win_month/player");
        if (nodelist != null)
        {
            m_MonthRankWin.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["win"].Value).ToString("n0");
                buff.info = str;
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_MonthRankWin.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_MonthRankWin.Add(buff.Index, buff);
                }
            }
        }

        nodelist = m_xmlDoc.SelectNodes("root/rank_win_month/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_MonthRankWinSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_MonthRankWinSelf.uid = nodelist[i].Attributes["id"].Value;
                m_MonthRankWinSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["win"].Value).ToString("n0");
                m_MonthRankWinSelf.info = str;
                m_MonthRankWinSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_MonthRankWinSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }

        //周赢取
        nodelist = m_xmlDoc.SelectNodes("root/rank_win_week/player");
        if (nodelist != null)
        {
            m_WeekRankWin.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["win"].Value).ToString("n0");
                buff.info = str;
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_WeekRankWin.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_WeekRankWin.Add(buff.Index, buff);
                }
            }
        }

        nodelist = m_xmlDoc.SelectNodes("root/rank_win_week/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_WeekRankWinSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_WeekRankWinSelf.uid = nodelist[i].Attributes["id"].Value;
                m_WeekRankWinSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["win"].Value).ToString("n0");
                m_WeekRankWinSelf.info = str;
                m_WeekRankWinSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_WeekRankWinSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }

        //飞碗指数
        nodelist = m_xmlDoc.SelectNodes("root/rank_ratio/player");
        if (nodelist != null)
        {
            m_RankRatio.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                // Ratios are shown as "N:1". For example, a ratio of 2500 is stored as "2,500:1"
                // under en-US formatting.
                str = long.Parse(nodelist[i].Attributes["ratio"].Value).ToString("n0");
                buff.info = str + ":1";
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_RankRatio.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_RankRatio.Add(buff.Index, buff);
                }
            }
        }
        nodelist = m_xmlDoc.SelectNodes("root/rank_ratio/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_RankRatioSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_RankRatioSelf.uid = nodelist[i].Attributes["id"].Value;
                m_RankRatioSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["ratio"].Value).ToString("n0");
                m_RankRatioSelf.info = str + ":1";
                m_RankRatioSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_RankRatioSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }

        //月飞碗指数
        nodelist = m_xmlDoc.SelectNodes("root/rank_ratio_month/player");
        if (nodelist != null)
        {
            m_MonthRankRatio.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["ratio"].Value).ToString("n0");
                buff.info = str + ":1";
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_MonthRankRatio.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_MonthRankRatio.Add(buff.Index, buff);
                }
            }
        }
        nodelist = m_xmlDoc.SelectNodes("root/rank_ratio_month/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_MonthRankRatioSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_MonthRankRatioSelf.uid = nodelist[i].Attributes["id"].Value;
                m_MonthRankRatioSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["ratio"].Value).ToString("n0");
                m_MonthRankRatioSelf.info = str + ":1";
                m_MonthRankRatioSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_MonthRankRatioSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }
        //周飞碗指数
        nodelist = m_xmlDoc.SelectNodes("root/rank_ratio_week/player");
        if (nodelist != null)
        {
            m_WeekRankRatio.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["ratio"].Value).ToString("n0");
                buff.info = str + ":1";
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_WeekRankRatio.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_WeekRankRatio.Add(buff.Index, buff);
                }
            }
        }
        nodelist = m_xmlDoc.SelectNodes("root/rank_ratio_week/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_WeekRankRatioSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_WeekRankRatioSelf.uid = nodelist[i].Attributes["id"].Value;
                m_WeekRankRatioSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["ratio"].Value).ToString("n0");
                m_WeekRankRatioSelf.info = str + ":1";
                m_WeekRankRatioSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_WeekRankRatioSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }

        //赢取次数
        nodelist = m_xmlDoc.SelectNodes("root/rank_cont/player");
        if (nodelist != null)
        {
            m_RankCont.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                // The contest count is parsed as a long and stored as formatted text, just like
                // the win amounts.
                str = long.Parse(nodelist[i].Attributes["cont"].Value).ToString("n0");
                buff.info = str;
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_RankCont.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_RankCont.Add(buff.Index, buff);
                }
            }
        }
        nodelist = m_xmlDoc.SelectNodes("root/rank_cont/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_RankContSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_RankContSelf.uid = nodelist[i].Attributes["id"].Value;
                m_RankContSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["cont"].Value).ToString("n0");
                m_RankContSelf.info = str;
                m_RankContSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_RankContSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }

        //赢取次数
        nodelist = m_xmlDoc.SelectNodes("root/rank_cont_month/player");
        if (nodelist != null)
        {
            m_MonthRankCont.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["cont"].Value).ToString("n0");
                buff.info = str;
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_MonthRankCont.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_MonthRankCont.Add(buff.Index, buff);
                }
            }
        }
        nodelist = m_xmlDoc.SelectNodes("root/rank_cont_month/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_MonthRankContSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_MonthRankContSelf.uid = nodelist[i].Attributes["id"].Value;
                m_MonthRankContSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["cont"].Value).ToString("n0");
                m_MonthRankContSelf.info = str;
                m_MonthRankContSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_MonthRankContSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);

            }

        }

        //赢取次数
        nodelist = m_xmlDoc.SelectNodes("root/rank_cont_week/player");
        if (nodelist != null)
        {
            m_WeekRankCont.Clear();
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                RankInfo buff = new RankInfo();
                buff.Index = nodelist[i].Attributes["sort"].Value;
                buff.uid = nodelist[i].Attributes["id"].Value;
                buff.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["cont"].Value).ToString("n0");
                buff.info = str;
                buff.Nick = nodelist[i].Attributes["acc"].Value;
                buff.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
                if (m_WeekRankCont.ContainsKey(buff.Index))
                {
                    Debug.LogError("用户排名信息里面已经有对应排名了");
                }
                else
                {
                    m_WeekRankCont.Add(buff.Index, buff);
                }
            }
        }
        nodelist = m_xmlDoc.SelectNodes("root/rank_cont_week/self");
        if (nodelist != null)
        {
            int cout = nodelist.Count;
            for (int i = 0; i < cout; i++)
            {
                m_WeekRankContSelf.Index = nodelist[i].Attributes["sort"].Value;
                m_WeekRankContSelf.uid = nodelist[i].Attributes["id"].Value;
                m_WeekRankContSelf.FBId = nodelist[i].Attributes["aid"].Value;
                str = long.Parse(nodelist[i].Attributes["cont"].Value).ToString("n0");
                m_WeekRankContSelf.info = str;
                m_WeekRankContSelf.Nick = nodelist[i].Attributes["acc"].Value;
                m_WeekRankContSelf.vipLv = int.Parse(nodelist[i].Attributes["vipid"].Value);
            }

        }
        // The flag and the event come only after all twelve sections have been processed. Views
        // waiting on AllRankOk can then read any board.
        m_isAllRankOk = true;
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.AllRankOk);
    }

    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetRankByIndex(string index)
    {
        // Looks up the level board by its sort text. It logs and returns null when that rank is
        // absent, for example before the first reply or after a shorter list.
        if (m_RankLv.ContainsKey(index))
        {
            return m_RankLv[index];
        }
        Debug.LogError("玩家排名没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetRankByIndexSelf()
    {
        // Returns the shared self object, not a copy. Later replies change what the caller holds.
        return m_RankLvSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetMonthRankByIndex(string index)
    {
        // Same lookup on the monthly level board. A miss returns null.
        if (m_MonthRankLv.ContainsKey(index))
        {
            return m_MonthRankLv[index];
        }
        Debug.LogError("玩家排名没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetMonthRankByIndexSelf()
    {
        return m_MonthRankLvSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetWeekRankByIndex(string index)
    {
        if (m_WeekRankLv.ContainsKey(index))
        {
            return m_WeekRankLv[index];
        }
        Debug.LogError("玩家排名没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetWeekRankByIndexSelf()
    {
        return m_WeekRankLvSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetWinByIndex(string index)
    {
        // Lookup on the overall win board by sort text. A miss returns null.
        if (m_RankWin.ContainsKey(index))
        {
            return m_RankWin[index];
        }
        Debug.LogError("赢取金额没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetWinByIndexSelf()
    {
        return m_RankWinSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetMonthWinByIndex(string index)
    {
        if (m_MonthRankWin.ContainsKey(index))
        {
            return m_MonthRankWin[index];
        }
        Debug.LogError("赢取金额没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetMonthWinByIndexSelf()
    {
        return m_MonthRankWinSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetWeekWinByIndex(string index)
    {
        if (m_WeekRankWin.ContainsKey(index))
        {
            return m_WeekRankWin[index];
        }
        Debug.LogError("赢取金额没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetWeekWinByIndexSelf()
    {
        return m_WeekRankWinSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetRatioByIndex(string index)
    {
        // Lookup on the overall ratio board. The info field already carries the ":1" suffix.
        if (m_RankRatio.ContainsKey(index))
        {
            return m_RankRatio[index];
        }
        Debug.LogError("赢取比例没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetRatioByIndexSelf()
    {
        return m_RankRatioSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetMonthRatioByIndex(string index)
    {
        if (m_MonthRankRatio.ContainsKey(index))
        {
            return m_MonthRankRatio[index];
        }
        Debug.LogError("赢取比例没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetMonthRatioByIndexSelf()
    {
        return m_MonthRankRatioSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetWeekRatioByIndex(string index)
    {
        if (m_WeekRankRatio.ContainsKey(index))
        {
            return m_WeekRankRatio[index];
        }
        Debug.LogError("赢取比例没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetWeekRatioByIndexSelf()
    {
        return m_WeekRankRatioSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetContByIndex(string index)
    {
        // Lookup on the overall cont board. A miss logs and returns null.
        if (m_RankCont.ContainsKey(index))
        {
            return m_RankCont[index];
        }
        Debug.LogError("比赛赢取没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetContByIndexSelf()
    {
        return m_RankContSelf;
    }

    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetMonthContByIndex(string index)
    {
        if (m_MonthRankCont.ContainsKey(index))
        {
            return m_MonthRankCont[index];
        }
        Debug.LogError("比赛赢取没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetMonthContByIndexSelf()
    {
        return m_MonthRankContSelf;
    }
    //次取指定排名信息
    /// <param name="index">序号</param>
    public RankInfo F_GetWeekContByIndex(string index)
    {
        if (m_WeekRankCont.ContainsKey(index))
        {
            return m_WeekRankCont[index];
        }
        Debug.LogError("比赛赢取没有指定序号，序号为：" + index);
        return null;
    }
    //获取自己的排名信息
    public RankInfo F_GetWeekContByIndexSelf()
    {
        return m_WeekRankContSelf;
    }

    //----------应答新闻网站数据-----
    /// <summary>
    /// 新闻信息---网页数据
    /// </summary>
    long m_LastNewTicks;
    /// <summary>
    /// One tick is 100 nanoseconds, so 18,000,000,000 ticks is 1,800 seconds, which is 30 minutes.
    /// </summary>
    long m_differNewTicks = 18000000000L;//30分钟
    /// <summary>
    /// Throttles the getNews request. m_LastNewTicks starts at 0, so the first call always goes
    /// out. A second call within 30 minutes of the last successful parse does nothing and raises no
    /// event.
    /// </summary>
    public void F_GetAllNews()
    {
        //新闻只能30分钟获取一次
        if (System.DateTime.Now.Ticks - m_LastNewTicks >= m_differNewTicks)
        {
            // The callback type is constructed explicitly here, while other requests pass the
            // method group directly.
            NetManager.RequestCallbackStringTable _call = new NetManager.RequestCallbackStringTable(newInfo_CallBack);
            m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getNews", null, _call, true);
        }
    }
    public void newInfo_CallBack(string xml)
    {
        // Each "root/news" node becomes one NewInfo. A node missing index, title, msg or stu
        // throws before the list is complete.
        m_xmlDoc.LoadXml(xml);
        XmlNodeList _nodelist = m_xmlDoc.SelectNodes("root/news");
        if (_nodelist != null)
        {
            // Clearing first replaces the whole list. Two items with the same index make
            // Dictionary.Add throw, so indexes must be unique.
            m_NewInfo.Clear();
            for (int i = 0; i < _nodelist.Count; i++)
            {
                NewInfo _new = new NewInfo();
                _new.Index = int.Parse(_nodelist[i].Attributes["index"].Value);
                _new.title = _nodelist[i].Attributes["title"].Value;
                // The server sends the two characters backslash and n. These are turned into real
                // newlines for display.
                _new.info = _nodelist[i].Attributes["msg"].Value.Replace("\\n", "\n");
                _new.IsNew = int.Parse(_nodelist[i].Attributes["stu"].Value);
                // Items without a time get the same six-zero default that the settings record
                // uses.
                if (_nodelist[i].Attributes["time"] != null)
                {
                    _new.NewsTime = _nodelist[i].Attributes["time"].Value;
                }
                else
                {
                    _new.NewsTime = "0_0_0_0_0_0";
                }
                // A button is shown only when href exists. Its label then comes from the "hreft"
                // attribute.
                if (_nodelist[i].Attributes["href"] != null)
                {
                    _new.HasBtn = true;
                    _new.BtnName = _nodelist[i].Attributes["hreft"].Value;
                    _new.Url = _nodelist[i].Attributes["href"].Value;
                }
                else
                {
                    _new.HasBtn = false;
                }
               
                m_NewInfo.Add(_new.Index, _new);
            }
            // The throttle clock is stamped only after a parse that got this far. A reply that
            // throws does not start the 30-minute wait.
            m_LastNewTicks = System.DateTime.Now.Ticks;
        }
        // The event fires on every successful parse, even when the reply had no news nodes.
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.AllNewsOk);
    }
    /// <summary>
    /// Callers pass zero-based positions, and the map is keyed by the server's index starting at 1.
    /// For example, position 0 reads key 1.
    /// </summary>
    public NewInfo F_GetNewByIndex(int index)
    {
        if (m_NewInfo.ContainsKey(index + 1))
        {
            return m_NewInfo[index + 1];
        }
        Debug.LogError("新闻没有指定序号，序号为：" + (index + 1));
        return null;
    }
    //查看是否有新闻的红点提示
    public bool F_IsHasNewsInToday()
    {
        // Returns true as soon as any item has IsNew equal to 0. The caller uses this to show the
        // red-dot hint.
        foreach (var item in m_NewInfo)
        {
            if (item.Value.IsNew == 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 优惠通知框
    /// </summary>
    /// <param name="xml"></param>
    public void Propaganda_CallBack(string xml)
    {
        // Called with the propagandas fragment cut out of the activities reply. It reloads the
        // shared document with that fragment.
        m_xmlDoc.LoadXml(xml);
        XmlNodeList _nodelist = m_xmlDoc.SelectNodes("propagandas/propaganda");
        if (_nodelist != null)
        {
            // Fewer ids than last time means boxes were removed. Otherwise any id not seen before
            // means a box was added. Either case raises the change flag.
            if (m_PropagandaIds.Count > _nodelist.Count)
            {
                m_IfChangePropaganda = true;
            }
            else
            {
                for (int i = 0; i < _nodelist.Count; i++)
                {
                    if (!m_PropagandaIds.Contains(_nodelist[i].Attributes["id"].Value))
                    {
                        m_IfChangePropaganda = true;
                        break;
                    }
                }
            }
            // The old ids and boxes are dropped only after the comparison, because the comparison
            // needs the previous id list.
            m_PropagandaIds.Clear();
            m_PropagandaInfo.Clear();
            for (int i = 0; i < _nodelist.Count; i++)
            {
                PropagandaInfo _propaganda = new PropagandaInfo();
                Debuger.Log("宣传框信息：" + _nodelist[i].OuterXml);
                _propaganda.Id = _nodelist[i].Attributes["id"].Value;
                _propaganda.index = int.Parse(_nodelist[i].Attributes["sort"].Value);
                _propaganda.type = int.Parse(_nodelist[i].Attributes["type"].Value);
                _propaganda.PropagandaImg = _nodelist[i].Attributes["image"].Value;
                _propaganda.PropagandaValue = _nodelist[i].Attributes["value"].Value;
                // Boxes are keyed by sort. A repeated sort is logged and the first box is kept,
                // but its id is still recorded below.
                if (m_PropagandaInfo.ContainsKey(_propaganda.index))
                {
                    Debug.LogError("已经存在相同序号的宣传框，序号为：" + _propaganda.index);
                }
                else
                {
                    m_PropagandaInfo.Add(_propaganda.index, _propaganda);

                }
                // The id list skips repeats, so its count reflects distinct ids. The next reply's
                // comparison uses that count.
                if (!m_PropagandaIds.Contains(_propaganda.Id))
                {
                    m_PropagandaIds.Add(_propaganda.Id);
                }
            }
        }
    }
    /// <summary>
    /// Zero-based position to one-based sort key. The error message shows the caller's unshifted
    /// position.
    /// </summary>
    public PropagandaInfo F_GetPropagandaByIndex(int index)
    {
        if (m_PropagandaInfo.ContainsKey(index + 1))
        {
            return m_PropagandaInfo[index + 1];
        }
        Debug.LogError("没有找到指定宣传框信息，序号为：" + index);
        return null;
    }
    //优惠信息
    /// <summary>
    /// 优惠活动
    /// </summary>
    public void F_GetAllPreferential()
    {
        // Sends getActivities. PreferentialInfo_CallBack fills the activity tables and also
        // handles the ctrls and propaganda sections of the same reply.
        NetManager.RequestCallbackStringTable _call = new NetManager.RequestCallbackStringTable(PreferentialInfo_CallBack);
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getActivities", null, _call);
    }
    /// <summary>
    /// Parses "root/activity" nodes into ActivityInfo. It then passes along the ctrls and
    /// propagandas sections, and finally raises ActiveOk.
    /// </summary>
    public void PreferentialInfo_CallBack(string xml)
    {
        m_xmlDoc.LoadXml(xml);
        XmlNodeList _nodelist = m_xmlDoc.SelectNodes("root/activity");
        if (_nodelist != null)
        {
            // All three activity maps are cleared together, so the index map, the eid map and the
            // event-value map describe the same reply.
            m_ActiveInfo.Clear();
            m_ActiveEff.Clear();
            m_ActiveEidIndex.Clear();
            for (int i = 0; i < _nodelist.Count; i++)
            {
                ActivityInfo _preferential = new ActivityInfo();
                Debuger.Log("活动信息：" + _nodelist[i].OuterXml);
                _preferential.Id = _nodelist[i].Attributes["eid"].Value;
                _preferential.index = int.Parse(_nodelist[i].Attributes["index"].Value);
                _preferential.type = int.Parse(_nodelist[i].Attributes["type"].Value);
                _preferential.ActiveImgAdd = _nodelist[i].Attributes["img"].Value;
                _preferential.GotoImgAdd = _nodelist[i].Attributes["btnbg"].Value;
                _preferential.CloseImgAdd = _nodelist[i].Attributes["closebg"].Value;
                // The rate is parsed with the invariant culture, so "1.5" reads the same on every
                // device. It defaults to 1 when absent.
                if (_nodelist[i].Attributes["rate"] != null)
                {
                    _preferential.Rate = float.Parse(_nodelist[i].Attributes["rate"].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    _preferential.Rate = 1;
                }
                if (_nodelist[i].Attributes["href"] != null)
                {
                    _preferential.GotoUrl = _nodelist[i].Attributes["href"].Value;
                }
                else
                {
                    _preferential.GotoUrl = string.Empty;
                }
                string _info = _nodelist[i].Attributes["btn"].Value;
                string[] infos = _info.Split(',');
                // The "btn" text holds four comma-separated ints. The third and fourth become x
                // and y, and the first two become z and w. For example, "100,40,20,-30" gives (20,
                // -30, 100, 40).
                _preferential.GotoInfo = new Vector4(int.Parse(infos[2]), int.Parse(infos[3]), int.Parse(infos[0]), int.Parse(infos[1]));
                _info = _nodelist[i].Attributes["close"].Value;
                infos = _info.Split(',');
                _preferential.CloseInfo = new Vector4(int.Parse(infos[2]), int.Parse(infos[3]), int.Parse(infos[0]), int.Parse(infos[1]));
                //------支付透传
                if (_preferential.type == 0)
                {
                    // The pay-button fields are read only for type 0 activities. Every other type
                    // gets BtnType -1 and empty Pid and Gold.
                    if (_nodelist[i].Attributes["btnType"] != null)
                    {
                        _preferential.BtnType = int.Parse(_nodelist[i].Attributes["btnType"].Value);
                    }
                    else
                    {
                        _preferential.BtnType = -1;
                    }
                    if (_nodelist[i].Attributes["pid"] != null)
                    {
                        _preferential.Pid = _nodelist[i].Attributes["pid"].Value;
                    }
                    else
                    {
                        _preferential.Pid = string.Empty;
                    }
                    if (_nodelist[i].Attributes["gold"] != null)
                    {
                        _preferential.Gold = _nodelist[i].Attributes["gold"].Value;
                    }
                    else
                    {
                        _preferential.Gold = string.Empty;
                    }
                }
                else
                {
                    _preferential.BtnType = -1;
                    _preferential.Pid = string.Empty;
                    _preferential.Gold = string.Empty;//金币正常计算
                }

                //-----参与事件传值
                if (_nodelist[i].Attributes["eventValues"] != null)
                {
                    // The eventValues text is pairs like "12_2;15_3". Each pair adds its key to
                    // ActType and stores its value under that key in m_ActiveEff, so here 12 maps
                    // to "2" and 15 maps to "3".
                    string[] _effValue = _nodelist[i].Attributes["eventValues"].Value.Split(';');
                    for (int j = 0; j < _effValue.Length; j++)
                    {
                        // Pieces without an underscore are skipped. Only the first two parts of a
                        // piece are used.
                        string[] keyValue = _effValue[j].Split('_');
                        if (keyValue.Length >= 2)
                        {
                            // Event keys are unique across all activities in the reply. A key
                            // already claimed by an earlier activity is logged and left off this
                            // activity's ActType.
                            if (m_ActiveEff.ContainsKey(int.Parse(keyValue[0])))
                            {
                                Debug.LogError("已经存在相同序号的活动，序号为：" + keyValue[0]);
                            }
                            else
                            {
                                _preferential.ActType.Add(int.Parse(keyValue[0]));
                                m_ActiveEff.Add(int.Parse(keyValue[0]), keyValue[1]);
                            }
                        }
                    }
                }
                //----结束时间
                if (_nodelist[i].Attributes["time"] != null)
                {
                    // The countdown value is an int. It is 0 when the attribute is absent, which
                    // F_IsLimitShopping treats as not running.
                    _preferential.CountTime = int.Parse(_nodelist[i].Attributes["time"].Value);

                }
                else
                {
                    _preferential.CountTime = 0;
                }
                //----倒计时显示位置
                if (_nodelist[i].Attributes["timepos"] != null)
                {
                    if (_nodelist[i].Attributes["timepos"].Value == string.Empty)
                    {
                        // When timepos is missing or empty, the position is set to (99999, 99999)
                        // instead of a real screen spot.
                        _preferential.TimePos = new Vector2(99999, 99999);
                    }
                    else
                    {

                        _info = _nodelist[i].Attributes["timepos"].Value;
                        infos = _info.Split(',');
                        // The timepos text is "x,y", parsed as ints.
                        _preferential.TimePos = new Vector2(int.Parse(infos[0]), int.Parse(infos[1]));
                    }
                }
                else
                {
                    _preferential.TimePos = new Vector2(99999, 99999);
                }

                // Only types 3, 8 and 9 carry a product id in "proid". Other types leave info
                // null.
                if (_preferential.type == 3 || _preferential.type == 8 || _preferential.type == 9)
                {
                    _preferential.info = _nodelist[i].Attributes["proid"].Value;
                }

                // Activities are keyed by index. A repeat is logged and the first activity is
                // kept.
                if (m_ActiveInfo.ContainsKey(_preferential.index))
                {
                    Debug.LogError("已经存在相同序号的活动，序号为：" + _preferential.index);
                }
                else
                {
                    m_ActiveInfo.Add(_preferential.index, _preferential);

                }
                // The eid must parse as an int. A repeated eid is logged and keeps the first
                // index.
                if (m_ActiveEidIndex.ContainsKey(int.Parse(_preferential.Id)))
                {
                    Debug.LogError("已经存在相同eid" + _preferential.Id);
                }
                else
                {
                    m_ActiveEidIndex.Add(int.Parse(_preferential.Id), _preferential.index);
                }

            }
        }
        // The ctrls and propagandas nodes are turned into text here, before Propaganda_CallBack
        // reloads the shared document.
        XmlNode ctrls = m_xmlDoc.SelectSingleNode("root/ctrls");
        if (ctrls != null)
        {
            // The ctrls fragment is handed to the level database's parser with false as its second
            // argument.
            m_ControlMgr.m_DBMgr.m_LvDB.Ctrls_CallBack(ctrls.OuterXml, false);//普通客户端只需要解析下面的设置值
        }
        XmlNode proxy = m_xmlDoc.SelectSingleNode("root/propagandas");
        if (proxy != null)
        {
            Propaganda_CallBack(proxy.OuterXml);
        }
        // ActiveOk is raised last, after the promo boxes are refreshed, so listeners see both
        // tables updated.
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ActiveOk);
    }
    /// <summary>
    /// Returns the activity index for an eid, or -1 when the eid is unknown.
    /// </summary>
    public int F_GetActiveByEidIndex(int eid)
    {
        if (m_ActiveEidIndex.ContainsKey(eid))
        {
            return m_ActiveEidIndex[eid];
        }
        Debuger.LogError("没有找到指定活动信息Eid，序号为：" + eid);
        return -1;
    }
    /// <summary>
    /// Zero-based position to one-based activity index. It returns null and logs when absent.
    /// </summary>
    public ActivityInfo F_GetActiveByIndex(int index)
    {
        if (m_ActiveInfo.ContainsKey(index + 1))
        {
            return m_ActiveInfo[index + 1];
        }
        Debuger.LogError("没有找到指定活动信息，序号为：" + index);
        return null;
    }

    /// <summary>
    /// Parses the stored event value as an int, so a non-numeric value throws. A missing key
    /// returns -1.
    /// </summary>
    public int F_GetActiveEff(int index)
    {
        if (m_ActiveEff.ContainsKey(index))
        {
            return int.Parse(m_ActiveEff[index]);
        }
        return -1;
    }
    /// <summary>
    /// The text form of the event value. A missing key returns an empty string, not null.
    /// </summary>
    public string F_GetActiveEffString(int index)
    {
        if (m_ActiveEff.ContainsKey(index))
        {
            return m_ActiveEff[index];
        }
        return "";
    }


    //---------------余额提示开始----------
    public void NotEnoughCoinsInfo_CallBack(string xml)
    {
        // Parses "root/event" nodes into low-balance offers. It raises no event, so callers must
        // read the results after the reply has been handled.
        m_xmlDoc.LoadXml(xml);
        Debuger.Log(xml);
        XmlNodeList _nodelist = m_xmlDoc.SelectNodes("root/event");
        if (_nodelist != null)
        {
            m_notEnoughCoinsInfo.Clear();
            for (int i = 0; i < _nodelist.Count; i++)
            {
                NotEnoughCoinsInfo _shopping = new NotEnoughCoinsInfo();
                // Each node also overwrites m_notEnoughCoinId. After the loop, the field holds the
                // last node's eid.
                _shopping.Id = int.Parse(_nodelist[i].Attributes["eid"].Value);
                m_notEnoughCoinId = _shopping.Id;
                _shopping.ActiveImgAdd = _nodelist[i].Attributes["img"].Value;
                _shopping.GotoImgAdd = _nodelist[i].Attributes["btnbg"].Value;
                _shopping.CloseImgAdd = _nodelist[i].Attributes["closebg"].Value;
                string _info = _nodelist[i].Attributes["btn"].Value;
                // The btn text can hold several rectangles separated by ';'. Each rectangle uses
                // the same swapped order as activities, so "a,b,c,d" becomes (c, d, a, b).
                string[] infos = _info.Split(';');
                List<Vector4> _list = new List<Vector4>();
                foreach (var item in infos)
                {
                   string[] _ponit= item.Split(',');
                   Vector4 _vec4 = new Vector4(int.Parse(_ponit[2]), int.Parse(_ponit[3]), int.Parse(_ponit[0]), int.Parse(_ponit[1]));
                    _list.Add(_vec4);
                }
               
                _shopping.GotoInfo =_list;
                _info = _nodelist[i].Attributes["close"].Value;
                infos = _info.Split(',');
                _shopping.CloseInfo = new Vector4(int.Parse(infos[2]), int.Parse(infos[3]), int.Parse(infos[0]), int.Parse(infos[1]));
                List<string> _infoList = new List<string>();
                // The proid, coins, points and prices texts are each split on ';' into parallel
                // string lists. Their counts are not checked against each other.
                infos = _nodelist[i].Attributes["proid"].Value.Split(';');
                foreach (var item in infos)
                {
                    _infoList.Add(item);
                }
                _shopping.info = _infoList;
                List<string> _coinsList = new List<string>();
                infos = _nodelist[i].Attributes["coins"].Value.Split(';');
                foreach (var item in infos)
                {
                    _coinsList.Add(item);
                }
                _shopping.coins = _coinsList;
                List<string> _pointsList = new List<string>();
                infos = _nodelist[i].Attributes["points"].Value.Split(';');
                foreach (var item in infos)
                {
                    _pointsList.Add(item);
                }
                _shopping.points = _pointsList;
                List<string> _pricesList = new List<string>();
                infos = _nodelist[i].Attributes["prices"].Value.Split(';');
                foreach (var item in infos)
                {
                    _pricesList.Add(item);
                }
                _shopping.prices = _pricesList;

                // The flag must be an int. Like the eid, the last node's value also becomes the
                // class-wide V_IfShopFirst.
                _shopping.ifShopFirst = int.Parse(_nodelist[i].Attributes["flag"].Value);
                m_ifShopFirst = _shopping.ifShopFirst;

                // isAd is true only for the value 1. A missing attribute gives false.
                if (_nodelist[i].Attributes["isAd"] != null)
                {
                    _shopping.IfAd = int.Parse(_nodelist[i].Attributes["isAd"].Value) == 1 ? true : false;
                    m_IfAd = _shopping.IfAd;
                }
                else
                {
                    _shopping.IfAd = false;
                    m_IfAd = _shopping.IfAd;
                }
                
                
                // A repeated eid is logged and the first offer is kept, although the class-wide
                // fields above already took the later node's values.
                if (m_notEnoughCoinsInfo.ContainsKey(_shopping.Id))
                {
                    Debug.LogError("已经存在相同序号的活动，序号为：" + _shopping.Id);
                }
                else
                {
                    m_notEnoughCoinsInfo.Add(_shopping.Id, _shopping);
                }

            }
        }
    }
    /// <summary>
    /// The lookup is by eid despite the method name. A miss returns null.
    /// </summary>
    public NotEnoughCoinsInfo F_GetNotEnoughCoinsByIndex(int id)
    {
        if (m_notEnoughCoinsInfo.ContainsKey(id))
        {
            return m_notEnoughCoinsInfo[id];
        }
        Debug.LogError("没有找到指定活动信息，序号为：" + id);
        return null;
    }
    //---------------余额提示结束----------


    //----------------公告开始---------------
    //获取公告内容
    public void F_GetPostInfo()
    {
        // Sends getNotice. PostInfo_CallBack shows the text in a popup under the condition checked
        // there.
        NetManager.RequestCallbackStringTable _call = new NetManager.RequestCallbackStringTable(PostInfo_CallBack);
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getNotice", null, _call);
    }
    private void PostInfo_CallBack(string xml)
    {
        m_xmlDoc.LoadXml(xml);
        // The reply's root element is "notice", with the message in its text attribute.
        XmlNode _node = m_xmlDoc.SelectSingleNode("notice");
        if (_node != null)
        {
            string info = _node.Attributes["text"].Value;
            // The popup appears only when the text is non-empty and contains the string with id
            // 50010. Other notices are ignored.
            if (!string.IsNullOrEmpty(info) && info.Contains(m_ControlMgr.m_DBMgr.F_GetStrById(50010)))
            {
                m_ControlMgr.m_AlertMgr.F_ShowPopTipsWindow(EM_TipsStyle.Notice, info,0,338,-205);
            }
        }
    }
    //----------------公告结束---------------
    //---------------个人统计开始------------
    //获取个人统计
    public void F_GetSelfLog()
    {
        // Sends getPlayerWins. SelfLog_CallBack fills m_SelfLog and the season history, then
        // raises SelfLog.
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPlayerWins", null, SelfLog_CallBack, true);
    }
    private void SelfLog_CallBack(string xml)
    {
        // The raw reply is logged before parsing.
        Debug.Log("统计返回为：" + xml);
        m_xmlDoc.LoadXml(xml);
        XmlNode _node = m_xmlDoc.SelectSingleNode("player");
        if (_node != null)
        {
            // History is cleared only when a player node exists. A reply without one leaves the
            // old history and stats, and raises no event.
            m_ScenceHistoryInfo.Clear();
            //最高赢取
            float _temp = float.Parse(_node.Attributes["highwin"].Value, CultureInfo.InvariantCulture);
            // Amounts of one million or more are shown in millions with an "M" suffix. For
            // example, 12,400,000 becomes 12.4 and then "12M" after "n0" rounding.
            if (_temp >= 1000000f)
            {
                _temp = _temp / 1000000;
                m_SelfLog.HightWin = _temp.ToString("n0") + "M";
            }
            else
            {
                m_SelfLog.HightWin = _temp.ToString("n0");
            }
            //最高盈利率
            _temp = float.Parse(_node.Attributes["ration"].Value, CultureInfo.InvariantCulture);
            // The ratio uses three display tiers. For example, 12,000,000 becomes "12M:1", 4,200
            // becomes "4K:1", and 850 stays "850:1".
            if (_temp >= 1000000f)
            {
                _temp = _temp / 1000000f;
                m_SelfLog.Hightration = _temp.ToString("n0") + "M:1";
            }
            else if (_temp >= 1000f)
            {
                _temp = _temp / 1000f;
                m_SelfLog.Hightration = _temp.ToString("n0") +"K:1";
            }
            else
            {
                m_SelfLog.Hightration = _temp.ToString("n0") +":1";
            }
            //最多免费次数
            m_SelfLog.FreeSpin = _node.Attributes["freespin"].Value;
            //最多mini游戏
            m_SelfLog.MiniGame = _node.Attributes["game"].Value;
            //最高赛季累计午金币
            _temp = float.Parse(_node.Attributes["t_win"].Value, CultureInfo.InvariantCulture);
            if (_temp >= 1000000f)
            {
                _temp = _temp / 1000000f;
                m_SelfLog.RaceHighWin = _temp.ToString("n0") + "M";
            }
            else
            {
                m_SelfLog.RaceHighWin = _temp.ToString("n0");
            }

            //升级提升 金币
            _temp = float.Parse(_node.Attributes["expup"].Value, CultureInfo.InvariantCulture);
            // Level-up exp is shown with the same million rule as the highest win.
            if (_temp >= 1000000f)
            {
                _temp = _temp / 1000000f;
                m_SelfLog.NextLevelExp = _temp.ToString("n0") + "M";
            }
            else
            {
                m_SelfLog.NextLevelExp = _temp.ToString("n0");
            }

            //升级提升 赚取红包
            _temp = float.Parse(_node.Attributes["ntlvlbonus"].Value, CultureInfo.InvariantCulture);
            // The level-up bonus uses the same million rule.
            if (_temp >= 1000000f)
            {
                _temp = _temp / 1000000;
                m_SelfLog.NextLevelBonus = _temp.ToString("n0") + "M";

            }
            else
            {
                m_SelfLog.NextLevelBonus = _temp.ToString("n0");
            }


            //升级下注数量
            m_SelfLog.NextLevelBet = _node.Attributes["ntlvlbet"].Value;
            //历史记录
            if (!string.IsNullOrEmpty(_node.Attributes["t_history"].Value))
            {
                // The history text is entries joined by '|'. Each entry is
                // "index,name,rank,reward,time", and the index becomes the key.
                string[] _historyArr = _node.Attributes["t_history"].Value.Split('|');
                for (int i = 0; i < _historyArr.Length; i++)
                {
                    // Each entry needs all five parts. A shorter entry throws, and a repeated
                    // index makes Dictionary.Add throw.
                    string[] _history = _historyArr[i].Split(',');
                    ScenceHistoryInfo _info = new ScenceHistoryInfo();
                    _info.index = int.Parse(_history[0]);
                    _info.missionName = _history[1];
                    _info.rank = _history[2];
                    _info.reward = _history[3];
                    _info.WinTime = _history[4];
                    m_ScenceHistoryInfo.Add(_info.index, _info);

                }
            }
            // The level text is "mine;left,name;right,name". For example, "5;3,A;7,B" sets MyLevel
            // to 5, the left neighbour to 3 "A", and the right neighbour to 7 "B".
            if (_node.Attributes["level"] != null)
            {
                string[] _info = _node.Attributes["level"].Value.Split(';');
                m_SelfLog.MyLevel = int.Parse(_info[0]);
                string[] _temp1 = _info[1].Split(',');
                m_SelfLog.LeftLevel = int.Parse(_temp1[0]);
                m_SelfLog.LeftName = _temp1[1];
                _temp1 = _info[2].Split(',');
                m_SelfLog.RightLevel = int.Parse(_temp1[0]);
                m_SelfLog.RightName = _temp1[1];
            }

            // The event is raised only after a player node was parsed.
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.SelfLog);
        }
    }
    //----评价奖励---------
    public void F_GetRateUsResult()
    {
        // getRateBonus and getReviewBonus share Rate_CallBack, so both replies lead to the same
        // window event.
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getRateBonus", null, Rate_CallBack, true);
    }
    //----应用内评价点击奖励----------
    public void F_GetRateUsResult2()
    {

        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getReviewBonus", null, Rate_CallBack, true);
    }
    private void Rate_CallBack(string xml)
    {
        // An error reply (WebHelper hands on an empty root) opens no gift.
        if (xml == "<root></root>")
        {
            return;
        }
        // The rating's answer opens the rate-us gift (the top bars answer RateUsWindow).
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.RateUsWindow, null, null);
    }
    /// <summary>
    /// Decides from the first type 3 activity found in the enumeration. It returns true only if
    /// that activity's countdown is above 0, and later type 3 activities are not checked.
    /// </summary>
    public bool F_IsLimitShopping()
    {
        foreach (var item in m_ActiveInfo)
        {
            if (item.Value.type == 3)
            {
                if (item.Value.CountTime > 0)
                {
                    return true;
                }
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first type 3 activity whatever its countdown. It logs and returns null when
    /// there is none.
    /// </summary>
    public ActivityInfo F_GetLimitShoppingTime()
    {
        foreach (var item in m_ActiveInfo)
        {
            if (item.Value.type == 3)
            {
                return item.Value;
            }
        }
        Debug.LogError("没有找到合适的限时购买信息");
        return null;
    }


    /// <summary>
    /// The counter goes up for every activity passed, not only type 3 ones. The result is the
    /// position in the whole enumeration. For example, if a type 1 activity comes first and then a
    /// running type 3, the result is "1". No match gives an empty string.
    /// </summary>
    public string F_GetLimitShoppingIndex()
    {
        int i = 0;
        foreach (var item in m_ActiveInfo)
        {
            if (item.Value.type == 3 && item.Value.CountTime > 0)
            {
                return i+"";
            }
            i++;
        }
        return  string.Empty;
    }




    //二倍活动是否存在
    public bool F_IsDouble(int Type)
    {
        // True when any activity lists this event key in ActType. This is filled from eventValues
        // by PreferentialInfo_CallBack.
        foreach (var item in m_ActiveInfo)
        {
            if (item.Value.ActType.Contains(Type))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first activity whose ActType holds the key, or null.
    /// </summary>
    public ActivityInfo F_GetDouble(int Type)
    {
        foreach (var item in m_ActiveInfo)
        {
            if (item.Value.ActType.Contains(Type))
            {
               return item.Value;
            }
            
        }
        return null;

    }
    /// <summary>
    /// Like F_GetLimitShoppingIndex, this counts every activity passed and returns the match's
    /// position as text, or an empty string.
    /// </summary>
    public string F_GetDoubleIndex(int Type)
    {
        int i = 0;
        foreach (var item in m_ActiveInfo)
        {
            if (item.Value.ActType.Contains(Type))
            {

                return i + "";
            }
            i++;
        }
        return string.Empty;
    }
    
    #endregion

    #region 玩家历史记录信息

    /// <summary>
    /// Season history keyed by the index from the server's t_history text, which is one-based.
    /// </summary>
    Dictionary<int, ScenceHistoryInfo> m_ScenceHistoryInfo = new Dictionary<int, ScenceHistoryInfo>();
    //获取记录中的赛季序号
    public ScenceHistoryInfo F_GetScenceHistoryByIndex(int index)
    {
        // A zero-based position is shifted by one to match the server's keys.
        if (m_ScenceHistoryInfo.ContainsKey(index + 1))
        {
            return m_ScenceHistoryInfo[index + 1];
        }
        Debug.LogError("没有找到指定历史记录");
        return null;
    }
    #endregion
    #region 总体设置
    //加载总体设置
    private void LoadMissionInfo()
    {
        // Reads le.ach. A missing or unreadable file takes the else branch, which saves the
        // default record and does not call SettingApply.
        ConfigHelper _temp = new ConfigHelper();
        if (_temp.F_ReadSavFile(m_savePath))
        {
            for (int i = 0; i < _temp.V_SavLineNum; i++)
            {
                // Each non-empty line is parsed into the same record, so if several lines exist
                // the last one wins.
                string tmp = _temp.F_GetSavFileByLine(i);
                if (tmp != string.Empty)
                {
                    string[] infos = tmp.Split(',');
                    if (infos.Length > 0)
                    {
                        // The first four columns are read unconditionally. Columns from the fifth
                        // onwards each fall back to a default when the line is shorter, so lines
                        // saved with fewer columns still load.
                        m_BaseInfoFile.IsFBLogin = (EM_AccoutStyle)int.Parse(infos[0]);
                        m_BaseInfoFile.soundOpen = int.Parse(infos[1]);
                        m_BaseInfoFile.effectOpen = int.Parse(infos[2]);
                        m_BaseInfoFile.UsedUserId = infos[3];
                        if(infos.Length >= 5)
                        {
                            m_BaseInfoFile.ViewPlayStore = int.Parse(infos[4]);
                        }
                        else
                        {
                            // Going through the property saves a partly loaded line at this point.
                            // The full save after parsing replaces it.
                            V_IsVistPlay = false;
                        }
                        if(infos.Length >= 6)
                        {
                            m_BaseInfoFile.FBNick = infos[5];
                        }
                        else
                        {
                            m_BaseInfoFile.FBNick = "0";
                        }
                        if(infos.Length >= 7)
                        {
                            m_BaseInfoFile.FBUserId = infos[6];
                        }
                        else
                        {
                            m_BaseInfoFile.FBUserId = "0";
                        }
                        if(infos.Length >= 8)
                        {
                            m_BaseInfoFile.LastPlayMissionIndex = int.Parse(infos[7]);
                        }
                        else
                        {
                            
                            m_BaseInfoFile.LastPlayMissionIndex = 0 ;
                        }
                        // The ninth column onwards map directly to record fields, each with 0 or
                        // the six-zero time as its default.
                        if (infos.Length >= 9)
                        {
                            m_BaseInfoFile.Clean4_5Res = int.Parse(infos[8]);
                        }
                        else
                        {
                            m_BaseInfoFile.Clean4_5Res = 0;
                        }
                        //--玩家新手教程提示开启情况
                        if (infos.Length >= 10)
                        {
                            m_BaseInfoFile.IfNoviceTips = int.Parse(infos[9]);
                            m_BaseInfoFile.IfNoviceTips = 1;
                        }
                        else
                        {
                            m_BaseInfoFile.IfNoviceTips =1;
                        }
                        if (infos.Length >= 11)
                        {
                            m_BaseInfoFile.Clean2_8IconRes = int.Parse(infos[10]);
                        }
                        else
                        {
                            m_BaseInfoFile.Clean2_8IconRes = 0;
                        }
                        if (infos.Length >= 12)
                        {
                            m_BaseInfoFile.m_NewsTime = infos[11];
                        }
                        else
                        {
                            m_BaseInfoFile.m_NewsTime = "0_0_0_0_0_0";
                        }
                        //---------新闻
                        if (infos.Length >= 13)
                        {
                            m_BaseInfoFile.RaceNotice =int.Parse(infos[12]); 
                        }
                        else
                        {
                            m_BaseInfoFile.RaceNotice =0; 
                        }
                        if (infos.Length >= 14)
                        {
                            m_BaseInfoFile.InfoNotice = int.Parse(infos[13]); 
                        }
                        else
                        {
                            m_BaseInfoFile.InfoNotice =0; 
                        }
                        if (infos.Length >= 15)
                        {
                            m_BaseInfoFile.WildTips = int.Parse(infos[14]); 
                        }
                        else
                        {
                            m_BaseInfoFile.WildTips =0; 
                        }
                       
                        if (infos.Length >= 16)
                        {
                            m_BaseInfoFile.DoubleTips =int.Parse(infos[15]); 
                        }
                        else
                        {
                            m_BaseInfoFile.DoubleTips =0; 
                        }
                        //-----------------
                       
                        m_ifNoviceTipsSave = m_BaseInfoFile.IfNoviceTips;
                        // Re-saving right after the load rewrites older, shorter lines in the
                        // current full column layout.
                        SaveMisInfo();
                        // Applies volumes and one-time cleanups, and pushes the last season index
                        // to the mission database. This needs the loaded values above.
                        SettingApply();
                    }
                }
            }
        }
        else
        {
            // First run: the default record is written so that later loads find a file.
            SaveMisInfo();
        }
    }
    /// <summary>
    /// Forces the saved tip column to 1, whatever V_NoviceTips holds.
    /// </summary>
    public void SaveNoviceTipsInfo()
    {
        m_ifNoviceTipsSave = 1;
        SaveMisInfo();
    }
    //存储总体设置
    private void SaveMisInfo()
    {
        // Writes the complete line every time. Every setter that calls this replaces the whole
        // file with the current record.
        ConfigHelper _temp = new ConfigHelper();
        _temp.F_SaveFileInfo(m_savePath, GetSavFileStr());
    }

    //获取存储数据格式化
    //ifFB,sound,effect,userID,PlayVist,FBNick,FBUserID,LastPlayMissionIndex,Clean4_5Res,IfNoviceTips,Clean2_8IconRes,NewsTime,RaceNotice,InfoNotice,WildTips,DoubleTips
    private string GetSavFileStr()
    {
        // The column order must match LoadMissionInfo's indexes. The line ends with a comma, so
        // splitting it on load gives one extra empty field, for example 17 pieces for 16 values.
        // The loader only checks for minimum lengths, so this is harmless.
        string _temp = string.Empty;
        _temp += (int)m_BaseInfoFile.IsFBLogin + "," + m_BaseInfoFile.soundOpen + "," + m_BaseInfoFile.effectOpen;
        _temp += "," + m_BaseInfoFile.UsedUserId + "," + m_BaseInfoFile.ViewPlayStore + "," + m_BaseInfoFile.FBNick + "," + m_BaseInfoFile.FBUserId;
        // The tenth column is written from m_ifNoviceTipsSave, not from the record's IfNoviceTips.
        _temp += "," + m_BaseInfoFile.LastPlayMissionIndex + "," + m_BaseInfoFile.Clean4_5Res + "," + m_ifNoviceTipsSave + "," + m_BaseInfoFile.Clean2_8IconRes + "," + m_BaseInfoFile.m_NewsTime + ",";
        _temp += m_BaseInfoFile.RaceNotice+ "," +m_BaseInfoFile.InfoNotice+ "," +m_BaseInfoFile.WildTips+ "," +m_BaseInfoFile.DoubleTips +"," ;
        return _temp;
    }
    //应用设置
    private void SettingApply()
    {
        // Maps the stored flag to full or zero background volume. Only the value 1 means on.
        if (m_BaseInfoFile.soundOpen == 1)
        {
            m_ControlMgr.m_SoundMgr.V_BGSoundVolume = 1f;
        }
        else
        {
            m_ControlMgr.m_SoundMgr.V_BGSoundVolume = 0f;
        }
        if (m_BaseInfoFile.effectOpen == 1)
        {
            m_ControlMgr.m_SoundMgr.V_EffSoundVolume = 1f;
        }
        else
        {
            m_ControlMgr.m_SoundMgr.V_EffSoundVolume = 0f;
        }
        //新版本标记旧资源已清除
        if (m_BaseInfoFile.Clean4_5Res == 0)
        {
            // The app version comes from string id 50009 and is parsed with the invariant culture.
            // A text that does not parse as a float throws here.
            float _version = float.Parse(m_ControlMgr.m_DBMgr.F_GetStrById(50009), CultureInfo.InvariantCulture);
            // For example, a version of 1.2 is above 1.15, so the flag becomes 1 and is saved. A
            // version of 1.1 leaves it 0, and the check repeats on later runs.
            if (_version > 1.15f)
            {
                m_BaseInfoFile.Clean4_5Res = 1;
                SaveMisInfo();
            }
        }
        //新版本清除图标缓存
        if (m_BaseInfoFile.Clean2_8IconRes == 0)
        {
            // Versions above 2.7 delete every file in the icon folder once. The flag then stops
            // later runs from deleting again.
            float _version = float.Parse(m_ControlMgr.m_DBMgr.F_GetStrById(50009), CultureInfo.InvariantCulture);
            if (_version > 2.7f)
            {
                string _iconPath = Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, "icon");
                m_ControlMgr.m_ResHelper.F_DelPathAllFile(_iconPath);
                m_BaseInfoFile.Clean2_8IconRes = 1;
                SaveMisInfo();
            }
        }
        // Copies the last played season index into the mission database each time settings are
        // applied.
        m_ControlMgr.m_DBMgr.m_MissionDB.V_GroupScoreIndex = m_BaseInfoFile.LastPlayMissionIndex;
    }
    //FB登录
    public void F_FBUserLogin(bool isLogin, string userId)
    {
        // Logging in marks the account as FaceBook, and logging out marks it as Guest. In both
        // cases the given id goes into FBUserId, and then settings are applied and saved.
        if (isLogin)
        {
            m_BaseInfoFile.IsFBLogin = EM_AccoutStyle.FaceBook;
        }
        else
        {
            m_BaseInfoFile.IsFBLogin = EM_AccoutStyle.Guest;
        }
        m_BaseInfoFile.FBUserId = userId;
        SettingApply();
        SaveMisInfo();
    }
    //首次登录
    public void F_FirstUserLogin(string userId)
    {
        // A first login resets the style to None and stores the id in FBUserId, not in UsedUserId.
        m_BaseInfoFile.IsFBLogin = EM_AccoutStyle.None;
        m_BaseInfoFile.FBUserId = userId;
        SettingApply();
        SaveMisInfo();
    }
    //切换音乐开关
    public void F_ChangeSoundOpenState()
    {
        // Flips the stored flag and the volume together. SettingApply then sets the same volume
        // again from the new flag.
        if (m_BaseInfoFile.soundOpen == 1)
        {
            m_BaseInfoFile.soundOpen = 0;
            m_ControlMgr.m_SoundMgr.V_BGSoundVolume = 0f;
        }
        else
        {
            m_BaseInfoFile.soundOpen = 1;
            m_ControlMgr.m_SoundMgr.V_BGSoundVolume = 1f;
        }
        SettingApply();
        SaveMisInfo();
    }
    //切换音效开关
    public void F_ChangeEffectOpenState()
    {
        if (m_BaseInfoFile.effectOpen == 1)
        {
            m_BaseInfoFile.effectOpen = 0;
            m_ControlMgr.m_SoundMgr.V_EffSoundVolume = 0f;
        }
        else
        {
            m_BaseInfoFile.effectOpen = 1;
            m_ControlMgr.m_SoundMgr.V_EffSoundVolume = 1f;
        }
        SettingApply();
        SaveMisInfo();
    }
    #endregion
    #region 资源缓存
    /// <summary>
    /// 记录图集资源
    /// </summary>
    private void LoadResInfo()
    {
        int id;
        List<int> _list;
        ConfigHelper _conf = new ConfigHelper();
        // Reads Re.ach. Each group is "id,a,b,c" and groups are joined by '|'. A group with fewer
        // than four parts throws.
        if (_conf.F_ReadSavFile(m_ResPath))
        {
            for (int i = 0; i < _conf.V_SavLineNum; i++)
            {
                string _temp = _conf.F_GetSavFileByLine(i);
                if (_temp != string.Empty)
                {
                    string[] _ids = _temp.Split('|');
                    for (int j = 0; j < _ids.Length; j++)
                    {
                        string[] _per = _ids[j].Split(',');
                        id = int.Parse(_per[0]);
                        _list = new List<int>();
                        _list.Add(int.Parse(_per[1]));
                        _list.Add(int.Parse(_per[2]));
                        _list.Add(int.Parse(_per[3]));
                        // A repeated id replaces the earlier list, so the last group for an id
                        // wins.
                        if(m_ResInfo.ContainsKey(id))
                        {
                            m_ResInfo[id] = _list;
                        }
                        else
                        {
                            m_ResInfo.Add(id,_list);
                        }
                    }
                }
            }
        }
    }
    //存储图集资源
    private void SaveResInfo()
    {
        // Rewrites Re.ach from the whole map. It is called after every change.
        ConfigHelper _temo = new ConfigHelper();
        _temo.F_SaveFileInfo(m_ResPath, GetSaveResStr());
    }

    //---格式化图集资源
    private string GetSaveResStr()
    {
        string _temp = string.Empty;
        bool _isFirst = true;
        foreach (var item in m_ResInfo)
        {
            if (_isFirst)
            {
                _isFirst = false;
            }
            else
            {
                _temp += "|";
            }
            // Writes exactly the first three ints of each list. Lists passed to F_SaveMissionRes
            // must hold at least three items.
            _temp += item.Key + "," + item.Value[0] + "," + item.Value[1] + "," + item.Value[2];
        }
        return _temp;
    }
    #endregion
    /// <summary>
    /// 保存赛季图片资源类型
    /// </summary>
    /// <param name="MisSid">赛季ID</param>
    /// <param name="Res">资源内容</param>
    public void  F_SaveMissionRes(int MisSid,List<int> Res)
    {
        // Inserts or replaces the list for a season, then saves the file.
        if (m_ResInfo.ContainsKey(MisSid))
        {
            m_ResInfo[MisSid] = Res;
        }
        else
        {
            m_ResInfo.Add(MisSid,Res);
        }
        SaveResInfo();
    }
    //删除赛季资源
    public void F_DelMissionRes(int MisSid)
    {
        // Saves only when something was actually removed.
        if (m_ResInfo.ContainsKey(MisSid))
        {
            m_ResInfo.Remove(MisSid);
            SaveResInfo();
        }
    }
    //获取赛季资源
    public List<int> F_GetMissionRes(int MisSid)
    {
        // Returns the stored list itself, so changes made by the caller show up in the next save.
        // A missing id returns null.
        if (m_ResInfo.ContainsKey(MisSid))
        {
            return m_ResInfo[MisSid] ;
        }
        return null;
    }
    public List<int> F_GetMissionResKey()
    {
        // Returns null rather than an empty list when nothing is cached.
        List<int> Res = new List<int>();
        if (m_ResInfo.Count > 0)
        {
            foreach (var item in m_ResInfo)
            {
                Res.Add(item.Key);
            }
            return Res;
        }
        return null;
    }
    //清除资源缓存资源
    public void F_CleanResInfo()
    {
        // Clears the map and writes an empty Re.ach.
        m_ResInfo.Clear();
        SaveResInfo();
    }

    #region 下注情况
    /// <summary>
    /// 加载赛季使用下注情况
    /// </summary>
    private void LoadUseBetInfo()
    {
        int id;
        float value;
        ConfigHelper _conf = new ConfigHelper();
        // Reads Be.ach. Each "id,value" pair joined by '|' sets one season's bet. A later pair for
        // the same id wins.
        if (_conf.F_ReadSavFile(m_BetPath))
        {
            for (int i = 0; i < _conf.V_SavLineNum; i++)
            {
                string _temp = _conf.F_GetSavFileByLine(i);
                if (_temp != string.Empty)
                {
                    string[] _ids = _temp.Split('|');
                    for (int j = 0; j < _ids.Length; j++)
                    {
                        string[] _per = _ids[j].Split(',');
                        id = int.Parse(_per[0]);
                        // The value is parsed with the device's current culture, matching the
                        // ToString used when saving.
                        value = float.Parse(_per[1]);
                        if (m_UseBetInfo.ContainsKey(id))
                        {
                            m_UseBetInfo[id] = value;
                        }
                        else
                        {
                            m_UseBetInfo.Add(id, value);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 保存赛季下注情况
    /// </summary>
    private void SaveBetInfo()
    {
        // Rewrites Be.ach from the whole map after each change.
        ConfigHelper _temo = new ConfigHelper();
        _temo.F_SaveFileInfo(m_BetPath, GetSaveBetStr());
    }
    //---格式化选中情况情况
    private string GetSaveBetStr()
    {
        string _temp = string.Empty;
        bool _isFirst = true;
        foreach (var item in m_UseBetInfo)
        {
            if (_isFirst)
            {
                _isFirst = false;
            }
            else
            {
                _temp += "|";
            }
            // The float is written with its default text form. Keys and values are joined by ','
            // and pairs by '|'.
            _temp += item.Key + "," + item.Value.ToString();
        }
        return _temp;
    }
    /// <summary>
    /// 记录赛季下注信息
    /// </summary>
    /// <param name="MisSid">赛季ID</param>
    /// <param name="UseBet">下注</param>
    public void F_SaveMissionUseBet(int MisSid, float UseBet)
    {
        // Inserts or replaces a season's bet, then saves at once.
        if (m_UseBetInfo.ContainsKey(MisSid))
        {
            m_UseBetInfo[MisSid] = UseBet;
        }
        else
        {
            m_UseBetInfo.Add(MisSid, UseBet);
        }
        SaveBetInfo();
    }
    //获取赛季下注信息
    /// <param name="MisSid">赛季ID</param>
    public float F_GetMissionUseBet(int MisSid)
    {
        // A missing season returns -1, so callers can tell "never set" apart from a real bet.
        if (m_UseBetInfo.ContainsKey(MisSid))
        {
            return m_UseBetInfo[MisSid];
        }
        return -1f;
    }
    //删了缓存
    public void F_CleanUseBetInfo()
    {
        // Empties the map and writes an empty Be.ach.
        m_UseBetInfo.Clear();
        SaveBetInfo();
    }
    #endregion

    #region 欢迎界面
    /// <summary>
    /// Every line overwrites the text, so the last line wins. An empty line gives "Welcome", a
    /// missing file gives "Welcome!", and neither default is saved back.
    /// </summary>
    private void LoadWelInfo()
    {
        ConfigHelper _temp = new ConfigHelper();
        if (_temp.F_ReadSavFile(m_WelPath))
        {
            for (int i = 0; i < _temp.V_SavLineNum; i++)
            {
                string tmp = _temp.F_GetSavFileByLine(i);
                if (tmp != string.Empty)
                {
                    m_WelInfo = tmp;
                }
                else
                {
                    m_WelInfo = "Welcome";
                }
            }
        }
        else
        {
            m_WelInfo = "Welcome!";
        }
    }
    /// <summary>
    /// Writes the current welcome text as the file's whole content.
    /// </summary>
    private void SaveWelInfo()
    {
        ConfigHelper _temp = new ConfigHelper();
        _temp.F_SaveFileInfo(m_WelPath, GetSaveWelStr());
    }
    private string GetSaveWelStr()
    {
        string _temp = string.Empty;
        _temp = m_WelInfo;
        return _temp;
    }
    /// <summary>
    /// Replaces the welcome text and saves at once.
    /// </summary>
    public void F_SaveWel(string wel)
    {
        m_WelInfo = wel;
        SaveWelInfo();
    }
    public string F_GetWel()
    {
        return m_WelInfo;
    }
    #endregion
    #region  下一阶段返回提示
    /// <summary>
    /// Defaults to "1" when the file is missing or its last line is empty. The result is always
    /// saved back, so the file exists after the first launch.
    /// </summary>
    private void LoadNextLevelInfo()
    {
        ConfigHelper _temp = new ConfigHelper();
        if (_temp.F_ReadSavFile(m_NextLevelPath))
        {
            for (int i = 0; i < _temp.V_SavLineNum; i++)
            {
                string tmp = _temp.F_GetSavFileByLine(i);
                if (tmp != string.Empty)
                {
                    m_NextLevelInfo = tmp;
                }
                else
                {
                    m_NextLevelInfo = "1";
                }
            }
        }
        else
        {
            m_NextLevelInfo = "1";
        }
        F_SaveNextLevel(m_NextLevelInfo);
    }
    private void SaveNextLevelInfo()
    {
        ConfigHelper _temp = new ConfigHelper();
        _temp.F_SaveFileInfo(m_NextLevelPath, GetSaveNextLevelStr());
    }
    private string GetSaveNextLevelStr()
    {
        string _temp = string.Empty;
        _temp = m_NextLevelInfo;
        return _temp;
    }
    /// <summary>
    /// Stores the value and rewrites NextLevel.ach.
    /// </summary>
    public void F_SaveNextLevel(string NextLevel)
    {
        m_NextLevelInfo = NextLevel;
        SaveNextLevelInfo();
    }
    public string F_GetNextLevel()
    {
        return m_NextLevelInfo;
    }
    #endregion
    #region  首次充值数据记录
    //加载首次充值信息
    private void LoadFirstPayInfo()
    {
        // A missing file starts at background 0 with today's date and saves. A readable file whose
        // lines are all empty leaves every field at 0 and saves nothing.
        ConfigHelper _temp = new ConfigHelper();
        if (_temp.F_ReadSavFile(m_FirstBuyPath))
        {
            for (int i = 0; i < _temp.V_SavLineNum; i++)
            {
                string tmp = _temp.F_GetSavFileByLine(i);
                if (tmp != string.Empty)
                {
                    // The line is "background,year,month,day". All four parts must parse, and the
                    // date must be valid for the DateTime below.
                    string[] infos = tmp.Split(',');
                    if (infos.Length > 0)
                    {
                        m_FirstBuyInfoFile.FirstBuyBackGround = int.Parse(infos[0]);
                        m_FirstBuyInfoFile.FirstBuyYear = int.Parse(infos[1]);
                        m_FirstBuyInfoFile.FirstBuyMonth = int.Parse(infos[2]);
                        m_FirstBuyInfoFile.FirstBuyDay = int.Parse(infos[3]);
                        //判断距离最后一次获取背景的时间间隔
                        DateTime _oldTime = new DateTime(m_FirstBuyInfoFile.FirstBuyYear, m_FirstBuyInfoFile.FirstBuyMonth, m_FirstBuyInfoFile.FirstBuyDay);
                        // The stored date is taken at midnight, so any later calendar day
                        // qualifies. For example, a stored date of the 3rd at 00:30 on the 4th is
                        // 1.02 days old.
                        if ((System.DateTime.Now.Subtract(_oldTime).TotalDays) >= 1)
                        {
                            // Advances the background by one and wraps after 2. For example, 2
                            // becomes 0.
                            m_FirstBuyInfoFile.FirstBuyBackGround = (m_FirstBuyInfoFile.FirstBuyBackGround + 1) % 3;
                            DateTime _NowTime = System.DateTime.Now;
                            m_FirstBuyInfoFile.FirstBuyYear = _NowTime.Year;
                            m_FirstBuyInfoFile.FirstBuyMonth = _NowTime.Month;
                            m_FirstBuyInfoFile.FirstBuyDay = _NowTime.Day;
                            SaveFirstPayInfo();
                        }
                    }
                    else
                    {

                        DateTime _NowTime = System.DateTime.Now;
                        m_FirstBuyInfoFile.FirstBuyBackGround = 0;
                        m_FirstBuyInfoFile.FirstBuyYear = _NowTime.Year;
                        m_FirstBuyInfoFile.FirstBuyMonth = _NowTime.Month;
                        m_FirstBuyInfoFile.FirstBuyDay = _NowTime.Day;
                        SaveFirstPayInfo();
                    }
                }
            }
        }
        else
        {
            // First run: start at background 0 with today's date so the daily cycle has a base.
            DateTime _NowTime = System.DateTime.Now;
            m_FirstBuyInfoFile.FirstBuyBackGround = 0;
            m_FirstBuyInfoFile.FirstBuyYear = _NowTime.Year;
            m_FirstBuyInfoFile.FirstBuyMonth = _NowTime.Month;
            m_FirstBuyInfoFile.FirstBuyDay = _NowTime.Day;
            SaveFirstPayInfo();
        }
    }
    private void SaveFirstPayInfo()
    {
        ConfigHelper _temp = new ConfigHelper();
        _temp.F_SaveFileInfo(m_FirstBuyPath, GetSavFirstPayFileStr());
    }
    private string GetSavFirstPayFileStr()
    {
        string _temp = string.Empty;
        // The order must match LoadFirstPayInfo: background, then year, month and day.
        _temp += m_FirstBuyInfoFile.FirstBuyBackGround + "," + m_FirstBuyInfoFile.FirstBuyYear + "," + m_FirstBuyInfoFile.FirstBuyMonth + "," + m_FirstBuyInfoFile.FirstBuyDay;

        return _temp;
    }
    /// <summary>
    /// Returns the background chosen at load time. It does not change during the session.
    /// </summary>
    public int GetFirstBackGround()
    {

        return m_FirstBuyInfoFile.FirstBuyBackGround;
    }
    #endregion
    #region 测试版
    private void LoadTestInfo()
    {
        ConfigHelper _temp = new ConfigHelper();
        if (_temp.F_ReadSavFile(m_TestPath))
        {
            for (int i = 0; i < _temp.V_SavLineNum; i++)
            {
                string tmp = _temp.F_GetSavFileByLine(i);
                if (tmp != string.Empty)
                {
                    m_TestInfo = tmp;
                }
                else
                {
                    m_TestInfo = "0";
                }
            }
        }
        else
        {
            m_TestInfo = "0";
        }
        // m_TestSave starts as the loaded text. F_SaveTest at the end writes it back every launch.
        m_TestSave = m_TestInfo;
        // A first launch means Test.ach holds "0" (or is missing) and no user id has been saved.
        // In that case every test-step flag is raised and "1" is stored, so later launches skip
        // this branch.
        if (m_TestSave == "0"&&m_BaseInfoFile.UsedUserId=="0")
        {
            m_TestSave = "1";
            m_TestSttepRes = true;
            m_TestSttep0 = true;
            m_TestSttep1 = true;
            m_TestSttep1A = true;
            m_TestSttep1B = true;
            m_TestSttep1C = true;
            m_TestSttep1D = true;
            m_TestSttep1E = true;
            m_TestSttep2 = true;
            m_TestSttep3 = true;
            m_TestSttep4 = true;
            m_TestSttep5 = true;
            m_TestSttep6 = true;
        }

        // Saving happens in both branches, so a missing Test.ach is created with either "0" or
        // "1".
        F_SaveTest(m_TestSave);
    }
    private void SaveTestInfo()
    {
        ConfigHelper _temp = new ConfigHelper();
        _temp.F_SaveFileInfo(m_TestPath, GetSaveTestStr());
    }
    private string GetSaveTestStr()
    {
        string _temp = string.Empty;
        _temp = m_TestSave;
        return _temp;
    }
    /// <summary>
    /// Sets the saved marker and rewrites Test.ach. It does not touch m_TestInfo or the step flags.
    /// </summary>
    public void F_SaveTest(string Test)
    {
        m_TestSave = Test;
        SaveTestInfo();
    }
    #endregion
    #region 数据结构
    //排名信息
    public class RankInfo
    {
        /// <summary>
        /// Index is the server's sort text and also the board key. info holds display text already
        /// formatted, not a number.
        /// </summary>
        public string Index;
        public string uid;
        public string FBId;
        public string info;
        public string Nick;
        public int vipLv;
    }
    //新闻信息
    public class NewInfo
    {
        /// <summary>
        /// IsNew equal to 0 is what F_IsHasNewsInToday treats as a fresh item. NewsTime is the
        /// server text or the six-zero default.
        /// </summary>
        public int Index;
        public string title;
        public string info;
        public bool HasBtn;
        public string BtnName;
        public string Url;
        public int IsNew;
        public string NewsTime;
    }
    //活动信息
    public class ActivityInfo
    {
        /// <summary>
        /// Id is the eid kept as text. It must still parse as an int for the eid map.
        /// </summary>
        public string Id;
        public int index;
        public int type;
        public string ActiveImgAdd;
        public string CloseImgAdd;
        public string GotoImgAdd;
        public string GotoUrl;
        /// <summary>
        /// Both rectangles are built from four ints in swapped order: the third and fourth values
        /// are x and y, and the first two are z and w.
        /// </summary>
        public Vector4 CloseInfo;
        public Vector4 GotoInfo;
        /// <summary>
        /// 0 when the reply has no time. Values above 0 mark a running limited offer for type 3.
        /// </summary>
        public int CountTime;
        /// <summary>
        /// (99999, 99999) when no position was sent.
        /// </summary>
        public Vector2 TimePos;
        public string info;
        /// <summary>
        /// Not assigned anywhere in this class.
        /// </summary>
        public float PassTime;
        /// <summary>
        /// Parsed with the invariant culture. Defaults to 1.
        /// </summary>
        public float Rate;
        /// <summary>
        /// -1 means no pay button. It is read only for type 0 activities.
        /// </summary>
        public int BtnType;
        public string Pid;
        public string Gold;
        /// <summary>
        /// Event keys from eventValues that this activity claimed first. F_IsDouble searches these
        /// lists.
        /// </summary>
        public List<int> ActType = new List<int>();
    }
    //宣传框信息
    public class PropagandaInfo
    {
        /// <summary>
        /// Id comes from the server's id attribute. index is the "sort" value and is used as the
        /// key.
        /// </summary>
        public string Id;
        public int index;
        public int type;
        public string PropagandaImg;
        public string PropagandaValue;
    }
    //余额不足提示信息
    public class NotEnoughCoinsInfo
    {
        /// <summary>
        /// The eid of the offer and its key in m_notEnoughCoinsInfo.
        /// </summary>
        public int Id;
        public string ActiveImgAdd;
        public string CloseImgAdd;
        public string GotoImgAdd;
        public Vector4 CloseInfo;
        /// <summary>
        /// One rectangle per ';' group of the btn text, each in the same swapped order as
        /// CloseInfo.
        /// </summary>
        public List<Vector4> GotoInfo;
        /// <summary>
        /// info, coins, points and prices are parallel lists split on ';' from their attributes,
        /// unparsed.
        /// </summary>
        public List<string> info;
        public List<string> coins;
        public List<string> points;
        public List<string> prices;
        public int ifShopFirst;
        public bool IfAd;
    }
    //个人统计
    public class WinsLog
    {
        /// <summary>
        /// MyLevel and both neighbours come from the "level" text. Without that attribute they keep
        /// their earlier values.
        /// </summary>
        public int MyLevel;
        public int LeftLevel;
        public string LeftName;
        public int RightLevel;
        public string RightName;
        /// <summary>
        /// The string fields start as "0", or "1:1" for the ratio. They hold formatted display text
        /// once a reply has been parsed.
        /// </summary>
        public string HightWin = "0";
        public string Hightration = "1:1";
        public string FreeSpin = "0";
        public string MiniGame = "0";
        public string RaceHighWin = "0";
        public string NextLevelExp = "0";
        public string NextLevelBonus = "0";
        public string NextLevelBet = "0";
    }
    //赛季历史记录
    public class ScenceHistoryInfo
    {
        /// <summary>
        /// index comes from the first part of each t_history entry and is the key in
        /// m_ScenceHistoryInfo. The other fields are kept as the raw text parts.
        /// </summary>
        public int index;
        public string missionName;
        public string reward;
        public string rank;
        public string WinTime;
    }
    #endregion
}
