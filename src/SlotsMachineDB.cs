/*
 * Holds the client-side state for one slot machine mission: the bet and line count, the icon
 * board, the win lines and special wins of each spin, and many feature flags and resource names
 * read from the mission's configuration. F_InitSlots resets state, picks the bet, parses the
 * mission's icon pool, reads the SlotsSet and PlayTable XML resources and fills the board with
 * random icons. F_RandFromServer posts a spin request, or builds a fixed result locally for the
 * novice path. RandResult_CallBack then parses the XML reply into the board, the win lists and the
 * feature fields, and fires slotsResultOk. The UI reads results through the V_ properties and
 * F_Get methods; several boolean getters clear their flag when read, so each such event is seen
 * only once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

/// <summary>
/// Extends DataBase and reaches the other databases, the event manager, the web helper and the
/// platform helpers through m_ControlMgr. A single XmlDocument is reused for the SlotsSet resource,
/// the PlayTable resource and every spin reply, so nodes taken from it are only meaningful until
/// the next LoadXml. Per-spin values are cleared in InitSlotsLine and ResetRewardLine before each
/// reply is parsed. Per-mission values are cleared in RestAllFalgValue and then replaced by
/// ReadSlotsConfig, or by ResetSpecRuleVal when the mission has no special type.
/// </summary>
public class SlotsMachineDB : DataBase
{
    //-------------------------------------------------------------------------玩法信息
    #region 玩法
    //当前关卡信息
    private MissionDB.MissionInfo m_NowMission;
    //当前投注
    private float m_selMult;
    //选定的线数（默认为全部）
    private int m_lineNum;
    //规则线数
    private int m_ruleNum;
    #endregion

    #region 消息相关
    //变大图标
    private int m_ChangeWildIcon2;
    /// <summary>
    /// Icon id sent with the BigRankWild play payload after its position list; ResetRewardLine puts
    /// it back to 0 before each reply.
    /// </summary>
    private int m_BigRankWildIcon;
    //本次消费
    private float m_cost;
    //上一次赢钱数量
    private float m_lastWin;
    //免费游戏赢钱总数
    private int m_FreeEndAllNum;
    /// <summary>
    /// Total coins won over a finished free-spin round, taken from the second field of the freerst
    /// attribute and copied into the mission's FreeBonusAll.
    /// </summary>
    private float m_FreeEndWin;
    /// <summary>
    /// Number of spins granted by the newfree attribute of the latest reply, or 0 when the reply
    /// has none; RandResult_CallBack also compares the remaining count against it when it works out
    /// m_InFreeSpin.
    /// </summary>
    private int m_FreeNewNum;
    /// <summary>
    /// Recomputed on every reply that has a result node: true while a round is running, on the spin
    /// that ends a round, and on a retrigger whose remaining count already covers the newly granted
    /// spins.
    /// </summary>
    private bool m_InFreeSpin;
    //本次结果显示类型
    private EM_RewardStyle m_SlotsResult;
    //是否有特殊显示
    private bool m_Speconce;
    //是否需要开启新免费轮数 任务图里没有免费次数信息时使用
    private bool m_IsNewFreeSpin;
    //是否需要开启免费自选
    private bool m_IsSellectFreeSpin;
    //是否需要开启免费游戏
    private bool m_IsStartFreeSpin;
    //是否有免费游戏结束
    private bool m_IsEndFreeSpin;
    //是否需要开启小游戏
    private bool m_IsStartMiniGame;
    //是否开启最大尺寸图标机制
    private bool m_IsMaxNumIconShow;
    //当前剩余金钱不足
    private bool m_IsMoneyNotCanSpin;
    //检查变大图标是否需要播动画
    private bool m_IsChangeWild;
    //检查变大图标是否需要播动画2
    private bool m_IsChangeWild2;
    //检查变大图标是否需要播动画
    private bool m_IsBigRankWild;
    #endregion

    //钱包(喷火龙key) 马里奥（collection total）东东岛（收集呢）
    private int m_IconColl;//当前图标收到了多少
    /// <summary>
    /// Collected count shown against m_IconFullNum. GeniesCollect adds the new positions to it and
    /// wraps it once the target is reached, while WalletBar and ic_num overwrite it with the
    /// server's count.
    /// </summary>
    private int m_IconNowNum;//当前有几个钻石钱包图标
    /// <summary>
    /// Copy of the last non-zero m_IconFullNum; every assignment is guarded by a non-zero check, so
    /// a reply carrying 0 as the target leaves this value unchanged.
    /// </summary>
    private int m_IconFullNumOld;
    private int m_IconFullNum;//钥匙总数
    private float m_IconBonus;//钥匙奖励
    private bool m_IfGetDiamond;//是否收集钻石
    private bool m_IfGetDiamondBonus;//是否此次收集钻石完成
    private bool m_IfGetDiamondBonus2;//是否此次收集钻石收集但未完成
    /// <summary>
    /// Set when the fourth GeniesCollect field is "1"; only then are the completion flags and the
    /// special reward style updated for that payload.
    /// </summary>
    private bool m_IfGetMiniGame;//个数足量但无指定图标
    /// <summary>
    /// Wallet icon id from the first WalletBar field; it is not reset between replies.
    /// </summary>
    private int m_WalletIcon;//钱包类型
    /// <summary>
    /// Set when the reply carries isReveal. The revealed positions go to m_RevealList and the icon
    /// text to m_RevealIconIndex, and all three are cleared when isReveal is absent.
    /// </summary>
    private bool m_IfReveal;//是否Reveal玩法
    //中大图标玩法
    private bool m_IfMiddleBigIconEvent;
    /// <summary>
    /// True after a MiddleBigIcon payload with content; an empty payload or ResetRewardLine clears
    /// it together with the icon list and the event flag.
    /// </summary>
    private bool m_IfMiddleBigIcon;
    /// <summary>
    /// Extra free spins announced by FreeSpinAdd, the number after the underscore in its payload.
    /// </summary>
    private int m_FreeSpinAddNum;
    private bool m_IfFreeSpinAdd;
    /// <summary>
    /// Stays true once any non-empty HotSymBol payload arrives; neither RandResult_CallBack nor
    /// ResetRewardLine clears it, only the public setter does.
    /// </summary>
    private bool m_IfHotSymbol;
    /// <summary>
    /// Set only when the HotSymBol payload lists hit positions. ResetRewardLine clears it before
    /// every reply, so it marks a hit on the current spin alone.
    /// </summary>
    private bool m_IfHotSymbolOnce;
    /// <summary>
    /// HotSymBol payload fields in order: time, icon, bonus percentage, comma list of positions,
    /// bonus amount. The bonus amount is read only when the position field is not empty.
    /// </summary>
    private int m_HotSymbolTime;
    private float m_HotSymbolBonusPer;
    private int m_HotSymbolIcon;
    private float m_HotSymbolBonus;
    /// <summary>
    /// True for one spin when PositionBonus lists positions; cleared by an empty payload, by an
    /// empty position field and by the public setter.
    /// </summary>
    private bool m_IfPositionBonusOnce;
    /// <summary>
    /// Total bonus from the PositionBonus payload, the field after the positions.
    /// </summary>
    private float m_PositionBonusBonus;
    /// <summary>
    /// Even share of m_PositionBonusBonus per listed position; a total of 30 over positions 2, 7
    /// and 12 gives 10 each.
    /// </summary>
    private float m_PositionBonusBonusOne;
    /// <summary>
    /// The CompassWild payload "start_direction_end1,end2,..." fills this flag, the start, the
    /// direction and the end positions.
    /// </summary>
    private bool m_IfCompassWild;
    private int m_CompassWildStartPos;
    private int m_CompassWildDir;
    /// <summary>
    /// m_IfTurntableScattar is set when the turntable result is 3 or more; m_IfTurntableFreeSpin is
    /// set by TurntableScattar when the result is lower, which also starts a new free-spin round.
    /// </summary>
    private bool m_IfTurntableScattar;
    private bool m_IfTurntableFreeSpin;
    /// <summary>
    /// First field of a turntable payload; it chooses between the scatter outcome and the free-spin
    /// outcome.
    /// </summary>
    private int m_TurntableScattarResult;
    /// <summary>
    /// The NtoNWild payload "starts_ends" fills m_NtoNWildStartPos and m_NtoNWildEndPos.
    /// </summary>
    private bool m_IfNtoNWild;
    /// <summary>
    /// OneJackPot collect state: the optional fourth payload field "position-type,..." fills
    /// m_OneJackPotPos.
    /// </summary>
    private bool m_IfOneJackPotCollect;
    /// <summary>
    /// OneJackPot payout state: set when the payload has a fifth field, with the bonus type and
    /// value read from the fifth and sixth fields.
    /// </summary>
    private bool m_IfOneJackPotBonus;
    private int m_OneJackPotBonusType;
    private double m_OneJackPotBonusValue;
    //Item 使用信息
    private bool m_IfUseWild;
    /// <summary>
    /// m_IfUseWild and m_IfUseCoin request an item on the next spin. F_RandFromServer sends at most
    /// one of them, preferring the wild item, and clears the flag it sent.
    /// </summary>
    private bool m_IfUseCoin;
    /// <summary>
    /// True when the reply's props attribute reports a used wild item; the positions it returned
    /// are stored in m_UseWildResult.
    /// </summary>
    private bool m_IfWildProp;
    //是否使用了双倍buff
    private int m_UseDoubleCoinResult;
    //活动Drop道具新增信息
    private bool m_IfStartAddProp;
    /// <summary>
    /// Cleared to false or 0 on every spin result together with the next two fields, with or
    /// without drop_props; otherwise they change only through their public setters.
    /// </summary>
    private bool m_IfGuidProp;
    private int m_AddPropType;
    private int m_AddPropValue;
    /// <summary>
    /// True when isJackpot lists at least one position; cleared by replies without isJackpot and by
    /// F_SetJackPotMission.
    /// </summary>
    private bool m_IsJackPot;
    /// <summary>
    /// Changed only through V_IsJackPotBonus.
    /// </summary>
    private bool m_IsJackPotBonus;
    
    //mjxm jackpot投注线
    private bool m_IfJackPotMinBetStart;
    /// <summary>
    /// Minimum bet read by F_SetJackPotMission. Every entry carries one, and the last entry's value
    /// is the one kept.
    /// </summary>
    private float m_JackPotMinBet;
    
    
    /// <summary>
    /// Dragons bar state, filled either by the DragonsBar play payload or by F_SetDragonsMission,
    /// which both parse the same text format.
    /// </summary>
    private bool m_IsDragons;
    private float m_DragonsShowBonus;
    private float m_DragonsBonus;
    //特殊倍数
    private int m_FreeBet;
    /// <summary>
    /// Multiplier from the multiply attribute, 0 when the attribute is absent.
    /// </summary>
    private int m_Multiply;
    /// <summary>
    /// From the wildMulIcon attribute, 0 when absent.
    /// </summary>
    private int m_MutliHighValue;
    //多倍奖励
    private int m_SpinBonusNum;
	//自动次数
	private int m_AutoSpinNum;

    /// <summary>
    /// Respin state from the Respin play payload; InitSlotsLine clears it before every request.
    /// </summary>
    private bool m_IfRespin;
    private int m_RespinAll;

    //变身获得的free Spin奖励消费统计
    private bool m_SendCoinWithoutBuy;

    /// <summary>
    /// Armed when a reply is expected. RandResult_CallBack processes a reply only while this is set
    /// and clears it at once, so a second reply for the same request is ignored.
    /// </summary>
    private bool m_IfSpinOnce;//是否可以Spin

    /// <summary>
    /// Read and written only through V_Dragon1Num to V_Dragon4Num.
    /// </summary>
    private int m_Dragon1Num;
    private int m_Dragon2Num;
    private int m_Dragon3Num;
    private int m_Dragon4Num;

    /// <summary>
    /// JackPotType attribute of the OneJackPot config node, 0 when absent.
    /// </summary>
    private int m_OneJackPotType;

    /// <summary>
    /// freeSpinType from the FreeSpinEff config node; F_RandFromServer sends the pending free-spin
    /// choice when it is 0 or 1.
    /// </summary>
    private int m_FreeSpinSelectType;
    /// <summary>
    /// freeSpinEff from the same config node, 0 when the section has no nodes.
    /// </summary>
    private int m_FreeSpinSelectEffType;

    /// <summary>
    /// Panel layout from the SlotPanel config node; ThreeToFive when the section is empty or the
    /// mission has no special type.
    /// </summary>
    private EM_SlotPanelType m_SlotPanel;
    /// <summary>
    /// The isSymbol payload "type_index" sets this and m_BlockIconIndex; V_IconBlock hands the type
    /// out once and then resets it to None.
    /// </summary>
    private EM_IconBlockType m_BlockType;
    private int m_BlockIconIndex;
    //额外的大图标玩法管理器
    private EM_BigAdminType m_BigIconAdminType;
    /// <summary>
    /// Fourth isCombi field; the sixth field goes to m_BigIconAdminIndexType.
    /// </summary>
    private int m_BigIconAdminIndex;
    //最大图标玩法现在执行第几页信息
    private int m_BigIconAdminIndexType;
    //是否播放组合动画
    private bool m_IsPlayCombMovie;

    #region 老虎机组件布局信息
    //老虎机列数量
    private int m_RowCount = 5;
    //没列图标数
    private int m_IconInRowCount = 3;
    //图标的总数量
    private int m_AllIconCount = 15;
    //列图标数
    private List<int> m_IconEachRow = new List<int>();

    /// <summary>
    /// Exposed through V_AddIconEachRow; this class only reads and replaces it through that
    /// property.
    /// </summary>
    private List<int> m_AddIconEachRow = new List<int>();

    //图标的尺寸相关
    int m_RowPexL = 184;
    /// <summary>
    /// m_RowPexL and m_RowPexW hold the icon cell size, 184 by 184 unless changed through their
    /// properties.
    /// </summary>
    int m_RowPexW = 184;
    //播放时间
    private float m_SmallWinTime = 4f;
    /// <summary>
    /// Win display times in seconds, 4 for small wins and 7 for mid wins by default.
    /// </summary>
    private float m_MidWinTime = 7f;
    #endregion
    //-------------------------------------------------------------------------客户端信息
    //单条中将信息-按顺序记录了此次中奖的每个单线信息
    private List<int> m_winLine = new List<int>();
    /// <summary>
    /// m_winLine, m_winPoint and m_winNum are filled in step for every entry of the line attribute,
    /// so index i in each refers to the same winning line.
    /// </summary>
    private List<int> m_winPoint = new List<int>();
    /// <summary>
    /// Number of icons on each winning line; for line id 0 it is the count of positions listed for
    /// that entry.
    /// </summary>
    private List<int> m_winNum = new List<int>();
    /// <summary>
    /// Position lists, as comma text, stored only for line id 0 entries; indexes line up with
    /// m_winLine only while every entry before them uses id 0.
    /// </summary>
    private List<string> m_winLineList = new List<string>();
    /// <summary>
    /// Bonus text per line. Line id 0 entries default to "0", but other entries add one only when a
    /// fourth field is present, so this list can be shorter than m_winLine.
    /// </summary>
    private List<string> m_winLineBonus = new List<string>();
    //特殊中奖用
    private List<int> m_speLine = new List<int>();
    /// <summary>
    /// m_speLine, m_spePoint and m_spePos are filled together by SplitSpecWinStr from
    /// "line,icon,positions" text.
    /// </summary>
    private List<int> m_spePoint = new List<int>();
    private List<string> m_spePos = new List<string>();
    //中奖图标显示
    private List<int> m_slotsIcon = new List<int>(); //模拟updown布局
    //老虎机滚动条加图标
    private List<int> m_SlotsIconNumLow = new List<int>();
    /// <summary>
    /// Icon ids from the AddIcon config; CheckAddIcon ranks each board icon by whether it is in the
    /// low list, the high list or neither.
    /// </summary>
    private List<int> m_SlotsIconNumHigh = new List<int>();
    /// <summary>
    /// Board position to computed depth, rebuilt whenever the board is filled; CheckAddIcon adds
    /// entries only while an AddIcon list is non-empty.
    /// </summary>
    public Dictionary<int, int> m_AddIconDList = new Dictionary<int, int>();
    /// <summary>
    /// Cleared when a reply rewrites the board through the icons attribute.
    /// </summary>
    private List<string> m_AddIconOnce = new List<string>();
    private string m_addIconBgDown = string.Empty;
    //设置类问题
    private List<int> m_SellectFreeSpinIndex = new List<int>();
    /// <summary>
    /// m_SellectFreeSpinIndex and the two lists after it are exposed through properties; the reply
    /// parser writes the mission's own ...One selection lists instead.
    /// </summary>
    private List<int> m_SellectFreeSpinBonus = new List<int>();
    private List<int> m_SellectFreeSpinNum = new List<int>();
    //兼容后续可能有的类型
    private List<string> m_RewardIconList = new List<string>();
    //每列长图标的开始位置及图标
    private List<int> m_BigIconStartIndex = new List<int>();
    /// <summary>
    /// m_BigIconStartIndex and this list hold one entry per column for the five columns, reset to
    /// -1 by ResetRewardLine and filled by LongIconStartIndex2.
    /// </summary>
    private List<int> m_BigIconInRow = new List<int>();
    //变Wild的位置
    private List<int> m_ChangeWildIndex = new List<int>();
    /// <summary>
    /// Positions from the IconWild and IconWild2 payloads, sorted ascending.
    /// </summary>
    private List<int> m_ChangeWildIndex2 = new List<int>();
    /// <summary>
    /// Second part of isWildCh after the underscore, when one is present.
    /// </summary>
    private List<int> m_ChangeWildRow = new List<int>();
    /// <summary>
    /// Positions from the BigRankWild payload, sorted ascending.
    /// </summary>
    private List<int> m_BigRankWildIndex = new List<int>();
    //中奖时的展示效果：BigBorder
    private List<int> m_RewardBoxAnim = new List<int>();
    
    /// <summary>
    /// Reward animation lists are cleared by ResetRewardLine before each reply and otherwise filled
    /// through their setters.
    /// </summary>
    private List<int> m_RewardIconAnim = new List<int>();
    private List<int> m_RewardIconAnimFather = new List<int>();
    private List<int> m_RewardLongIconAnim = new List<int>();
    /// <summary>
    /// Positions for the collect bar: from GeniesCollect or WalletBar payloads, or every board cell
    /// holding icon_Key when ic_num reports a change.
    /// </summary>
    private List<int> m_DiamondList = new List<int>();
    /// <summary>
    /// Third WalletBar field, kept as text.
    /// </summary>
    private string m_WalletIconBonus = string.Empty;
    //Reveal类型
    private List<int> m_RevealList = new List<int>();
    /// <summary>
    /// Second part of isReveal after the underscore, kept as text.
    /// </summary>
    private string m_RevealIconIndex = string.Empty;
    //Middle Big Icon类型
    private List<string> m_MiddleBigIconList = new List<string>();
    /// <summary>
    /// Positions from FreeSpinAdd; they are also turned into a special-win entry.
    /// </summary>
    private List<int> m_FreeSpinAddList = new List<int>();
    /// <summary>
    /// Positions listed in the fourth HotSymBol field.
    /// </summary>
    private List<int> m_HotSymbolPos = new List<int>();
    /// <summary>
    /// Positions from the first PositionBonus field.
    /// </summary>
    private List<int> m_PositionBonusPos = new List<int>();
    /// <summary>
    /// End positions from the third CompassWild field.
    /// </summary>
    private List<int> m_CompassWildEndPos = new List<int>();
    /// <summary>
    /// Values after the first field of a turntable payload.
    /// </summary>
    private List<int> m_TurntableScattarList = new List<int>();
    /// <summary>
    /// Start positions from the first NtoNWild field; the end positions come from the second.
    /// </summary>
    private List<int> m_NtoNWildStartPos = new List<int>();
    private List<int> m_NtoNWildEndPos = new List<int>();

    /// <summary>
    /// Position to type pairs from the OneJackPot collect field; cleared by ResetRewardLine before
    /// every reply.
    /// </summary>
    private Dictionary<int,int> m_OneJackPotPos = new Dictionary<int,int>();

    /// <summary>
    /// Index into the mission's selection lists chosen by SetSellectFreeSpin or
    /// SetSellectBonusAndSpin. -1 means nothing is pending, and F_RandFromServer sends it once and
    /// resets it.
    /// </summary>
    private int m_SendFreeSpinSelect = -1;

    //Item 使用后的Buff效果结果数组
    private List<int> m_UseWildResult = new List<int>();
    //查询数据专用xml对象
    private XmlDocument m_xmlDoc = new XmlDocument();
    /// <summary>
    /// Image lists keyed by index, returned by F_GetImg and replaced only through V_Imgs.
    /// </summary>
    private Dictionary<int,List<string>> m_Imgs = new Dictionary<int,List<string>>();
    /// <summary>
    /// Icon pool parsed from the mission's icon string; RandSlotsIcon2 and F_GetRandomSlotsIcon
    /// draw from it.
    /// </summary>
    private List<int> m_iconStyle = new List<int>();
    /// <summary>
    /// MultiHigh config value; public and also exposed through V_MutilHigh.
    /// </summary>
    public string m_MutilHigh = string.Empty; 

    //mjxm jackpot need
    private Dictionary<int, JackPotData> m_JackPotData = new Dictionary<int, JackPotData>();
    /// <summary>
    /// Positions from the first part of isJackpot.
    /// </summary>
    private List<int> m_JackPotPosData = new List<int>();
    /// <summary>
    /// Dragons entries keyed by their index field.
    /// </summary>
    private Dictionary<int, DragonsData> m_DragonsData = new Dictionary<int, DragonsData>();
    private List<int> m_DragonsPosList = new List<int>();
    //变身关卡的图标连锁替换数组
    private Dictionary<int, int> m_ChangeIconList = new Dictionary<int, int>();
    /// <summary>
    /// Wild multiplier from wildMultiply, 1 when the attribute is absent.
    /// </summary>
    private int m_MutliWild = 1;
    /// <summary>
    /// littlebonus reward values keyed by the first littlebonus field.
    /// </summary>
    private Dictionary<int, List<int>> m_SpinBonus = new Dictionary<int, List<int>>();

    /// <summary>
    /// Respin counter from the Respin payload, -1 when no respin is active; a value below 2 also
    /// fires a Respin event.
    /// </summary>
    private int m_RespinNum = -1;
    /// <summary>
    /// Respin animation positions per column, keyed by the number before "-" in each "|" group.
    /// </summary>
    private Dictionary<int, List<int>> m_RespinAnim = new Dictionary<int, List<int>>();

    //LongIcon
    private Dictionary<int, LongIcon> m_CanShowLongIcon = new Dictionary<int, LongIcon>();
    //变大图标的玩法需要参数
    private ChangeWild m_ChangeWildInfo = new ChangeWild();
    /// <summary>
    /// Animation names from the Comb2x2 and Comb3x3 config nodes.
    /// </summary>
    private CombBlock m_CombAnimInfo = new CombBlock();
    private Dictionary<int, string> m_BigIconAdminInfo = new Dictionary<int, string>();
    /// <summary>
    /// bigAdminId values from BigAdmin3_3 nodes. The reply parser reads this list through the slots
    /// database on m_ControlMgr and skips the five-of-a-kind max-icon flag while it is non-empty.
    /// </summary>
    private List<int> m_BigIconAdminInfoKeys = new List<int>();
    /// <summary>
    /// bigEffId values; the attribute is optional, so this list can be shorter than
    /// m_BigIconAdminInfoKeys.
    /// </summary>
    private List<int> m_BigIconAdminIndexKeys = new List<int>();
    private string m_BigIconAdminEffType = string.Empty;
    /// <summary>
    /// RankWild config: its id and its RankWildType stored as ChangeWildEff, with -1 when the
    /// attribute is absent.
    /// </summary>
    private ChangeWild m_ChangeWildInfo2 = new ChangeWild();
    //老虎机需要的参数名读取对应的资源
    private string m_DiamondBarName = string.Empty;
    private string m_DiamondPointName = string.Empty;
    private string m_DiamondBonusName = string.Empty;
    private string m_TurntableType = string.Empty;
    private string m_WildScattar = string.Empty;
    private string m_Respin = string.Empty;
    private string m_RespinLab = string.Empty;
    private string m_JackPotBarName = string.Empty;
    private string m_AllJackPotNmae = string.Empty;
    private string m_OneJackPotName = string.Empty;
    /// <summary>
    /// Icon ids from OneJackPot's doubleJackPot attribute; when this is non-empty and
    /// m_SelectedDoubleJackPot is not -1, the spin request includes selJackpot.
    /// </summary>
    private List<int> m_DoubleJackPotIconList = new List<int>();
    /// <summary>
    /// -1 means no double-jackpot choice. It goes back to -1 after being sent, in RestAllFalgValue
    /// and in ResetSpecRuleVal.
    /// </summary>
    private int m_SelectedDoubleJackPot = -1;
    private string m_DragonsBarName = string.Empty;
    private string m_DragonsAnimName = string.Empty;
    private string m_HotSymbol = string.Empty;
    private string m_PositionBonus = string.Empty;
    private string m_CompassWild = string.Empty;
    private string m_CompassWildNorth = string.Empty;
    private string m_NtoNWild = string.Empty;
    /// <summary>
    /// LineMultiple config value, logged when read.
    /// </summary>
    private string m_LineMultipe = string.Empty;
    private string m_pandaSpcType = string.Empty;
    private string m_FreeSpinChangeWild = string.Empty;

    /// <summary>
    /// Value of the NewAnim node's newAnim attribute.
    /// </summary>
    private string m_New256 = string.Empty;
    private string m_Reveal = string.Empty;
    private string m_MiddleBigIcon = string.Empty;
    /// <summary>
    /// The MiddleBigIcon config text split on commas.
    /// </summary>
    private List<string> m_MiddleBigIconAnimList = new List<string>();
    private string m_WildAnim = string.Empty;

    private string m_NoBonus = string.Empty;
    private string m_NewWildAnim = string.Empty;
    /// <summary>
    /// BeforeBigWinEff config integer, -1 when absent.
    /// </summary>
    private int m_BeforeBigWinEff = -1;
    private string m_LockWildSound = string.Empty;
    private string m_BgTitle = string.Empty;
    private string m_BgTitleList = string.Empty;
    private string m_FreeSpinWildSound = string.Empty;
    private string m_HighIcon = string.Empty;
    private string m_HighIcon6 = string.Empty;
    private string m_BigAnim = string.Empty;
    private string m_BGAndSpinMusic = string.Empty;
    /// <summary>
    /// Wild_1, Wild_2 and Wild_3 of each MultiWild node, three names per node in that order.
    /// </summary>
    private List<string> m_MultiWild = new List<string>();
    /// <summary>
    /// Filled by ReadPlayTableConfig from the mission's PlayTable resource.
    /// </summary>
    private PlayTable m_PlayerTable = new PlayTable();

    //为当前展示的大图标效果，为空时不执行
    private string m_ShowSpecImgName = string.Empty;
    /// <summary>
    /// Set from the first isCombi field; starts at 2.
    /// </summary>
    private int m_BigIconVideo = 2;//大小图标的播放模式2小图标1大图标
    /// <summary>
    /// Movie, rim and audio names from the CombMovie config node.
    /// </summary>
    public string V_CombMovie = string.Empty;
    public string V_CombMovieRim = string.Empty;
    public string V_AudioMovie = string.Empty;
    public string V_SlotsBackMovie = string.Empty;
    /// <summary>
    /// wildStyle from the LockWild config node, None when absent.
    /// </summary>
    public EM_LockWildType V_LockWildType;
    /// <summary>
    /// Locked wild positions from the latest isLock list; replaced by CheckLockWild and cleared
    /// when a free-spin round ends or a mission starts.
    /// </summary>
    public List<int> V_LockWildIndex = new List<int>();
    /// <summary>
    /// Columns that gained a newly locked wild, each listed once; cleared by InitSlotsLine before
    /// every request.
    /// </summary>
    public List<int> V_LockWildSoundList = new List<int>();

    public string V_FreeNotLongIcon = string.Empty;
    public string V_NoWin = string.Empty;
    public string V_SpinBonus = string.Empty;
    public string V_SpinBonus2 = string.Empty;
    public string V_SpinBonusMain = string.Empty;
    public string V_SpinBonusAnim = string.Empty;
    public string V_SpinBonusBtn = string.Empty;
    public string V_FreeSpinStartBg = string.Empty;
    public string V_FreeSpinStartPosNum = string.Empty;
    public string V_FreeSpinStartPosButton = string.Empty;
    public string V_FreeSpinStartPosLab = string.Empty;
    public string V_FreeSpinEndBg = string.Empty;
    public string V_FreeSpinEndPosNum = string.Empty;
    public string V_FreeSpinEndPosCoin = string.Empty;
    public string V_FreeSpinEndPosButton = string.Empty;
    public string V_FreeSpinRetrigger = string.Empty;
    public string V_FreeSpinRetriggerNum = string.Empty;
    public string V_EnterSound = string.Empty;
    public string V_MiniGameType = string.Empty;
    public string V_Mulitiply = string.Empty;
    public string V_Clone = string.Empty;
    /// <summary>
    /// boxAnim integer from the BoxAnim node, 0 when absent.
    /// </summary>
    public int V_BoxAnimType;
    public string V_BoxAnimTypeNew = string.Empty;
    public string V_BGSound = string.Empty;
    public string V_BGFreeSound = string.Empty;
    public string V_FreeSpinResName = string.Empty;
    public string V_FreeSpinIconName = string.Empty;
    public string V_FreeSpinResNameEff = string.Empty;
    public string V_FreeSpinResNameEffOnce = string.Empty;
    public string V_FreeSpinResNameEffOnceOld = string.Empty;
    public string V_MiniGameNameEffOnce = string.Empty;
    public string V_LongIconAniName = string.Empty;
    public string V_LongIconFreeSpinAniName = string.Empty;
    //processing stanwild pos
    public string V_StandWildPos = string.Empty;
    #region stand wild vars

    /// <summary>
    /// Resource names from the first StandWild node; the ...1 set below is filled from a second
    /// node when there is one.
    /// </summary>
    public string V_ZeroResName = string.Empty;
    public string V_OneResName = string.Empty;
    public string V_TwoResName = string.Empty;
    public string V_LoopResName = string.Empty;

    public string V_ZeroResName1 = string.Empty;
    public string V_OneResName1 = string.Empty;
    public string V_TwoResName1 = string.Empty;
    public string V_LoopResName1 = string.Empty;

    /// <summary>
    /// Cleared by ResetRewardLine before each reply.
    /// </summary>
    public List<int> V_StandWildIconIndex = new List<int>();
    /// <summary>
    /// Copy of the isExpWild text from the latest reply; reset by ResetRewardLine and
    /// RestAllFalgValue.
    /// </summary>
    public string V_StartStandWildPos = string.Empty;
    /// <summary>
    /// ExpwildMul from the reply, 1 when absent or after a reset.
    /// </summary>
    public int V_StandWildRate = 1;

    #endregion

    /// <summary>
    /// isToCh text from the reply; replies without isToCh leave the previous value in place.
    /// </summary>
    public string V_FreeSpinAniPos = string.Empty;

    public string V_SpeedUpAnimName = string.Empty;
    public string V_SpeedUpSoundName = string.Empty;
    public string V_SpeedFiveSoundName = string.Empty;
    public string V_FirstSpeedUpAnimName = string.Empty;
    public string V_FirstSpeedUpAnimName2 = string.Empty;
    /// <summary>
    /// ScattarNum from the SpeedUp config, kept as text and defaulting to "0".
    /// </summary>
    public string V_SpeedScattarNum = "0";
    public string V_NoBonusSpeed = string.Empty;
    public string V_SpeedUpType = string.Empty;
    /// <summary>
    /// BigRankWild config name, emptied when the section has no nodes or the mission has no special
    /// type.
    /// </summary>
    public string V_BigRankWild = string.Empty;
    public SlotsMachineDB()
    {
        // With no resolver, LoadXml does not fetch external DTDs or entities referenced by config
        // text or spin replies.
        m_xmlDoc.XmlResolver = null;
    }
    /// <summary>
    /// DataBase lifecycle overrides with no body; mission setup goes through F_InitSlots and spin
    /// data through F_RandFromServer.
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
    //-----------------------------------------------------初始化老虎机
    public void F_InitSlots(MissionDB.MissionInfo Mission)
    {
        //数据初始化
        RestAllFalgValue();
        // Order matters here. Flags are reset first, the bet is chosen before the cost is
        // computed, and InitSlotsLine creates the board before ResetRewardLine and ReadSlotsConfig
        // run. The config must be read before stuffSlotsIcon2, because the random fill ranks icons
        // against the AddIcon lists.
        m_NowMission = Mission;
         //设置规则线数
         m_lineNum = m_ruleNum = Mission.OpenRule;
        //设置默认投注
        CountUseBet();
        //初始化图标信息
        m_iconStyle.Clear();
        // The mission's icon string is a comma list of ids, so "1,2,3,5" gives the pool {1,2,3,5};
        // any entry that is not an integer makes int.Parse throw and stops initialisation.
        string[] tempStr = m_NowMission.icon.Split(',');
        for (int i = 0; i < tempStr.Length; i++)
        {
            m_iconStyle.Add(int.Parse(tempStr[i]));
        }

        //检查免费游戏
        if (m_NowMission.FreeTime > 0)
        {
            // A mission entered with free spins left, or with a pending mini-game, starts in that
            // state.
            m_IsStartFreeSpin = true;
        }
        else
        {
            m_IsStartFreeSpin = false;
        }
        //检查小游戏
        if (m_NowMission.MiniGame != 0)
        {
            m_IsStartMiniGame = true;
        }
        else
        {
            m_IsStartMiniGame = false;
        }
        // Uses the bet just chosen and the full line count; 25 lines at a bet of 2 give a cost of
        // 50.
        costNeedUseInfo();
        //初始化老虎机界面
        InitSlotsLine();
        ResetRewardLine();
        ReadSlotsConfig();
        stuffSlotsIcon2();
        ReadPlayTableConfig();
    }

    //
    private void costNeedUseInfo()
    {
        // Cost is lines times bet per line, so 20 lines at 0.5 give 10. The slotsInfoChange event
        // lets listeners refresh, and every bet or line change goes through here.
        m_cost = m_lineNum * m_selMult;
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.slotsInfoChange, null, null);
    }

    private void RestAllFalgValue()
    {
        // Clears per-mission flags and win lists, unlocks all wilds and resets the stand-wild
        // values before a new mission is loaded.
        m_IfUseWild = false;
        m_IfUseCoin = false;
        m_IsStartFreeSpin = false;
        m_IsEndFreeSpin = false;
        m_IsStartMiniGame = false;
        m_IsMaxNumIconShow = false;
        m_SlotsResult = EM_RewardStyle.noReward;
        m_Speconce = false;
        m_lastWin = 0;
        m_FreeEndAllNum = 0;
        m_FreeEndWin = 0;
        m_winLine.Clear();
        m_winPoint.Clear();
        m_winNum.Clear();
        m_winLineList.Clear();
        m_winLineBonus.Clear();
        m_speLine.Clear();
        m_spePoint.Clear();
        m_spePos.Clear();
        CleanAllLockWild();
        V_StartStandWildPos = string.Empty;
        V_StandWildRate = 1;
        if (m_SelectedDoubleJackPot != -1)
        {
            m_SelectedDoubleJackPot = -1;
        }
    }

    //使用当前关卡可以使用的最高投注金额
    private void CountUseBet()
    {
		// Missions with isNew 6, missions with free spins left and respin missions take LastUseBet
		// directly. Otherwise the saved per-mission bet and the level's maximum usable bet choose
		// the branch, and each branch also takes LastUseBet and passes it to F_SetPlayUseBet.
		if (m_NowMission.isNew == 6 || m_NowMission.FreeTime > 0 || m_NowMission.IfRespin)
		{
			m_selMult = m_NowMission.LastUseBet;
			m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayUseBet(m_selMult);
		}
		else
		{
			//首先查询本关卡上次选定的投注
			//检查上面的是否合法，然后判断是否可以使用它，如果可以就设置为默认
			float tempBet = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMissionUseBet(m_NowMission.Id);
			if (tempBet > 0f)
			{
				if (tempBet > m_ControlMgr.m_DBMgr.m_LvDB.F_GetCanUseMaxBet())
				{
					//选小的
					m_selMult = m_NowMission.LastUseBet;
					m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayUseBet(m_selMult);
				}
				else
				{
					m_selMult = m_NowMission.LastUseBet;
					m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayUseBet(m_selMult);
				}
			}
			else
			{
				//选小的
				m_selMult = m_NowMission.LastUseBet;
				m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayUseBet(m_selMult);
			}
		}
    }

    public void SetSellectFreeSpin(int FreeSpinNum)
    {
        // Stores the chosen index for the next spin request and sets the round's total and
        // remaining spins from the mission's selection list at that index; an index outside
        // m_SellectFreeSpinNumOne makes the lookup throw.
        m_SendFreeSpinSelect = FreeSpinNum;
        m_IsStartFreeSpin = true;
        m_NowMission.FreeAll = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinNumOne[FreeSpinNum];
        m_NowMission.FreeTime = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinNumOne[FreeSpinNum];
        m_NowMission.FreeBonusAll = 0;
    }

    public void SetTurnTableFreeSpin(int FreeSpinNum)
    {
        // Turntable outcome: total and remaining spins both become the given count and the round's
        // bonus total is cleared; the start flag and the pending selection are left as they are.
        m_NowMission.FreeAll = FreeSpinNum;
        m_NowMission.FreeTime = FreeSpinNum;
        m_NowMission.FreeBonusAll = 0;
    }

    public void SetSellectBonusAndSpin(int FreeBonusALLNum, int FreeSpinNum)
    {
        // Same effect as SetSellectFreeSpin: remembers the index, starts free spins and takes both
        // counts from the selection list.
        m_SendFreeSpinSelect = FreeSpinNum;
        m_IsStartFreeSpin = true;
        m_NowMission.FreeAll = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinNumOne[FreeSpinNum];
        m_NowMission.FreeTime = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinNumOne[FreeSpinNum];
        m_NowMission.FreeBonusAll = 0;
    }

    public void IAllJackPotValue()
    {
    }

    //做特殊中奖组合
    private void SortWinSlotsLine(int RuleId, string WinInfo)
    {
        // Overlays one winning line on the board. The rule string for RuleId lists board positions
        // and WinInfo lists icons in the same order. Empty cells (0) take the icon, and a cell
        // that already holds a different icon becomes icon_Multiply. For example, rule "0,3,6"
        // with win "5,5,2" sets cells 0, 3 and 6; a second line putting 4 in cell 3 turns that
        // cell into icon_Multiply. The rule needs at least as many entries as WinInfo.
        string GetRuleInfo = m_ControlMgr.m_DBMgr.m_RuleConfig.F_GetRuleInfoById(RuleId);
        string[] ArrayRule = GetRuleInfo.Split(',');
        List<string> ListRule = new List<string>(ArrayRule);
        string[] ArraytWininfo = WinInfo.Split(',');
        List<string> ListWininfo = new List<string>(ArraytWininfo);

        int algroItem = 0;
        int showItem = 0;
        for (int i = 0; i < ListWininfo.Count; i++)
        {
            algroItem = int.Parse(ListRule[i]);
            showItem = int.Parse(ListWininfo[i]);
            if (m_slotsIcon[algroItem] == 0)
            {
                m_slotsIcon[algroItem] = showItem;
            }
            else if (m_slotsIcon[algroItem] != showItem)
            {
                m_slotsIcon[algroItem] = (int)EM_SoltsIconInfo.icon_Multiply;
            }
        }
    }

    //清理老虎机初始化信息
    private void InitSlotsLine()
    {
        //重取部分特殊属性
        m_Speconce = false;
        // Per-request reset, also called by F_RandFromServer: special-display state, respin and
        // dragons data are cleared and the board is rebuilt from scratch.
        m_FreeEndAllNum = 0;
        m_FreeEndWin = 0;
        m_lastWin = 0;
        //添加单线信息
        m_slotsIcon.Clear();

        // Creates 20 zero cells. stuffSlotsIcon2 and HasSameIcon scan all of them, while
        // F_GetSlotsRowInfo reads only as many as m_IconEachRow covers.
        for (int i = 0; i < 20; i++)
        {
            m_slotsIcon.Add(0);
        }
        V_LockWildSoundList.Clear();
        m_IfRespin = false;
        m_RespinNum = -1;
        m_RespinAll = 0;
        m_RespinAnim.Clear();
        m_SendCoinWithoutBuy = false;
        m_DragonsData.Clear();
        m_IsDragons = false;
        m_DragonsPosList.Clear();
        m_DragonsBonus = 0;
        m_DragonsShowBonus = 0;
    }

    //加入随机的图标
    private void stuffSlotsIcon2()
    {
        // Fills every cell still equal to icon_none with a random icon and records its depth. The
        // depth map is cleared first because CheckAddIcon uses Dictionary.Add, which throws on an
        // existing key for high and plain icons.
        m_AddIconDList.Clear();
        //-1为变身玩法
        for (int i = 0; i < 20; i++)
        {
            if (m_slotsIcon[i] == (int)EM_SoltsIconInfo.icon_none)
            {
                m_slotsIcon[i] = RandSlotsIcon2();
                CheckAddIcon(i);
            }
        }
    }

    //随机图标
    private int RandSlotsIcon2()
    {
        // Draws from a copy so the mission's pool is untouched. If a FreeSpin, Bonus or Multiply
        // icon is already on the board, one copy of that id is removed from the candidates; when
        // the pool lists it once, the fill cannot add another.
        List<int> m_iconStyleTemp = new List<int>(m_iconStyle);
        bool hasSameIcon_13 = HasSameIcon((int)EM_SoltsIconInfo.icon_FreeSpin);
        bool hasSameIcon_12 = HasSameIcon((int)EM_SoltsIconInfo.icon_Bonus);
        bool hasSameIcon_11 = HasSameIcon((int)EM_SoltsIconInfo.icon_Multiply);
        if (hasSameIcon_13)
        {
            m_iconStyleTemp.Remove((int)EM_SoltsIconInfo.icon_FreeSpin);
        }
        if (hasSameIcon_12)
        {
            m_iconStyleTemp.Remove((int)EM_SoltsIconInfo.icon_Bonus);
        }
        if (hasSameIcon_11)
        {
            m_iconStyleTemp.Remove((int)EM_SoltsIconInfo.icon_Multiply);
        }
        // Every candidate was removed, so an error is logged and icon 1 is returned.
        if (m_iconStyleTemp.Count == 0)
        {
            Debuger.LogError("当前没有可以随机的选择，位置是：");
            return 1;
        }
        // Index is a roll from 0 to 999 modulo the candidate count; with 7 candidates, a roll of
        // 523 gives index 5.
        int IconRandIndex = UnityEngine.Random.Range(0, 1000);
        IconRandIndex %= m_iconStyleTemp.Count;
        return m_iconStyleTemp[IconRandIndex];
    }

    private void OutTheSlotsIconData()
    {
        // Debug dump of the first 15 cells in rows of five. The outer loop runs from offset 2 down
        // to 0 and the inner loop steps by 3, so the first printed row holds cells 2, 5, 8, 11 and
        // 14.
        string temp = string.Empty;
        for (int j = 2; j >= 0; j--)
        {
            for (int i = j; i < 5 * 3; i += 3)
            {
                temp = temp + m_slotsIcon[i] + "\t";
            }
            temp = temp + "\n";
        }
        Debuger.Log(temp);
    }

    private bool HasSameIcon(int IconId)
    {
        // Linear scan of all board cells, including those past the first 15.
        for (int i = 0; i < m_slotsIcon.Count; i++)
        {
            if (m_slotsIcon[i] == IconId)
            {
                return true;
            }
        }
        return false;
    }

    //发送之前抹掉免费游戏信息
    public bool V_SendCoinWithoutBuy
    {
        get { return m_SendCoinWithoutBuy; }
        set { m_SendCoinWithoutBuy = value; }
    }

    //当前竞注单金额
    public float V_SelMult
    {
        get { return m_selMult; }
    }
    //当前竞注机收到的价格
    public float V_PlayCost
    {
        get { return m_cost; }
    }
    //上一次投
    public float V_LastWin
    {
        get { return m_lastWin; }
        set { m_lastWin = value; }
    }
    //当前选择线数
    public int V_SelectRuleNum
    {
        get { return m_lineNum; }
    }
    //中奖数量
    public int V_WinRuleNum
    {
        // Counts winning lines from the line attribute, not their payout.
        get { return m_winLine.Count; }
    }
    public int V_WinRuleBonus
    {
        // Count of line bonus entries, which can be lower than V_WinRuleNum when non-zero line ids
        // omit the fourth field.
        get { return m_winLineBonus.Count; }
    }
    //结果的特殊展示
    public EM_RewardStyle V_RewardStyle
    {
        get { return m_SlotsResult; }
        set { m_SlotsResult = value; }
    }
    //剩余免费游戏
    public int V_FreeSpinNum
    {
        // V_FreeSpinNum, V_FreeSpinAll and V_FreeSpinBonusAll read and write the mission object
        // directly.
        get { return m_NowMission.FreeTime; }
    }
    //免费游戏总局数
    public int V_FreeSpinAll
    {
        get { return m_NowMission.FreeAll; }
        set { m_NowMission.FreeAll = value; }
    }
    //免费游戏总的Bonus
    public float V_FreeSpinBonusAll
    {
        get { return m_NowMission.FreeBonusAll; }
        set { m_NowMission.FreeBonusAll = value; }
    }
    //是否有新开免费周转
    public bool V_IsNewFreeSpin
    {
        get
        {
            // Consuming getter: it returns true once per new round and clears the flag, so only
            // the first reader sees it; V_IsNewFreeSpin2 reads it without clearing.
            if (m_IsNewFreeSpin)
            {
                m_IsNewFreeSpin = false;
                return true;
            }
            return false;
        }
    }
    //问题?当一次性调用!V_IsNewFreeSpin时，会导致消费到值,故添加此属性
    public bool V_IsNewFreeSpin2
    {
        get
        {
            return m_IsNewFreeSpin;
        }
    }
    //当前是否开启免费自选
    public bool V_IsSellectFreeSpin
    {
        get { return m_IsSellectFreeSpin; }
        set { m_IsSellectFreeSpin = value; }
    }
    //获取自选免费游戏关联索引
    public List<int> V_SellectFreeSpinIndex
    {
        get { return m_SellectFreeSpinIndex; }
        set { m_SellectFreeSpinIndex = value; }
    }
    //自选免费游戏奖励倍数
    public List<int> V_SellectFreeSpinBonus
    {
        get { return m_SellectFreeSpinBonus; }
        set { m_SellectFreeSpinBonus = value; }
    }
    //自选免费游戏局数
    public List<int> V_SellectFreeSpinNum
    {
        get { return m_SellectFreeSpinNum; }
        set { m_SellectFreeSpinNum = value; }
    }
    //刚触发免费周转数
    public int V_NewFreeSpin
    {
        get
        {
            return m_FreeNewNum;
        }
    }
    //本次是否是刚开或是刚结束
    public bool V_InFreeSpin
    {
        get { return m_InFreeSpin; }
    }
    //首次免费游戏结束
    public bool V_FirstEndFreeSpin
    {
        get { return m_IsEndFreeSpin; }
        set { m_IsEndFreeSpin = value; }
    }
    //展特殊图标最大
    public bool V_Speconce
    {
        get { return m_Speconce; }
        set { m_Speconce = value; }
    }
    //是否是免费周转
    public bool V_IsStartFreeSpin
    {
        // Set when a reply reports remaining free spins or a selection is made; cleared only by
        // the freerst end branch or by a new mission.
        get { return m_IsStartFreeSpin; }
    }
    //当前关卡信息
    public MissionDB.MissionInfo V_NowMission
    {
        get { return m_NowMission; }
    }
    //是否触发小游戏
    public bool V_IsLeftMiniGame
    {
        get
        {
            // Consuming getter: the first read after a game attribute returns true and also sets
            // the mission's MiniGame to 0, so V_MiniGameNum must be read before this if the type
            // is needed.
            if (m_IsStartMiniGame)
            {
                m_IsStartMiniGame = false;
                m_NowMission.MiniGame = 0;
                return true;
            }
            return false;
        }
    }
    //返回小游戏类型
    public int V_MiniGameNum
    {
        get
        {
            return m_NowMission.MiniGame;
        }
    }
    //是否进行最大图标特殊重新布局显示
    public bool V_IsMaxIconShow
    {
        get
        {
            // Consuming getter for the five-of-a-kind display flag.
            if (m_IsMaxNumIconShow)
            {
                m_IsMaxNumIconShow = false;
                return true;
            }
            return false;
        }
    }
    //之前的总共赢钱数
    public int V_EndFreeAllNum
    {
        get { return m_FreeEndAllNum; }
    }
    public float V_EndFreeWin
    {
        get { return m_FreeEndWin; }
    }
    //此次中奖线的数量
    public int V_SpeWinNum
    {
        // Number of special-win entries, not of paying lines.
        get { return m_speLine.Count; }
    }
    //当前剩余金钱不足
    public bool V_NotEnoughMoney
    {
        get
        {
            // True after a reply with an event node or with no result node; a normal result sets
            // it back to false.
            return m_IsMoneyNotCanSpin;
        }
    }
    public List<int> V_RewardBoxAnim
    {
        get
        {
            // Returns the live list, so a caller that changes it changes this object's state.
            return m_RewardBoxAnim;
        }
        set
        {
            m_RewardBoxAnim = value;
        }
    }
    public List<int> V_RewardIconAnim
    {
        get
        {
            return m_RewardIconAnim;
        }
        set
        {
            m_RewardIconAnim = value;
        }
    }
    public List<int> V_RewardIconAnimFather
    {
        get
        {
            return m_RewardIconAnimFather;
        }
        set
        {
            m_RewardIconAnimFather = value;
        }
    }
    public List<int> V_RewardLongIconAnim
    {
        get
        {
            return m_RewardLongIconAnim;
        }
        set
        {
            m_RewardLongIconAnim = value;
        }
    }
    //得到的Icon
    public int V_IconColl
    {
        get
        {
            return m_IconColl;
        }
    }
    //修改的Icon数量
    public int V_IconNowNum
    {
        get
        {
            return m_IconNowNum;
        }
        set
        {
            m_IconNowNum = value;
        }
    }
    //打开大门需要的钥匙数
    public int V_IconFullNum
    {
        get
        {
            return m_IconFullNum;
        }
    }
    //打开大门需要的钥匙数
    public int V_IconFullNumOld
    {
        get
        {
            return m_IconFullNumOld;
        }
        set
        {
            m_IconFullNumOld = value;
        }
    }
    //钱包的类型
    public int V_WalletIcon
    {
        get
        {
            return m_WalletIcon;
        }
    }
    //钱包的类型
    public string V_WalletIconBonus
    {
        get
        {
            return m_WalletIconBonus;
        }
    }
    //Reveal
    public List<int> V_RevealList
    {
        get
        {
            return m_RevealList;
        }
    }
    public int V_RevealListCount
    {
        get
        {
            return m_RevealList.Count;
        }
    }
    public string V_RevealIconIndex
    {
        get
        {
            return m_RevealIconIndex;
        }
    }
    //中大图标类型
    public List<string> V_MiddleBigIconList
    {
        get
        {
            return m_MiddleBigIconList;
        }
    }
    public int V_MiddleBigIconListCount
    {
        get
        {
            return m_MiddleBigIconList.Count;
        }
    }
    public bool V_IfMiddleBigIconEvent
    {
        get
        {
            return m_IfMiddleBigIconEvent;
        }
    }
    //free Spin增加玩法
    public List<int> V_FreeSpinAddList
    {
        get
        {
            return m_FreeSpinAddList;
        }
    }
    public int V_FreeSpinAddNum
    {
        get
        {
            return m_FreeSpinAddNum;
        }
    }
    public bool V_IfFreeSpinAdd
    {
        get
        {
            return m_IfFreeSpinAdd;
        }
    }
    //已经获得的奖金
    public float V_IconBonus
    {
        get
        {
            return m_IconBonus;
        }
    }
    /// <summary>
    /// Returns the wildMultiply value from the latest reply, 1 when the reply had none.
    /// </summary>
    public int v_MutilWild
    {
        get { return m_MutliWild; }
    }
    public int V_MutliHighValue
    {
        get { return m_MutliHighValue; }
    }
    //小游戏存储后续的奖励
    public Dictionary<int, List<int>> v_SpinBonus
    {
        get { return m_SpinBonus; }
        set { m_SpinBonus = value; }
    }
    //事件中用到的临时变量的替换
    public Dictionary<int, List<string>> V_Imgs
    {
        get { return m_Imgs; }
        set { m_Imgs = value; }
    }
    //获得奖励的局数
    public int v_SpinBonusNum
    {
        get { return m_SpinBonusNum; }
        set { m_SpinBonusNum = value; }
    }
    //是否需要钱包奖励
    public bool V_IfGetDiamond
    {
        get
        {
            return m_IfGetDiamond;
        }
        set
        {
            m_IfGetDiamond = value;
        }
    }
    //是否需显示钥匙结束效果
    public bool V_IfGetDiamondBonus
    {
        get
        {
            return m_IfGetDiamondBonus;
        }
        set
        {
            m_IfGetDiamondBonus = value;
        }
    }
    //是否需显示钥匙个数达到，但未完全完成
    public bool V_IfGetDiamondBonus2
    {
        get
        {
            return m_IfGetDiamondBonus2;
        }
        set
        {
            m_IfGetDiamondBonus2 = value;
        }
    }
    public bool V_IfGetMiniGame
    {
        get
        {
            return m_IfGetMiniGame;
        }
        set
        {
            m_IfGetMiniGame = value;
        }
    }
    public List<int> V_DiamondList
    {
        get
        {
            return m_DiamondList;
        }
    }

    //免费游戏专属奖励
    public int V_FreeBet
    {
        get
        {
            return m_FreeBet;
        }
        set
        {
            // Any assignment resets the value to 0; the value passed in is not stored.
            m_FreeBet = 0;
        }
    }
    public int V_Multiply
    {
        get
        {
            return m_Multiply;
        }
    }

    public Dictionary<int, int> V_ChangeIcon
    {
        // Pairs from isVampire, cleared by ResetRewardLine before each reply.
        get { return m_ChangeIconList; }
    }
	
	//自动次数
    public int V_AutoSpinNum
    {
        get
        {
            return m_AutoSpinNum;
        }
		set
		{
			m_AutoSpinNum = value;
		}
    }
    //返回选中的ICON
    public string F_GetSlotsRowInfo(int rowNum)
    {

        // rowNum is a reel (column) index here. Out of range, an error is logged and "-1" is
        // returned once per icon in a column, so three icons give "-1,-1,-1".
        if (rowNum < 0 || rowNum >= m_RowCount)
        {
            Debuger.LogError("老虎机列信息超出范围，请检查调用位置");
            string str = string.Empty;
            for (int i = 0; i < m_IconInRowCount; i++)
            {
                if (i < (m_IconInRowCount - 1))
                {
                    str += "-1,";
                }
                else
                {
                    str += "-1";
                }
            }
            return str;
        }
        // The start cell is the sum of the icon counts of earlier columns; with counts 3,3,3,3,3
        // and rowNum 2 the start is 6 and the result is cells 6, 7 and 8 joined by commas.
        int RowStart = 0;
        for (int i = 0; i < rowNum; i++)
        {
            RowStart += m_IconEachRow[i];
        }
        string temp = string.Empty;
        for (int i = 0; i < m_IconEachRow[rowNum]; i++)
        {
            if (i < (m_IconEachRow[rowNum] - 1))
            {
                temp = temp + m_slotsIcon[RowStart + i] + ",";
            }
            else
            {
                temp += m_slotsIcon[RowStart + i];
            }
        }
        return temp;
    }
    //返回随机图标
    public int F_GetRandomSlotsIcon()
    {
        // Unlike RandSlotsIcon2, this draws from the whole pool with no exclusions; an empty pool
        // makes the modulo throw DivideByZeroException.
        int IconRandIndex = UnityEngine.Random.Range(0, 1000);
        IconRandIndex %= m_iconStyle.Count;
        int result = m_iconStyle[IconRandIndex];
        return result;
    }
    //返回图片资源
    public List<string> F_GetImg(int index)
    {
        // Returns null for an unknown index, so callers must check the result.
        if (m_Imgs.ContainsKey(index))
        {
            return m_Imgs[index];
        }
        return null;
    }
    //------------------------------------------------------向Server发送请求用到的函数---------------------------------
    //前台修改投注
    public void F_SetUseRuleLine(bool isAdd)
    {
        // Cycles the line count: going past m_ruleNum wraps to 1, and going below 1 wraps to
        // m_ruleNum. With 25 rules, 25 plus one gives 1 and 1 minus one gives 25.
        if (isAdd)
        {
            m_lineNum++;
            if (m_lineNum > m_ruleNum)
            {
                m_lineNum = 1;
            }
        }
        else
        {
            m_lineNum--;
            if (m_lineNum <= 0)
            {
                m_lineNum = m_ruleNum;
            }
        }
        costNeedUseInfo();
    }
    public void F_SetSlotsMult(bool isAdd)
    {
        // The level database picks the next or previous bet step, then the cost is recomputed.
        m_selMult = m_ControlMgr.m_DBMgr.m_LvDB.F_ChangeBet(isAdd);
        costNeedUseInfo();
    }
    public void F_SetMaxBet()
    {
        // Max bet also selects every line.
        m_lineNum = m_ruleNum;
        m_selMult = m_ControlMgr.m_DBMgr.m_LvDB.F_SetMaxBet();
        costNeedUseInfo();
    }
    public void F_SetCanUseBet()
    {
        // Asks the level database for a bet it allows with the current line count.
        m_selMult = m_ControlMgr.m_DBMgr.m_LvDB.F_FindCanUseBet(m_lineNum);
        costNeedUseInfo();
    }

    public void F_RandFromServer()
    {
        // Clears per-request state first, so the board is empty until the reply fills it.
        InitSlotsLine();
        // When V_NoviceTips is 0 no request is made. A fixed result is built locally, with its win
        // set to the current cost truncated to an integer, and the spin flag is armed so that
        // RandResult_CallBack accepts it.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0)
        {
            string xml = "<root><result  icons=\"5,2,3,4,5,1,5,4,3,4,3,2,5,1,1\"  win=\"" + ((int)m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost).ToString() + "\"  line=\"5,7,2,75|13,7,2,75|15,7,3,625\"  special=\"\"  plg=\"2000\"  exp=\"0\"  cutexp=\"0\"  /> </root>" ;
            m_IfSpinOnce = true;
            RandResult_CallBack(xml);
        }
        else
        {
            //神经网络兼容
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_Level == 1)
            {
                // Tutorial tracking: when TestInfo is "0" and step 5 is pending, the step is sent
                // once to the event tracker and cleared; level 1 and higher levels use different
                // labels.
                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0")
                {
                    if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep5)
                    {
                        m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep5 = false;
                        m_ControlMgr.m_PhoneHelper.GetEventTrack("4_ClickSpin_N", "TutorialStep", "Tutorial", 1);
                    }
                }
            }
            else if (m_ControlMgr.m_DBMgr.m_LvDB.V_Level > 1)
            {
                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0")
                {
                    if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep5)
                    {
                        m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep5 = false;
                        m_ControlMgr.m_PhoneHelper.GetEventTrack("4_ClickSpin_N", "TutorialStep", "Tutorial_Old", 1);
                    }
                }
            }
            //--
            NetManager.RequestCallbackStringTable newcall = new NetManager.RequestCallbackStringTable(RandResult_CallBack);
            // Request fields: line count, bet, mission id and account id.
            Hashtable table = new Hashtable();
            table.Add("line", m_lineNum);
            table.Add("bet", m_selMult);
            table.Add("sid", m_NowMission.Id);
            table.Add("aid", m_ControlMgr.m_DBMgr.m_LvDB.V_FBAccount);
            // Only one item per spin: the wild item takes precedence over the coin item, and the
            // sent flag is cleared so that the next spin does not repeat it.
            if (m_IfUseWild)
            {
                m_IfUseWild = false;
                table.Add("prop", ((int)EM_ItemType.Wild_Item).ToString());
            }
            else if (m_IfUseCoin)
            {
                m_IfUseCoin = false;
                table.Add("prop", ((int)EM_ItemType.DoubleCoin_Item).ToString());
            }

            //提交选择的免费游戏进行判断
            if (m_FreeSpinSelectType == 0 && m_SendFreeSpinSelect != -1)
            {
                // Sends the selection-list index stored at the chosen position, then clears the
                // pending choice; types 0 and 1 send the same field.
                table.Add("selFree", m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinIndexOne[m_SendFreeSpinSelect].ToString());
                m_SendFreeSpinSelect = -1;
            }
            else if (m_FreeSpinSelectType == 1 && m_SendFreeSpinSelect != -1)
            {
                //提交选择的免费游戏进行判断
                table.Add("selFree", m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.m_SellectFreeSpinIndexOne[m_SendFreeSpinSelect].ToString());
                m_SendFreeSpinSelect = -1;
            }
            if (m_DoubleJackPotIconList.Count > 0 && m_SelectedDoubleJackPot != -1)
            {
                // The double-jackpot choice is sent only for missions configured with
                // double-jackpot icons, and it is used up by sending.
                table.Add("selJackpot", m_SelectedDoubleJackPot.ToString());
                m_SelectedDoubleJackPot = -1;
            }
            // The reply comes back through RandResult_CallBack.
            m_ControlMgr.m_WebHelper.F_PostInfoGetResult("spin", table, newcall, true);
            m_IfSpinOnce = true;
        }
    }

    private int GetDepth(int position, int maxrank, int rank)
    {
        // Returns a negative sort value for an extra reel-strip icon at a position. A rank equal
        // to maxrank gives a fixed value: with 3 icons per column, 5 columns and maxrank 2, that
        // is -31.
        if (rank == maxrank)
        {
            return (-(m_IconInRowCount * m_RowCount * maxrank + 1));

        }
        // Otherwise the value moves toward zero for later columns and lower ranks. For position 7
        // with 3 icons per column: column 2, offset 7 - 6 = 1, depth 5 - 1 - 2 = 2, so rank 1
        // gives -(12 + 1 + 1 + 3) = -17 and rank 0 gives -14.
        int RowIndex = F_GetRowNum(position);
        int temp = 0;
        // Sums the counts of columns 1 to RowIndex; with equal column sizes this equals the start
        // of column RowIndex.
        for (int i = 1; i <= RowIndex; i++)
        {
            temp += m_IconEachRow[i];
        }
        int RowInIndex = position - temp;
        int depth = m_RowCount - 1 - RowIndex;
        return -(depth * m_IconInRowCount * maxrank + RowInIndex + 1 + rank * m_IconInRowCount);
    }

    private void CheckAddIcon(int i)
    {
        int depth = 0;
        // Ranks icons only when the mission configures AddIcon lists. Low icons get rank 1 and are
        // skipped if the position is already mapped. High icons get rank 0 and all others the
        // fixed rank-2 value, both through Add, so the map must be cleared before the board is
        // filled again.
        if (m_SlotsIconNumLow.Count > 0 || m_SlotsIconNumHigh.Count > 0)
        {
            
            if (m_SlotsIconNumLow.Contains(m_slotsIcon[i]))
            {
                if (!m_AddIconDList.ContainsKey(i))
                {
                    depth = GetDepth(i, 2, 1);
                    m_AddIconDList.Add(i, depth);
                }
            }
            else if (m_SlotsIconNumHigh.Contains(m_slotsIcon[i]))
            {
                depth = GetDepth(i, 2, 0);
                m_AddIconDList.Add(i, depth);
            }
            else
            {
                depth = GetDepth(i, 2, 2);
                m_AddIconDList.Add(i, depth);
            }
        }
    }
    //请求Spin成功的返回
    private void RandResult_CallBack(string xml)
    {
        // One-shot guard: only a reply armed by F_RandFromServer is processed, and the flag is
        // cleared before parsing.
        if (m_IfSpinOnce)
        {
            m_IfSpinOnce = false;
        }
        else
        {
            return;
        }
        //重新申请一些数据项
        m_winLine.Clear();
        // Win lists, special lists, the reward style and the per-spin feature state are cleared
        // before parsing, so most features stay off when their attribute is absent.
        m_winPoint.Clear();
        m_winNum.Clear();
        m_winLineList.Clear();
        m_winLineBonus.Clear();
        m_speLine.Clear();
        m_spePoint.Clear();
        m_spePos.Clear();
        m_SlotsResult = EM_RewardStyle.noReward;
        // ResetRewardLine also clears m_IsNewFreeSpin, which the free-spin attributes below can
        // set again.
        ResetRewardLine();
        // The reply replaces whatever document m_xmlDoc held; malformed XML throws here.
        m_xmlDoc.LoadXml(xml);
        Debuger.Log("Spin结果为：" + xml);
        //消费扣除不足
        XmlNode root = m_xmlDoc.SelectSingleNode("root/event");
        // An event node takes the not-enough-money path and returns early.
        if (root != null)
        {
            //查询是否有升级奖金
            root = m_xmlDoc.SelectSingleNode("root/sendCoin");
            if (root != null)
            {
                // Level-up coin text is stored on the web helper and the player's points are set
                // to plg.
                m_ControlMgr.m_WebHelper.V_SendCoinStr = root.Attributes["bonus"].Value;
                long plg = long.Parse(root.Attributes["plg"].Value);
                m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerPoint(plg);
            }
            //检查消息是否是金钱不足
            m_ControlMgr.m_WebHelper.MoneyNotEnoughEvent(xml);
            //费用回收
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint > V_PlayCost && V_FreeSpinNum == 0)
            {
                // Outside free spins, and when points exceed the cost, the cost truncated to an
                // integer is passed to F_ChangePlayerPoint; a cost of 12.5 passes 12.
                m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPoint((long)V_PlayCost);
            }
            // The board was emptied by F_RandFromServer, so it is filled randomly before listeners
            // are told the result is ready.
            stuffSlotsIcon2();
            m_IsMoneyNotCanSpin = true;
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.slotsResultOk, null, null);
            return;
        }
        root = m_xmlDoc.SelectSingleNode("root/sendCoin");
        if (root != null)
        {
            // A sendCoin node with a normal result only stores the bonus text and sets
            // m_SendCoinWithoutBuy.
            m_ControlMgr.m_WebHelper.V_SendCoinStr = root.Attributes["bonus"].Value;
            m_SendCoinWithoutBuy = true;
        }
        //得到中奖结果消费记录
        root = m_xmlDoc.SelectSingleNode("root/result");
        if (root != null)
        {
			// Tutorial step 6 is tracked once, like step 5 in F_RandFromServer, and TestInfo then
			// becomes "1", so neither step is sent again.
			if(m_ControlMgr.m_DBMgr.m_LvDB.V_Level == 1)
			{
				//神经网络兼容
				if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0")
				{
					if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep6)
					{
						m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep6 = false;
						m_ControlMgr.m_PhoneHelper.GetEventTrack("5_SpinResult_N", "TutorialStep", "Tutorial", 1);
						m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo = "1";
					}
				}
			}else if(m_ControlMgr.m_DBMgr.m_LvDB.V_Level > 1)
			{
				if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo == "0")
				{
					if (m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep6)
					{
						m_ControlMgr.m_DBMgr.m_SettingDB.V_TestSttep6 = false;
						m_ControlMgr.m_PhoneHelper.GetEventTrack("5_SpinResult_N", "TutorialStep", "Tutorial_Old", 1);
						m_ControlMgr.m_DBMgr.m_SettingDB.V_TestInfo = "1";
					}
				}
			}
            //--
            //设置中奖值
            m_lastWin = float.Parse(root.Attributes["win"].Value, CultureInfo.InvariantCulture);
            // props holds ";"-separated "type:value" entries. Each entry takes one from the stored
            // count of that prop type. A wild item's value is a comma list of positions, so
            // "T:3,7" with T the wild type fills m_UseWildResult with 3 and 7; a double-coin value
            // is one integer.
            if (root.Attributes["props"] != null)
            {
                m_IfWildProp = false;
                m_UseWildResult.Clear();
                m_UseDoubleCoinResult = 0;
                string[] tempstr_1 = root.Attributes["props"].Value.Split(';');
                string[] tempstr_2;
                string[] tempstr_3;
                foreach (string s in tempstr_1)
                {
                    tempstr_2 = s.Split(':');
                    int type = int.Parse(tempstr_2[0]);
                    m_ControlMgr.m_DBMgr.m_LvDB.F_SetmPropNum(type, -1);
                    if (type == (int)EM_ItemType.Wild_Item)
                    {
                        tempstr_3 = tempstr_2[1].Split(',');
                        foreach (string s2 in tempstr_3)
                        {
                            m_UseWildResult.Add(int.Parse(s2));
                        }
                        m_IfWildProp = true;
                    }
                    else if (type == (int)EM_ItemType.DoubleCoin_Item)
                    {
                        m_UseDoubleCoinResult = int.Parse(tempstr_2[1]);
                    }
                }
            }
            else
            {
                m_IfWildProp = false;
                m_UseWildResult.Clear();
                m_UseDoubleCoinResult = 0;
            }
            // Drop-prop state is zeroed on every result, whether or not drop_props is present.
            if (root.Attributes["drop_props"] != null)
            {
                m_IfStartAddProp = false;
                m_IfGuidProp = false;
                m_AddPropType = 0;
                m_AddPropValue = 0;
            }
            else
            {
                m_IfStartAddProp = false;
                m_IfGuidProp = false;
                m_AddPropType = 0;
                m_AddPropValue = 0;
            }
            // A win above ten times the cost posts the win and the win-to-cost ratio to the
            // leaderboards; a cost of 50 and a win of 600 post 600 and 12.
            if (m_lastWin > m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost * 10f)
            {
                m_ControlMgr.m_GoogleServerHelper.F_SetLeaderBoardsValue
                (
                    GoogleServerHelper.EM_AchievementsId.BestWin,
                    (long)m_lastWin
                );
                m_ControlMgr.m_GoogleServerHelper.F_SetLeaderBoardsValue
                (
                    GoogleServerHelper.EM_AchievementsId.BestWinRatio,
                    (long)(m_lastWin / m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost)
                );
            }
            //读取常规中奖结果单线
            if (!string.IsNullOrEmpty(root.Attributes["line"].Value))
            {
                // line holds "|"-separated "lineId,icon,count[,bonus]" entries. Id 0 entries list
                // positions joined by "_" in the third field, so "0,9,3_4_5,120" stores positions
                // "3,4,5", count 3 and bonus "120". Other ids, such as "12,4,3", store count 3 and
                // add a bonus only when a fourth field exists.
                string[] temp = root.Attributes["line"].Value.Split('|');
                for (int i = 0; i < temp.Length; i++)
                {
                    string[] inTemp = temp[i].Split(',');
                    //是否有
                    if (int.Parse(inTemp[0]) == 0)
                    {
                        m_winLine.Add(int.Parse(inTemp[0]));
                        m_winPoint.Add(int.Parse(inTemp[1]));
                        string tempicon = inTemp[2].Replace("_", ",");
                        string[] tempString2 = tempicon.Split(',');
                        m_winNum.Add(tempString2.Length);
                        m_winLineList.Add(tempicon);
                        if (inTemp.Length > 3)
                        {
                            m_winLineBonus.Add(inTemp[3]);
                        }
                        else
                        {
                            m_winLineBonus.Add("0");
                        }
                    }
                    else
                    {
                        m_winLine.Add(int.Parse(inTemp[0]));
                        m_winPoint.Add(int.Parse(inTemp[1]));
                        m_winNum.Add(int.Parse(inTemp[2]));
                        if (inTemp.Length > 3)
                        {
                            m_winLineBonus.Add(inTemp[3]);
                        }
                    }

                }
                // More than one entry means a multi-line win; a single entry is a plain gold win.
                if (temp.Length > 1)
                {
                    m_SlotsResult = EM_RewardStyle.multiGoldReward;
                }
                else
                {
                    m_SlotsResult = EM_RewardStyle.goldReward;
                }
            }
            if (!string.IsNullOrEmpty(root.Attributes["special"].Value))
            {
                Debuger.LogWarning("发现特殊中奖，特殊中奖为：" + root.Attributes["special"].Value);
                //读取特殊中奖结果单线
                //sp="2,3172_7_1_2_7_4,7_4,3,13_0.00|1,11828_14_2_3_12_17_4_0_11_1_11_1_6,17_4_11,11,put_14,14_16_10.00"
                string[] tempArray = root.Attributes["special"].Value.Split('|');
                // With two or more entries only the first two are used, ordered so that the entry
                // whose icon field equals icon_Bonus is stored first.
                if (tempArray.Length >= 2)
                {
                    string[] arrSort = tempArray[0].Split(',');
                    if (int.Parse(arrSort[1]) == (int)EM_SoltsIconInfo.icon_Bonus)
                    {
                        SplitSpecWinStr(tempArray[0]);
                        SplitSpecWinStr(tempArray[1]);
                    }
                    else
                    {
                        SplitSpecWinStr(tempArray[1]);
                        SplitSpecWinStr(tempArray[0]);
                    }
                }
                else if (tempArray.Length > 0)
                {
                    SplitSpecWinStr(tempArray[0]);
                }
                else
                {
                    Debuger.LogError("特殊中奖字串为空");
                }
                // Special wins upgrade the style: no reward becomes SpecialReward and a gold win
                // becomes goldAndSpecial, while m_Speconce marks that a special display is due.
                if (m_SlotsResult == EM_RewardStyle.noReward)
                {
                    m_SlotsResult = EM_RewardStyle.SpecialReward;
                }
                else
                {
                    m_SlotsResult = EM_RewardStyle.goldAndSpecial;
                }
                m_Speconce = true;
            }
            // Points and experience are synced only when V_NoviceTips is 1; plg's Value is read
            // directly, so the attribute must be present then.
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
            {
                if (!string.IsNullOrEmpty(root.Attributes["plg"].Value))
                {
                    long temp = long.Parse(root.Attributes["plg"].Value);
                    if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint != temp)
                    {
                        m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerPoint(temp);
                    }
                }
                //等级经验增加
                if (root.Attributes["isLvlUp"] != null)
                {
                    // A level-up calls four level-database refreshes instead of applying exp and
                    // cutexp.
                    m_ControlMgr.m_DBMgr.m_LvDB.F_GetUserCanLevelUp();
                    m_ControlMgr.m_DBMgr.m_LvDB.F_GetUserCollect(0);
                    m_ControlMgr.m_DBMgr.m_LvDB.F_GetUserDayBonusNew2();
                    m_ControlMgr.m_DBMgr.m_LvDB.F_GetVideo777Info();
                }
                else if (root.Attributes["exp"] != null)
                {
                    long nowExp = long.Parse(root.Attributes["exp"].Value);
                    long cutExp = long.Parse(root.Attributes["cutexp"].Value);
                    if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
                    {
                        m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerExp(nowExp, cutExp);
                    }
                }
            }
            //得到免费周转结果
            int tempfree = 0;
            // free carries the remaining count. A rise above the stored count marks a new round,
            // and a reply without free sets the remaining count to 0.
            if (root.Attributes["free"] != null)
            {
                tempfree = int.Parse(root.Attributes["free"].Value);
                if (tempfree > m_NowMission.FreeTime)
                {
                    m_IsNewFreeSpin = true;
                }
                m_NowMission.FreeTime = tempfree;
            }
            else
            {
                m_IsNewFreeSpin = false;
                m_NowMission.FreeTime = 0;
            }
            // The start flag is set here but never cleared here; only the freerst end branch below
            // or a new mission clears it.
            if (tempfree > 0)
            {
                m_IsStartFreeSpin = true;
                m_NowMission.FreeTime = tempfree;
            }
            // newfree resets the round total and bonus. When it is absent m_IsNewFreeSpin is
            // cleared, even if free rose above, so after this only selfree or a low turntable
            // result can set it again.
            if (root.Attributes["newfree"] != null)
            {
                m_FreeNewNum = int.Parse(root.Attributes["newfree"].Value);
                m_NowMission.FreeAll = m_FreeNewNum;
                m_NowMission.FreeBonusAll = 0;
                m_IsNewFreeSpin = true;
            }
            else
            {
                m_FreeNewNum = 0;
                m_IsNewFreeSpin = false;
            }
            //先写有新的免费周游所有结算
            //检查是否有自选免费游戏
            if (root.Attributes["selfree"] != null)//selfree="1_0_4,2_5_2,3_10_2"
            {
                // selfree holds comma-separated "index_bonus_count" triples that are appended to
                // the mission's selection lists; "1_0_4,2_5_2" adds indexes 1 and 2, bonuses 0 and
                // 5 and counts 4 and 2. The new-round flag is set as well.
                m_IsSellectFreeSpin = true;
                //开启临时免费游戏
                m_IsNewFreeSpin = true;
                string[] TempSpin = root.Attributes["selfree"].Value.Split(',');
                foreach (string s in TempSpin)
                {
                    string[] inTemp = s.Split('_');
                    m_NowMission.m_SellectFreeSpinIndexOne.Add(int.Parse(inTemp[0]));
                    m_NowMission.m_SellectFreeSpinBonusOne.Add(int.Parse(inTemp[1]));
                    m_NowMission.m_SellectFreeSpinNumOne.Add(int.Parse(inTemp[2]));

                }
            }
            else
            {
                m_IsSellectFreeSpin = false;
                m_NowMission.m_SellectFreeSpinIndexOne.Clear();
                m_NowMission.m_SellectFreeSpinBonusOne.Clear();
                m_NowMission.m_SellectFreeSpinNumOne.Clear();
            }
            // freebet and multiply default to 0 when absent; a SpinWin play entry later in the
            // reply can overwrite m_FreeBet.
            if (root.Attributes["freebet"] != null)
            {
                m_FreeBet = int.Parse(root.Attributes["freebet"].Value);
            }
            else
            {
                m_FreeBet = 0;
            }
            if (root.Attributes["multiply"] != null)
            {
                m_Multiply = int.Parse(root.Attributes["multiply"].Value);
            }
            else
            {
                m_Multiply = 0;
            }
            // freerst is "spins,win". If no spins remain, the round ends: the flags switch to
            // ended, the totals go to the mission and locked wilds are released. Otherwise only
            // the running totals are updated; "10,350.5" stores 10 spins and 350.5 coins.
            if (root.Attributes["freerst"] != null)
            {
                if (m_NowMission.FreeTime == 0)
                {
                    m_NowMission.FreeTime = 0;
                    m_IsEndFreeSpin = true;
                    m_IsStartFreeSpin = false;
                    m_IsNewFreeSpin = false;
                    string[] temp = root.Attributes["freerst"].Value.Split(',');
                    m_FreeEndAllNum = int.Parse(temp[0]);
                    m_FreeEndWin = float.Parse(temp[1], CultureInfo.InvariantCulture);
                    m_NowMission.FreeAll = m_FreeEndAllNum;
                    m_NowMission.FreeBonusAll = m_FreeEndWin;
                    CleanAllLockWild();
                }
                else
                {
                    string[] temp = root.Attributes["freerst"].Value.Split(',');
                    m_FreeEndAllNum = int.Parse(temp[0]);
                    m_FreeEndWin = float.Parse(temp[1], CultureInfo.InvariantCulture);
                    m_NowMission.FreeAll = m_FreeEndAllNum;
                    m_NowMission.FreeBonusAll = m_FreeEndWin;
                }
                m_ControlMgr.m_GoogleServerHelper.F_AddAchievement(GoogleServerHelper.EM_AchievementsId.freeSpin10);
            }
            //查询当前是否是免费的周游中
            m_InFreeSpin = false;
            // By precedence this reads as (remaining > 0 and not new) or ended or (new and
            // remaining >= granted). With 8 remaining after newfree 10 it is false, and with 10
            // remaining after newfree 10 it is true.
            if (m_NowMission.FreeTime > 0 && !(m_IsNewFreeSpin) || m_IsEndFreeSpin || (m_IsNewFreeSpin && m_NowMission.FreeTime >= m_FreeNewNum))
            {
                m_InFreeSpin = true;
            }
            //检查有没有小游戏
            if (root.Attributes["game"] != null)
            {
                // game holds the mini-game id stored in the mission; V_IsLeftMiniGame later
                // reports it once.
                m_ControlMgr.m_GoogleServerHelper.F_AddAchievement(GoogleServerHelper.EM_AchievementsId.bonusGame10);
                m_IsStartMiniGame = true;
                m_NowMission.MiniGame = int.Parse(root.Attributes["game"].Value);
            }
            //最大图标特殊提示判断
            for (int i = 0; i < m_winNum.Count; i++)
            {
                //连线优先
                if (m_winLine[i] == 0)
                {
                    // For id 0 lines the last listed position decides: above 11 means the line
                    // reaches cells 12 to 14, the fifth column of a three-per-column layout. Other
                    // lines need a count of 5. Both cases are skipped while BigAdmin3_3 keys
                    // exist.
                    string[] temp = m_winLineList[i].Split(',');
                    //最高分等级5，且未进行最大尺寸图标控制
                    if (int.Parse(temp[temp.Length - 1]) > 11 && m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminInfoKeys.Count == 0)
                    {
                        m_IsMaxNumIconShow = true;
                    }
                }
                else if (m_winNum[i] == 5 && m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminInfoKeys.Count == 0) //没有最大尺寸图标控制
                {
                    m_IsMaxNumIconShow = true;
                }
            }
            if (root.Attributes["isWildCh"] != null)
            {
                // isWildCh is "positions" or "positions_columns". Positions go to
                // m_ChangeWildIndex sorted ascending, and the second part, if any, goes to
                // m_ChangeWildRow; "9,3_2" stores positions 3 and 9 and column 2.
                m_IsChangeWild = true;
                //6,9_2   中前逗号前面为变为Wild的图标数，2为配置表BigPlay中的id
                //1,2,3,4,5_2_3 变身 五个图标在id为2的变化基础上添加宽度为3图标数量的列表
                string[] temp = root.Attributes["isWildCh"].Value.Split('_');
                string[] temp2 = temp[0].Split(',');
                if (temp.Length > 1)
                {
                    string[] temp3 = temp[1].Split(',');
                    for (int i = 0; i < temp3.Length; i++)
                    {
                        m_ChangeWildRow.Add(int.Parse(temp3[i]));
                    }
                    for (int i = 0; i < temp2.Length; i++)
                    {
                        m_ChangeWildIndex.Add(int.Parse(temp2[i]));
                    }
					m_ChangeWildIndex.Sort();
                }
                else
                {
                    for (int i = 0; i < temp2.Length; i++)
                    {
                        m_ChangeWildIndex.Add(int.Parse(temp2[i]));
                    }
					m_ChangeWildIndex.Sort();
                }

            }
            if (root.Attributes["isSymbol"] != null)
            {
                string[] temp = root.Attributes["isSymbol"].Value.Split('_');
                // isSymbol is "type_index"; the comb movie flag is set only if the mission lists
                // CombBlock among its required movies.
                m_BlockType = (EM_IconBlockType)int.Parse(temp[0]);
                m_BlockIconIndex = int.Parse(temp[1]);
                if (m_NowMission.requireMovie.Contains(EM_PlayMovieTrigger.CombBlock))
                {
                    m_IsPlayCombMovie = true;
                }
                else
                {
                    m_IsPlayCombMovie = false;
                }
            }
            else
            {
                m_BlockType = EM_IconBlockType.None;
            }
            if (root.Attributes["isCombi"] != null)
            {
                string[] temp = root.Attributes["isCombi"].Value.Split('_');
                // isCombi needs at least six "_" fields; "1_3_3_4_0_2" gives video mode 1, the 3x3
                // admin type, index 4 and index type 2. Other size and count values leave the
                // admin type as it was.
                m_BigIconVideo = int.Parse(temp[0]);
                if (int.Parse(temp[1]) == 3 && int.Parse(temp[2]) >= 3)
                {
                    m_BigIconAdminType = EM_BigAdminType.BigIcon3x3;
                }
                m_BigIconAdminIndex = int.Parse(temp[3]);
                m_BigIconAdminIndexType = int.Parse(temp[5]);
            }
            // Lock positions are applied only when the reply also has freerst and spins remain.
            if (root.Attributes["isLock"] != null && root.Attributes["freerst"] != null && m_NowMission.FreeTime > 0)
            {
                CheckLockWild(root.Attributes["isLock"].Value);
            }
            if (root.Attributes["isExpWild"] != null)
            {
                // Expanding-wild positions; a start copy is kept apart from the working value.
                V_StandWildPos = root.Attributes["isExpWild"].Value;
                V_StartStandWildPos = V_StandWildPos;
            }
            if (root.Attributes["ExpwildMul"] != null)
            {
                V_StandWildRate = int.Parse(root.Attributes["ExpwildMul"].Value);
            }
            else
            {
                V_StandWildRate = 1;
            }
            if (root.Attributes["isToCh"] != null)
            {
                V_FreeSpinAniPos = root.Attributes["isToCh"].Value;
            }

            //重写SLOTSICON
            if (root.Attributes["icons"] != null)
            {
                // icons overwrites the board cell by cell in reply order and records depths; cells
                // past the list keep 0 from InitSlotsLine.
                string[] temp = root.Attributes["icons"].Value.Split(',');
                m_AddIconDList.Clear();
                m_AddIconOnce.Clear();
                for (int i = 0; i < temp.Length; i++)
                {
                    m_slotsIcon[i] = int.Parse(temp[i]);
                    CheckAddIcon(i);
                }   
                // Runs after the board is written, because it rewrites cells that hold configured
                // long icons.
                CheckSpecAndShow2();
            }
            else
            {
                // Without an icons attribute the empty board is filled randomly.
                stuffSlotsIcon2();
            }
            if (root.Attributes["wildMultiply"] != null)
            {
                m_MutliWild = int.Parse(root.Attributes["wildMultiply"].Value);
            }
            else
            {
                m_MutliWild = 1;
            }
            if (root.Attributes["wildMulIcon"] != null)
            {
                m_MutliHighValue = int.Parse(root.Attributes["wildMulIcon"].Value);
            }
            else
            {
                m_MutliHighValue = 0;
            }

            // isReveal is "positions_iconText"; "2,5_7" gives positions 2 and 5 and icon text "7".
            if (root.Attributes["isReveal"] != null)
            {
                string[] revealArr = root.Attributes["isReveal"].Value.Split('_');
                m_RevealList.Clear();
                string[] revealArr2 = revealArr[0].Split(',');
                foreach (string s in revealArr2)
                {
                    m_RevealList.Add(int.Parse(s));
                }
                m_RevealIconIndex = revealArr[1];
                m_IfReveal = true;
            }
            else
            {
                m_RevealList.Clear();
                m_RevealIconIndex = string.Empty;
                m_IfReveal = false;
            }
            if (root.Attributes["play"] != null)
            {
                // play holds ";"-separated "type:payload" entries handled by type, and an empty
                // payload turns that feature off. It is parsed after icons, so handlers that scan
                // the board see this spin's icons.
                string[] PlayTemp = root.Attributes["play"].Value.Split(';');
                foreach (string s in PlayTemp)
                {
                    string[] PlayTemp2 = s.Split(':');
                    int playType = int.Parse(PlayTemp2[0]);
                    switch ((EM_NewPlayType)playType)
                    {
                        case EM_NewPlayType.MiddleBigIcon:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // MiddleBigIcon payload "ids_flag": ids are kept as text and a
                                // flag of 1 marks an event.
                                string[] middleIconBigEvent = PlayTemp2[1].Split('_');
                                m_MiddleBigIconList.Clear();
                                string[] middleIconBigEvent2 = middleIconBigEvent[0].Split(',');
                                foreach (string s2 in middleIconBigEvent2)
                                {
                                    m_MiddleBigIconList.Add(s2);
                                }
                                m_IfMiddleBigIconEvent = int.Parse(middleIconBigEvent[1]) == 1 ? true : false;
                                m_IfMiddleBigIcon = true;
                            }
                            else
                            {
                                m_MiddleBigIconList.Clear();
                                m_IfMiddleBigIconEvent = false;
                                m_IfMiddleBigIcon = false;
                            }
                            break;
                        case EM_NewPlayType.FreeSpinAdd:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // FreeSpinAdd payload "positions_count". The positions are also
                                // stored as a special win with line id 0 and icon id 13, so
                                // "4,9_3" builds "0,13,4_9" and records 3 extra spins.
                                string[] FreeSpinAddEvent = PlayTemp2[1].Split('_');
                                m_FreeSpinAddList.Clear();
                                string[] FreeSpinAddEvent2 = FreeSpinAddEvent[0].Split(',');
                                foreach (string s2 in FreeSpinAddEvent2)
                                {
                                    m_FreeSpinAddList.Add(int.Parse(s2));
                                }
                                m_FreeSpinAddNum = int.Parse(FreeSpinAddEvent[1]);
                                m_IfFreeSpinAdd = true;

                                //FreeSpinAdd特殊显示
                                string tempStr = "0,13,";
                                for (int i = 0; i < m_FreeSpinAddList.Count; i++)
                                {
                                    tempStr += m_FreeSpinAddList[i].ToString();
                                    if (i < m_FreeSpinAddList.Count - 1)
                                    {
                                        tempStr += "_";
                                    }
                                }
                                SplitSpecWinStr(tempStr);
                                if (m_SlotsResult == EM_RewardStyle.noReward)
                                {
                                    m_SlotsResult = EM_RewardStyle.SpecialReward;
                                }
                                else
                                {
                                    m_SlotsResult = EM_RewardStyle.goldAndSpecial;
                                }
                                m_Speconce = true;
                            }
                            else
                            {
                                m_FreeSpinAddList.Clear();
                                m_FreeSpinAddNum = 0;
                                m_IfFreeSpinAdd = false;
                            }

                            break;
                        case EM_NewPlayType.CompassWild:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                m_IfCompassWild = true;
                                m_CompassWildEndPos.Clear();
                                // CompassWild payload "start_direction_ends"; "7_2_6,8" gives
                                // start 7, direction 2 and end positions 6 and 8.
                                string[] CompassWildArr = PlayTemp2[1].Split('_');
                                m_CompassWildStartPos = int.Parse(CompassWildArr[0]);
                                m_CompassWildDir = int.Parse(CompassWildArr[1]);
                                string[] CompassWildArr2 = CompassWildArr[2].Split(',');
                                foreach (string s2 in CompassWildArr2)
                                {
                                    m_CompassWildEndPos.Add(int.Parse(s2));
                                }
                            }
                            else
                            {
                                m_IfCompassWild = false;
                                m_CompassWildStartPos = 0;
                                m_CompassWildDir = 0;
                                m_CompassWildEndPos.Clear();
                            }
                            break;
                        case EM_NewPlayType.TurntableScattar:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                m_TurntableScattarList.Clear();
                                // TurntableScattar payload "result_values". A result of 3 or more
                                // marks the scatter turntable. A lower result starts a new
                                // free-spin round and adds a special win listing every
                                // icon_Scatter cell on the board, such as "0,13,1_10" for cells 1
                                // and 10.
                                string[] ScattarArr = PlayTemp2[1].Split('_');
                                m_TurntableScattarResult = int.Parse(ScattarArr[0]);
                                if (m_TurntableScattarResult >= 3)
                                {
                                    m_IfTurntableScattar = true;
                                }
                                else
                                {
                                    m_IfTurntableFreeSpin = true;
                                    m_IsNewFreeSpin = true;
                                    string tempStr = "0,13,";
                                    List<int> templist = new List<int>();
                                    for (int i = 0; i < m_slotsIcon.Count; i++)
                                    {
                                        if (m_slotsIcon[i] == (int)EM_SoltsIconInfo.icon_Scatter)
                                        {
                                            templist.Add(i);
                                        }
                                    }
                                    for (int i = 0; i < templist.Count; i++)
                                    {
                                        tempStr += templist[i].ToString();
                                        if (i < templist.Count - 1)
                                        {
                                            tempStr += "_";
                                        }
                                    }
                                    SplitSpecWinStr(tempStr);
                                    if (m_SlotsResult == EM_RewardStyle.noReward)
                                    {
                                        m_SlotsResult = EM_RewardStyle.SpecialReward;
                                    }
                                    else
                                    {
                                        m_SlotsResult = EM_RewardStyle.goldAndSpecial;
                                    }
                                    m_Speconce = true;
                                }
                                // The part after the underscore is read in both branches, so it
                                // must be present.
                                string[] ScattarArr2 = ScattarArr[1].Split(',');
                                foreach (string s2 in ScattarArr2)
                                {
                                    m_TurntableScattarList.Add(int.Parse(s2));
                                }
                            }
                            else
                            {
                                m_IfTurntableScattar = false;
                                m_IfTurntableFreeSpin = false;
                                m_TurntableScattarResult = 0;
                                m_TurntableScattarList.Clear();

                            }
                            break;
                        case EM_NewPlayType.TurntableScattar2:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                m_TurntableScattarList.Clear();
                                // TurntableScattar2 uses the same format but never starts free
                                // spins.
                                string[] ScattarArr = PlayTemp2[1].Split('_');
                                m_TurntableScattarResult = int.Parse(ScattarArr[0]);
                                if (m_TurntableScattarResult >= 3)
                                {
                                    m_IfTurntableScattar = true;
                                }
                                else
                                {
                                    m_IfTurntableScattar = false;
                                }
                                string[] ScattarArr2 = ScattarArr[1].Split(',');
                                foreach (string s2 in ScattarArr2)
                                {
                                    m_TurntableScattarList.Add(int.Parse(s2));
                                }
                            }
                            else
                            {
                                m_IfTurntableScattar = false;
                                m_IfTurntableFreeSpin = false;
                                m_TurntableScattarResult = 0;
                                m_TurntableScattarList.Clear();

                            }
                            break;
                        case EM_NewPlayType.IconWild:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                m_IsChangeWild2 = true;
                                // IconWild and IconWild2 share the format "positions_icon" and
                                // fill the same fields; positions are appended, after
                                // ResetRewardLine has already cleared the list for this reply.
                                string[] temp = PlayTemp2[1].Split('_');
                                string[] temp2 = temp[0].Split(',');
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    m_ChangeWildIndex2.Add(int.Parse(temp2[i]));
                                }
                                m_ChangeWildIndex2.Sort();
                                m_ChangeWildIcon2 = int.Parse(temp[1]);
                            }
                            else
                            {
                                m_IsChangeWild2 = false;
                                m_ChangeWildIndex2.Clear();
                                m_ChangeWildIcon2 = 0;

                            }
                            break;
                        case EM_NewPlayType.IconWild2:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                m_IsChangeWild2 = true;
                                string[] temp = PlayTemp2[1].Split('_');
                                string[] temp2 = temp[0].Split(',');
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    m_ChangeWildIndex2.Add(int.Parse(temp2[i]));
                                }
                                m_ChangeWildIndex2.Sort();
                                m_ChangeWildIcon2 = int.Parse(temp[1]);
                            }
                            else
                            {
                                m_IsChangeWild2 = false;
                                m_ChangeWildIndex2.Clear();
                                m_ChangeWildIcon2 = 0;

                            }
                            break;
                        case EM_NewPlayType.BigRankWild:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                m_IsBigRankWild = true;
                                // BigRankWild payload "positions_icon"; "12,3_8" stores positions
                                // 3 and 12 and icon 8.
                                string[] temp = PlayTemp2[1].Split('_');
                                string[] temp2 = temp[0].Split(',');
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    m_BigRankWildIndex.Add(int.Parse(temp2[i]));
                                }
                                m_BigRankWildIndex.Sort();
                                m_BigRankWildIcon = int.Parse(temp[1]);
                            }
                            else
                            {
                                m_IsBigRankWild = false;
                                m_BigRankWildIndex.Clear();
                                m_BigRankWildIcon = 0;

                            }
                            break;
                        case EM_NewPlayType.HotSymBol:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // HotSymBol payload "time_icon_percent_positions_bonus". With the
                                // position field empty the bonus is 0; otherwise the positions and
                                // bonus are stored and the one-spin hit flag is set. A HotSymbol
                                // event is sent for every non-empty payload.
                                string[] temp = PlayTemp2[1].Split('_');
                                if (!m_IfHotSymbol)
                                {
                                    m_IfHotSymbol = true;
                                }
                                if (m_IfHotSymbol)
                                {
                                    m_HotSymbolTime = int.Parse(temp[0]);
                                    m_HotSymbolIcon = int.Parse(temp[1]);
                                    m_HotSymbolPos.Clear();
                                    m_HotSymbolBonusPer = float.Parse(temp[2], CultureInfo.InvariantCulture);
                                    if (temp[3] == string.Empty)
                                    {
                                        m_HotSymbolBonus = 0f;
                                    }
                                    else
                                    {
                                        string[] temp2 = temp[3].Split(',');
                                        foreach (string s2 in temp2)
                                        {
                                            m_HotSymbolPos.Add(int.Parse(s2));
                                        }
                                        m_HotSymbolBonus = float.Parse(temp[4], CultureInfo.InvariantCulture);
                                        m_IfHotSymbolOnce = true;
                                    }
                                    m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.HotSymbol, null, null);
                                }
                                else
                                {
                                    m_IfHotSymbolOnce = false;
                                    m_HotSymbolTime = 0;
                                    m_HotSymbolBonusPer = 0f;
                                    m_HotSymbolIcon = 0;
                                    m_HotSymbolPos.Clear();
                                    m_HotSymbolBonus = 0f;
                                }
                            }
                            else
                            {
                                m_HotSymbolTime = 0;
                                m_HotSymbolBonusPer = 0f;
                                m_HotSymbolIcon = 0;
                                m_HotSymbolPos.Clear();
                                m_HotSymbolBonus = 0f;

                            }
                            break;
                        case EM_NewPlayType.SpinWin:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // SpinWin overrides the freebet value read earlier in the reply.
                                m_FreeBet = int.Parse(PlayTemp2[1]);
                            }
                            else
                            {
                                m_FreeBet = 0;
                            }
                            break;
                        case EM_NewPlayType.PositionBonus:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // PositionBonus payload "positions_total"; "2,7,12_30" gives three
                                // positions and 10 per position. An empty position field clears
                                // the bonus values.
                                string[] temp = PlayTemp2[1].Split('_');
                                m_PositionBonusPos.Clear();
                                if (temp[0] == string.Empty)
                                {
                                    m_IfPositionBonusOnce = false;
                                    m_PositionBonusBonus = 0f;
                                    m_PositionBonusBonusOne = 0f;
                                }
                                else
                                {
                                    string[] temp2 = temp[0].Split(',');
                                    foreach (string s2 in temp2)
                                    {
                                        m_PositionBonusPos.Add(int.Parse(s2));
                                    }
                                    m_PositionBonusBonus = float.Parse(temp[1], CultureInfo.InvariantCulture);
                                    m_IfPositionBonusOnce = true;
                                    m_PositionBonusBonusOne = m_PositionBonusBonus / m_PositionBonusPos.Count;
                                }
                            }
                            else
                            {
                                m_IfPositionBonusOnce = false;
                                m_PositionBonusPos.Clear();
                                m_PositionBonusBonus = 0f;
                                m_PositionBonusBonusOne = 0f;

                            }
                            break;
                        case EM_NewPlayType.Respin:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                m_RespinAnim.Clear();
                                // Respin payload "num_all_groups", with groups "column-positions"
                                // separated by "|". "1_3_0-0,1|2-6,7" sets num 1, all 3 and
                                // animations {0: [0,1], 2: [6,7]}, and fires the Respin event with
                                // 2 because num is below 2. Column keys must not repeat, since
                                // Dictionary.Add is used.
                                string[] temp = PlayTemp2[1].Split('_');
                                m_RespinNum = int.Parse(temp[0]);
                                m_RespinAll = int.Parse(temp[1]);
                                if (m_RespinNum < 2)
                                {
                                    m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.Respin, 2, null);
                                }
                                string[] temp2 = temp[2].Split('|');
                                foreach (string s2 in temp2)
                                {
                                    int IndexRow;
                                    List<int> listTemp = new List<int>();
                                    string[] inTemp = s2.Split('-');
                                    IndexRow = int.Parse(inTemp[0]);
                                    string[] inTemp2 = inTemp[1].Split(',');
                                    foreach (string s3 in inTemp2)
                                    {
                                        listTemp.Add(int.Parse(s3));
                                    }
                                    m_RespinAnim.Add(IndexRow, listTemp);
                                }
                                m_IfRespin = true;
                            }
                            else
                            {
                                m_IfRespin = false;
                                m_RespinNum = -1;
                                m_RespinAll = 0;
                                m_RespinAnim.Clear();

                            }
                            break;
                        case EM_NewPlayType.GeniesCollect:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // GeniesCollect payload "positions_count_target_flag". The server
                                // count is only compared with m_IconNowNum. When they differ and
                                // positions exist, the positions are added and the total wraps at
                                // the target: 8 held plus 3 new with target 10 gives 11, stored as
                                // 1. With flag 1, reaching the target marks completion; otherwise
                                // it marks a partial bonus.
                                string[] temp = PlayTemp2[1].Split('_');
                                string[] temp2 = temp[0].Split(',');
                                int TempNum = (int)float.Parse(temp[1], CultureInfo.InvariantCulture);
                                m_IconFullNum = int.Parse(temp[2]);
                                m_IfGetMiniGame = temp[3] == "1" ? true : false;
                                if (m_IfGetMiniGame)
                                {
                                    if (temp[0] != string.Empty)
                                    {
                                        if (m_IconNowNum + temp2.Length >= m_IconFullNum)
                                        {
                                            m_IfGetDiamondBonus = true;
                                            m_IfGetDiamondBonus2 = false;
                                        }
                                        else
                                        {
                                            m_IfGetDiamondBonus = false;
                                            m_IfGetDiamondBonus2 = true;
                                        }
                                    }
                                    else
                                    {
                                        m_IfGetDiamondBonus = false;
                                        m_IfGetDiamondBonus2 = true;
                                    }

                                    if (m_SlotsResult == EM_RewardStyle.noReward)
                                    {
                                        m_SlotsResult = EM_RewardStyle.SpecialReward;
                                    }
                                    else
                                    {
                                        m_SlotsResult = EM_RewardStyle.goldAndSpecial;
                                    }
                                }
                                else
                                {
                                    m_IfGetDiamondBonus = false;
                                    m_IfGetDiamondBonus2 = false;
                                }
                                if (m_IconNowNum != TempNum)
                                {
                                    if (temp[0] != string.Empty)
                                    {
                                        m_DiamondList.Clear();
                                        foreach (string s2 in temp2)
                                        {
                                            m_DiamondList.Add(int.Parse(s2));
                                        }
                                        m_IfGetDiamond = true;
                                        m_IconNowNum += temp2.Length;
                                        if (m_IconNowNum >= m_IconFullNum)
                                        {
                                            m_IconNowNum -= m_IconFullNum;
                                        }
                                    }
                                    else
                                    {
                                        m_IfGetDiamond = false;
                                    }

                                }
                                else
                                {
                                    m_IfGetDiamond = false;
                                }
                                // The bonus and collected values are reset after every non-empty
                                // payload.
                                if (m_IconFullNum != 0)
                                {
                                    m_IconFullNumOld = m_IconFullNum;
                                }
                                m_IconBonus = 0;
                                m_IconColl = 0;
                            }
                            break;
                        case EM_NewPlayType.WalletBar:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // WalletBar payload has seven "_" fields: icon, positions, bonus
                                // text, count, target, bonus value and collected. A collected
                                // value above 0 marks the bonus. Positions are taken when the
                                // count changed or the bonus is marked, and the count is then
                                // stored as sent.
                                string[] temp = PlayTemp2[1].Split('_');
                                m_WalletIcon = int.Parse(temp[0]);
                                m_WalletIconBonus = temp[2];
                                int TempNum = (int)float.Parse(temp[3], CultureInfo.InvariantCulture);
                                int NowNum = (int)float.Parse(temp[6], CultureInfo.InvariantCulture);
                                if (NowNum > 0)
                                {
                                    m_IconColl = NowNum;
                                    m_IfGetDiamondBonus = true;
                                }
                                else
                                {
                                    m_IconColl = 0;
                                    m_IfGetDiamondBonus = false;
                                }
                                if (m_IconNowNum != TempNum)
                                {
                                    m_DiamondList.Clear();
                                    string[] temp2 = temp[1].Split(',');
                                    foreach (string s2 in temp2)
                                    {
                                        m_DiamondList.Add(int.Parse(s2));
                                    }
                                    m_IfGetDiamond = true;
                                    m_IconNowNum = TempNum;
                                }
                                else if (m_IfGetDiamondBonus)
                                {
                                    m_DiamondList.Clear();
                                    string[] temp2 = temp[1].Split(',');
                                    foreach (string s2 in temp2)
                                    {
                                        m_DiamondList.Add(int.Parse(s2));
                                    }
                                    m_IfGetDiamond = true;
                                    m_IconNowNum = TempNum;
                                }
                                else
                                {
                                    m_IfGetDiamond = false;
                                }
                                m_IconFullNum = int.Parse(temp[4]);
                                if (m_IconFullNum != 0)
                                {
                                    m_IconFullNumOld = m_IconFullNum;
                                }
                                m_IconBonus = float.Parse(temp[5], CultureInfo.InvariantCulture);
                            }
                            break;
                        case EM_NewPlayType.NtoNWild:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // NtoNWild payload "starts_ends", for example "1,2_6,7".
                                m_IfNtoNWild = true;
                                m_NtoNWildStartPos.Clear();
                                m_NtoNWildEndPos.Clear();
                                string[] temp = PlayTemp2[1].Split('_');
                                string[] temp2 = temp[0].Split(',');
                                foreach (string s2 in temp2)
                                {
                                    m_NtoNWildStartPos.Add(int.Parse(s2));
                                }
                                temp2 = temp[1].Split(',');
                                foreach (string s2 in temp2)
                                {
                                    m_NtoNWildEndPos.Add(int.Parse(s2));
                                }
                            }
                            else
                            {
                                m_IfNtoNWild = false;
                                m_NtoNWildStartPos.Clear();
                                m_NtoNWildEndPos.Clear();
                            }

                            break;
                        case EM_NewPlayType.OneJackPot:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // OneJackPot payload "go_all_minor,major,mega" with an optional
                                // collect field and an optional "type_value" pair. Collect entries
                                // are "position-type" pairs that must not repeat because
                                // Dictionary.Add is used. The type and value are read only when a
                                // fifth field exists.
                                string[] temp = PlayTemp2[1].Split('_');
                                m_NowMission.OneJackPotGo = int.Parse(temp[0]);
                                m_NowMission.OneJackPotAll = int.Parse(temp[1]);
                                string[] temp2 = temp[2].Split(',');
                                m_NowMission.OneJackPotMinor = float.Parse(temp2[0], CultureInfo.InvariantCulture);
                                m_NowMission.OneJackPotMajor = float.Parse(temp2[1], CultureInfo.InvariantCulture);
                                m_NowMission.OneJackPotMega = float.Parse(temp2[2], CultureInfo.InvariantCulture);
                                if (temp.Length > 3 && temp[3] != string.Empty)
                                {
                                    m_IfOneJackPotCollect = true;
                                    temp2 = temp[3].Split(',');
                                    foreach (string s2 in temp2)
                                    {
                                        string[] temp3 = s2.Split('-');
                                        m_OneJackPotPos.Add(int.Parse(temp3[0]), int.Parse(temp3[1]));
                                    }
                                }
                                else
                                {
                                    m_IfOneJackPotCollect = false;
                                    m_OneJackPotPos.Clear();
                                }
                                if (temp.Length > 4)
                                {
                                    m_IfOneJackPotBonus = true;
                                    m_OneJackPotBonusType = int.Parse(temp[4]);
                                    m_OneJackPotBonusValue = double.Parse(temp[5], CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    m_IfOneJackPotBonus = false;
                                    m_OneJackPotBonusType = 0;
                                    m_OneJackPotBonusValue = 0;
                                }
                            }
                            break;
                        case EM_NewPlayType.DragonsBar:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                m_DragonsData.Clear();
                                m_DragonsPosList.Clear();
                                m_IsDragons = false;
                                m_DragonsBonus = 0;
                                m_DragonsShowBonus = 0;
                                // DragonsBar payload with "|"-separated parts: "index_all_go_bet"
                                // entries, positions, show bonus and bonus. It is the same format
                                // F_SetDragonsMission reads, and the dragons flag is set only when
                                // positions are listed.
                                string[] tempDragons = PlayTemp2[1].Split('|');
                                string[] tempDragons2 = tempDragons[0].Split(',');
                                string[] tempDragons3;
                                foreach (string s2 in tempDragons2)
                                {
                                    DragonsData tempData = new DragonsData();
                                    tempDragons3 = s2.Split('_');
                                    tempData.DragonsIndex = int.Parse(tempDragons3[0]);
                                    tempData.DragonsAll = int.Parse(tempDragons3[1]);
                                    tempData.DragonsGo = int.Parse(tempDragons3[2]);
                                    tempData.DragonsBet = float.Parse(tempDragons3[3], CultureInfo.InvariantCulture);
                                    m_DragonsData.Add(int.Parse(tempDragons3[0]), tempData);
                                }
                                if (tempDragons[1] != string.Empty)
                                {
                                    tempDragons2 = tempDragons[1].Split(',');
                                    foreach (string s2 in tempDragons2)
                                    {
                                        m_DragonsPosList.Add(int.Parse(s2));
                                    }
                                    if (m_DragonsPosList.Count > 0)
                                    {
                                        m_IsDragons = true;
                                    }
                                }
                                m_DragonsShowBonus = float.Parse(tempDragons[2], CultureInfo.InvariantCulture);
                                m_DragonsBonus = float.Parse(tempDragons[3], CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                m_DragonsData.Clear();
                                m_DragonsPosList.Clear();
                                m_IsDragons = false;
                                m_DragonsBonus = 0;
                                m_DragonsShowBonus = 0;
                            }
                            break;

                        case EM_NewPlayType.IndiaAllJackPot:
                            if (PlayTemp2[1] != string.Empty)
                            {
                                // IndiaAllJackPot payload "minor,major,mega" with an optional
                                // "_type_bonus"; all values are written into the mission.
                                string[] temp = PlayTemp2[1].Split('_');
                                if (temp.Length > 1)
                                {
                                    string[] tempJack = temp[0].Split(',');
                                    m_NowMission.AllJackPotMinor = double.Parse(tempJack[0], CultureInfo.InvariantCulture);
                                    m_NowMission.AllJackPotMajor = double.Parse(tempJack[1], CultureInfo.InvariantCulture);
                                    m_NowMission.AllJackPotMega = double.Parse(tempJack[2], CultureInfo.InvariantCulture);
                                    m_NowMission.AllJackPotType = int.Parse(temp[1]);
                                    m_NowMission.AllJackPotBonus = double.Parse(temp[2], CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    string[] tempJack = temp[0].Split(',');
                                    m_NowMission.AllJackPotMinor = double.Parse(tempJack[0], CultureInfo.InvariantCulture);
                                    m_NowMission.AllJackPotMajor = double.Parse(tempJack[1], CultureInfo.InvariantCulture);
                                    m_NowMission.AllJackPotMega = double.Parse(tempJack[2], CultureInfo.InvariantCulture);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }


            //解析特殊小游戏
            if (root.Attributes["littlebonus"] != null)
            {
                // littlebonus is "key|values|kind". A kind other than 1 stores every value under
                // the key and keeps the kind in m_SpinBonusNum. Kind 1 stores exactly three values
                // or clears the map, so "5|10,20,30|1" maps 5 to [10,20,30].
                m_SpinBonusNum = 0;
                m_SpinBonus.Clear();
                string[] temp = root.Attributes["littlebonus"].Value.Split('|');
                string[] tempStr = temp[1].Split(',');
                List<int> list = new List<int>();
                //(3商店，2水帘洞，1，升级, 4VIP)  0没有
                if (int.Parse(temp[2]) != 1)
                {
                    for (int i = 0; i < tempStr.Length; i++)
                    {
                        list.Add(int.Parse(tempStr[i]));
                    }
                    m_SpinBonus.Add(int.Parse(temp[0]), list);
                    m_SpinBonusNum = int.Parse(temp[2]);
                }
                else
                {
                    if (tempStr.Length == 3)
                    {
                        list.Add(int.Parse(tempStr[0]));
                        list.Add(int.Parse(tempStr[1]));
                        list.Add(int.Parse(tempStr[2]));
                        m_SpinBonus.Add(int.Parse(temp[0]), list);
                    }
                    else
                    {
                        m_SpinBonus.Clear();
                    }
                }
                m_ControlMgr.m_GoogleServerHelper.F_AddAchievement(GoogleServerHelper.EM_AchievementsId.bonusGame10);
            }
            else
            {
                m_SpinBonus.Clear();
            }
            //解析Jackpot

            if (root.Attributes["isJackpot"] != null)
            {
                // isJackpot is "positions|entries", with entries "id_go_all_value_bonus" keyed by
                // id. The jackpot flag is set only when the first part is non-empty.
                string[] temp = root.Attributes["isJackpot"].Value.Split('|');
                string[] temp2 = temp[0].Split(',');
                m_JackPotPosData.Clear();
                m_IsJackPot = false;
                if (temp2.Length > 0 && temp2[0] != string.Empty)
                {
                    m_IsJackPot = true;
                    foreach (string s in temp2)
                    {
                        m_JackPotPosData.Add(int.Parse(s));
                    }
                }

                m_JackPotData.Clear();
                string[] temp3 = temp[1].Split(',');
                string[] temp4;
                foreach (string s in temp3)
                {
                    JackPotData newdata = new JackPotData();
                    temp4 = s.Split('_');
                    newdata.JackPotGo = int.Parse(temp4[1]);
                    newdata.JackPotAll = int.Parse(temp4[2]);
                    newdata.JackPotValue = float.Parse(temp4[3], CultureInfo.InvariantCulture);
                    newdata.JackPotBonus = float.Parse(temp4[4], CultureInfo.InvariantCulture);
                    m_JackPotData.Add(int.Parse(temp4[0]), newdata);
                }
            }
            else
            {
                m_IsJackPot = false;
                m_JackPotPosData.Clear();
                m_JackPotData.Clear();
            }
            //解析变身信息

            if (root.Attributes["isVampire"] != null)
            {
                m_ChangeIconList.Clear();
                // isVampire holds comma-separated "key_value" pairs; keys must be unique.
                string[] temp = root.Attributes["isVampire"].Value.Split(',');
                foreach (string s in temp)
                {
                    string[] temp2 = s.Split('_');
                    m_ChangeIconList.Add(int.Parse(temp2[0]), int.Parse(temp2[1]));
                }
            }
            else
            {
                m_ChangeIconList.Clear();
            }

            //添加钱包信息
            if (root.Attributes["ic_nums"] != null)
            {
                // ic_nums sets the target after saving the previous non-zero one.
                if (m_IconFullNum != 0)
                {
                    m_IconFullNumOld = m_IconFullNum;
                }
                m_IconFullNum = int.Parse(root.Attributes["ic_nums"].Value);
            }
            if (root.Attributes["ic_bonus"] != null)
            {
                m_IconBonus = float.Parse(root.Attributes["ic_bonus"].Value, CultureInfo.InvariantCulture);
            }
            // An ic_coll value above 0 marks a completed collection with that amount.
            if (root.Attributes["ic_coll"] != null)
            {
                int NowNum = int.Parse(root.Attributes["ic_coll"].Value);
                if (NowNum > 0)
                {
                    m_IconColl = NowNum;
                    m_IfGetDiamondBonus = true;
                }
                else
                {
                    m_IconColl = 0;
                    m_IfGetDiamondBonus = false;
                }
            }
            if (root.Attributes["ic_num"] != null)
            {
                // ic_num: a changed count, or a marked bonus, collects every board cell holding
                // icon_Key into m_DiamondList and stores the new count.
                int TempNum = int.Parse(root.Attributes["ic_num"].Value);
                if (m_IconNowNum != TempNum)
                {
                    m_DiamondList.Clear();
                    for (int i = 0; i < m_slotsIcon.Count; i++)
                    {
                        if (m_slotsIcon[i] == (int)EM_SoltsIconInfo.icon_Key)
                        {
                            m_DiamondList.Add(i);
                        }
                    }
                    m_IfGetDiamond = true;
                    m_IconNowNum = TempNum;
                }
                else if (m_IfGetDiamondBonus)
                {
                    m_DiamondList.Clear();
                    for (int i = 0; i < m_slotsIcon.Count; i++)
                    {
                        if (m_slotsIcon[i] == (int)EM_SoltsIconInfo.icon_Key)
                        {
                            m_DiamondList.Add(i);
                        }
                    }
                    m_IfGetDiamond = true;
                    m_IconNowNum = TempNum;
                }
                else
                {
                    m_IfGetDiamond = false;
                }
            }
            // A processed result clears the not-enough-money flag.
            m_ControlMgr.m_GoogleServerHelper.F_AddAchievement(GoogleServerHelper.EM_AchievementsId.Spin100);
            m_IsMoneyNotCanSpin = false;
        }
        else
        {
            // No result node: a purchase result of 0 is reported, the cost is passed back as in
            // the event branch and the board is filled randomly.
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetBuyPropResult, 0, null);
            //费用回收
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint > V_PlayCost && V_FreeSpinNum == 0)
            {
                m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPoint((long)V_PlayCost);
            }
            stuffSlotsIcon2();
            m_IsMoneyNotCanSpin = true;
        }
        // Every accepted reply ends here with slotsResultOk, except the event branch, which sends
        // it itself and returns early.
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.slotsResultOk, null, null);
    }

    //处理特殊中奖
    private void HandleSpecialInfo(int IconId)
    {
        // Only logs which special icon was seen; unknown ids log an error.
        EM_SoltsIconInfo SpecId = (EM_SoltsIconInfo)IconId;
        switch (SpecId)
        {
            case EM_SoltsIconInfo.icon_bonus:
                Debuger.Log("发现小游戏中奖");
                break;
            case EM_SoltsIconInfo.icon_scattee:
                Debuger.Log("发现免费摇动");
                break;
            default:
                Debuger.LogError("特殊中奖类型的图标不存在，图标id为：" + IconId);
                break;
        }
    }

    private void SplitSpecWinStr(string WinStr)
    {
        string[] temp = WinStr.Split(',');
        m_speLine.Add(int.Parse(temp[0]));
        m_spePoint.Add(int.Parse(temp[1]));
        m_spePos.Add(temp[2]);
    }
    //捕鱼of the gods需要的
    public void F_SetJackPotMission(string jackPotMission)
    {
        // Loads jackpot bars from "id_go_all_value_minbet" entries after clearing positions and
        // the jackpot flag. Each entry's minimum bet overwrites the previous one, and ids must be
        // unique.
        m_IsJackPot = false;
        m_JackPotPosData.Clear();
        m_JackPotData.Clear();

        string[] allParme = jackPotMission.Split(',');
        string[] temp;
        foreach (string s in allParme)
        {
            JackPotData newdata = new JackPotData();
            temp = s.Split('_');
            newdata.JackPotGo = int.Parse(temp[1]);
            newdata.JackPotAll = int.Parse(temp[2]);
            newdata.JackPotValue = float.Parse(temp[3], CultureInfo.InvariantCulture);
            m_JackPotMinBet = float.Parse(temp[4], CultureInfo.InvariantCulture);
            m_JackPotData.Add(int.Parse(temp[0]), newdata);
        }

    }
    public int F_GetJackPotPosCount()
    {
        // Count getters return 0 for empty collections without logging.
        if (m_JackPotPosData.Count > 0)
        {
            return m_JackPotPosData.Count;
        }
        return 0;
    }
    public List<int> F_GetJackPotPosData()
    {
        // Returns the live list, or null after logging when there are no positions.
        if (m_JackPotPosData.Count > 0)
        {
            return m_JackPotPosData;
        }
        Debuger.Log("JackPotPosKey错误");
        return null;
    }
    public int F_GetJackPotCount()
    {
        if (m_JackPotData.Count > 0)
        {
            return m_JackPotData.Count;
        }
        return 0;
    }
    public JackPotData F_GetJackPotDataByIndex(int index)
    {
        // Returns null for an unknown id.
        if (m_JackPotData.ContainsKey(index))
        {
            return m_JackPotData[index];
        }
        Debuger.Log("JackPotKey错误");
        return null;
    }

    public bool V_IsJackPotBonus
    {
        get { return m_IsJackPotBonus; }
        set { m_IsJackPotBonus = value; }
    }

    public bool V_IfJackPotMinBetStart
    {
        get { return m_IfJackPotMinBetStart; }
        set { m_IfJackPotMinBetStart = value; }
    }
    
    public float V_JackPotMinBet
    {
        get { return m_JackPotMinBet; }
    }
    public bool V_JackPotValue
    {
        get { return m_IsJackPot; }
        set { m_IsJackPot = value; }
    }
    //收集龙的data
    public void F_SetDragonsMission(string DragonsMission)
    {
        // Resets, then parses "index_all_go_bet,...|positions|show|bonus". "1_10_3_2.5|4,9|50|20"
        // stores entry 1, positions 4 and 9 with the flag set, show bonus 50 and bonus 20.
        m_DragonsData.Clear();
        m_DragonsPosList.Clear();
        m_IsDragons = false;
        m_DragonsBonus = 0;
        m_DragonsShowBonus = 0;
        string[] TempStr = DragonsMission.Split('|');
        string[] data = TempStr[0].Split(',');
        string[] temp;
        foreach (string s in data)
        {
            DragonsData newdata = new DragonsData();
            temp = s.Split('_');
            newdata.DragonsIndex = int.Parse(temp[0]);
            newdata.DragonsAll = int.Parse(temp[1]);
            newdata.DragonsGo = int.Parse(temp[2]);
            newdata.DragonsBet = float.Parse(temp[3], CultureInfo.InvariantCulture);
            m_DragonsData.Add(int.Parse(temp[0]), newdata);
        }
        if (TempStr[1] != string.Empty)
        {
            data = TempStr[1].Split(',');
            foreach (string s in data)
            {
                m_DragonsPosList.Add(int.Parse(s));
            }
            if (m_DragonsPosList.Count > 0)
            {
                m_IsDragons = true;
            }
        }
        m_DragonsShowBonus = float.Parse(TempStr[2], CultureInfo.InvariantCulture);
        m_DragonsBonus = float.Parse(TempStr[3], CultureInfo.InvariantCulture);
    }
    public int F_GetDragonsCount()
    {
        if (m_DragonsData.Count > 0)
        {
            return m_DragonsData.Count;
        }
        return 0;
    }
    public DragonsData F_GetDragonsDataByIndex(int index)
    {
        if (m_DragonsData.ContainsKey(index))
        {
            return m_DragonsData[index];
        }
        Debuger.Log("DragonsKey错误");
        return null;
    }
    public List<int> V_DragonsPosList
    {
        get
        {
            return m_DragonsPosList;
        }
        set
        {
            m_DragonsPosList = value;
        }
    }
    public float V_DragonsBonus
    {
        get
        {
            return m_DragonsBonus;
        }
        set
        {
            m_DragonsBonus = value;
        }
    }
    public float V_DragonsShowBonus
    {
        get
        {
            return m_DragonsShowBonus;
        }
        set
        {
            m_DragonsShowBonus = value;
        }
    }
    public bool V_DragonsValue
    {
        get
        {
            return m_IsDragons;
        }
        set
        {
            m_IsDragons = value;
        }
    }
    //收集龙的次数
    public int V_Dragon1Num
    {
        get
        {
            return m_Dragon1Num;
        }
        set
        {
            m_Dragon1Num = value;
        }
    }
    public int V_Dragon2Num
    {
        get
        {
            return m_Dragon2Num;
        }
        set
        {
            m_Dragon2Num = value;
        }
    }
    public int V_Dragon3Num
    {
        get
        {
            return m_Dragon3Num;
        }
        set
        {
            m_Dragon3Num = value;
        }
    }
    public int V_Dragon4Num
    {
        get
        {
            return m_Dragon4Num;
        }
        set
        {
            m_Dragon4Num = value;
        }
    }

    public bool V_IfStartAddProp
    {
        get
        {
            return m_IfStartAddProp;
        }
        set
        {
            m_IfStartAddProp = value;
        }
    }
    public bool V_IfGuidProp
    {
        get
        {
            return m_IfGuidProp;
        }
        set
        {
            m_IfGuidProp = value;
        }
    }
    //添加了道具类型
    public int V_AddPropType
    {
        get
        {
            return m_AddPropType;
        }
        set
        {
            m_AddPropType = value;
        }
    }
    //添加了道具数量
    public int V_AddPropValue
    {
        get
        {
            return m_AddPropValue;
        }
        set
        {
            m_AddPropValue = value;
        }
    }
    public int V_RowCount
    {
        get
        {
            // m_RowCount, m_IconInRowCount and m_AllIconCount change only through these setters;
            // GetDepth, F_GetSlotsRowInfo and the long-icon code read them.
            return m_RowCount;
        }
        set
        {
            m_RowCount = value;
        }
    }
    public int V_RowPexL
    {
        get
        {
            return m_RowPexL;
        }
        set
        {
            m_RowPexL = value;
        }
    }
    public int V_RowPexW
    {
        get
        {
            return m_RowPexW;
        }
        set
        {
            m_RowPexW = value;
        }
    }
    public int V_IconInRowCount
    {
        get
        {
            return m_IconInRowCount;
        }
        set
        {
            m_IconInRowCount = value;
        }
    }
    public int V_AllIconCount
    {
        get
        {
            return m_AllIconCount;
        }
        set
        {
            m_AllIconCount = value;
        }
    }
    public List<int> V_IconEachRow
    {
        get
        {
            // This class never fills m_IconEachRow itself; it arrives through this setter.
            // F_GetRowNum, F_GetSlotsRowInfo, GetDepth and the long-icon code all depend on it.
            return m_IconEachRow;
        }
        set
        {
            m_IconEachRow = value;
        }
    }
    public List<int> V_AddIconEachRow
    {
        get
        {
            return m_AddIconEachRow;
        }
        set
        {
            m_AddIconEachRow = value;
        }
    }
    public float V_SmallWinTime
    {
        get
        {
            return m_SmallWinTime;
        }
        set
        {
            m_SmallWinTime = value;
        }
    }
    public float V_MidWinTime
    {
        get
        {
            return m_MidWinTime;
        }
        set
        {
            m_MidWinTime = value;
        }
    }
    //根据Index返回行数
    public int F_GetRowNum(int index)
    {
        // Maps a board position to its column using the per-column counts. With counts 3,3,3,3,3,
        // index 7 falls in 6..8 and returns 2; indexes past the last column, or an empty count
        // list, give -1.
        int start = 0;
        int end = 0;
        for (int i = 0; i < m_IconEachRow.Count; i++)
        {
            start = end;
            end += m_IconEachRow[i];
            if (start <= index && index < end)
            {
                return i;
            }
        }
        return -1;
    }
    public int F_GetWinIconNumByLine(int lineIndex)
    {
        // Out-of-range lookups log and return fallback values instead of throwing: 1, 1 and -1 for
        // the line getters.
        if (lineIndex < m_winNum.Count)
        {
            return m_winNum[lineIndex];
        }
        Debuger.LogError("查询中奖图标数目的超过了中奖线的上限");
        return 1;
    }
    public int F_GetWinIconIdByLine(int lineIndex)
    {
        if (lineIndex < m_winPoint.Count)
        {
            return m_winPoint[lineIndex];
        }
        Debuger.LogError("查询中奖图标时超过了中奖线数的上限");
        return 1;
    }
    public int F_GetLineIdByIndex(int index)
    {
        if (index < m_winLine.Count)
        {
            return m_winLine[index];
        }
        Debuger.LogError("查询中奖线的序号大于已有线上限");
        return -1;
    }
    public string F_GetLineBonusByIndex(int index)
    {
        if (index < m_winLineBonus.Count)
        {
            return m_winLineBonus[index];
        }
        return string.Empty;
    }
    public string F_GetLineIdListByIndex(int index)
    {
        if (index < m_winLineList.Count)
        {
            return m_winLineList[index];
        }
        return null;
    }


    public string F_GetIconByIndex(int index)
    {
        // Returns "1" as text when the index is past the board.
        if (index < m_slotsIcon.Count)
        {
            return m_slotsIcon[index].ToString();
        }
        Debuger.LogError("查询位置的图标信息没有，位置为：" + index);
        return "1";
    }
    public int F_GetIconIntByIndex(int index)
    {
        if (index < m_slotsIcon.Count)
        {
            return m_slotsIcon[index];
        }
        Debuger.LogError("查询位置的图标信息没有，位置为：" + index);
        return 0;
    }
    public void F_SetIconIntByIndex(int index, int Value)
    {
        // Indexes past the board are ignored.
        if (index < m_slotsIcon.Count)
        {
            m_slotsIcon[index] = Value;
        }
    }
    public int F_GetSpeWinLineIdByIndex(int index)
    {
        if (index < m_speLine.Count)
        {
            return m_speLine[index];
        }
        Debuger.LogError("当前特殊中奖里面没有指定序号的线：" + index);
        return 0;
    }
    public int F_GetSpeWinIconIdByIndex(int index)
    {
        if (index < m_spePoint.Count)
        {
            return m_spePoint[index];
        }
        Debuger.LogError("当前特殊中奖里面没有指定序号的图标：" + index);
        return 0;
    }
    public string F_GetSpeWinIconPosByIndex(int index)
    {
        if (index < m_spePos.Count)
        {
            return m_spePos[index];
        }
        Debuger.LogError("当前特殊中奖里面没有指定序号的图标位置：" + index);
        return string.Empty;
    }
    public bool F_IsAllSpeWinLineHasId()
    {
        // True when no special entry has line id 0, including when there are no entries.
        for (int i = 0; i < m_speLine.Count; i++)
        {
            if (m_speLine[i] == 0)
            {
                return false;
            }
        }
        return true;
    }
    
    public List<int> V_SlotsIconNumLow
    {
        get
        {
            return m_SlotsIconNumLow;
        }
    }
    public List<int> V_SlotsIconNumHigh
    {
        get
        {
            return m_SlotsIconNumHigh;
        }
    }
    public string V_addIconBgDown
    {
        get
        {
            return m_addIconBgDown;
        }
    }
    public List<string> V_AddIconOnce
    {
        get
        {
            return m_AddIconOnce;
        }
    }
    public Dictionary<int, int> V_AddIconDList
    {
        get
        {
            return m_AddIconDList;
        }
        set
        {
            m_AddIconDList = value;
        }
    }
    //Hot Symbol相关
    public bool V_IfHotSymbol
    {
        get
        {
            return m_IfHotSymbol;
        }
        set
        {
            m_IfHotSymbol = value;
        }
    }
    public int V_HotSymbolTime
    {
        get
        {
            return m_HotSymbolTime;
        }
    }
    public float V_HotSymbolBonusPer
    {
        get
        {
            return m_HotSymbolBonusPer;
        }
    }
    public int V_HotSymbolIcon
    {
        get
        {
            return m_HotSymbolIcon;
        }
    }
    public List<int> V_HotSymbolPos
    {
        get
        {
            return m_HotSymbolPos;
        }
    }
    public float V_HotSymbolBonus
    {
        get
        {
            return m_HotSymbolBonus;
        }
    }
    public List<int> V_PositionBonusPos
    {
        get
        {
            return m_PositionBonusPos;
        }
    }
    public float V_PositionBonusBonus
    {
        get
        {
            return m_PositionBonusBonus;
        }
    }
    public float V_PositionBonusBonusOne
    {
        get
        {
            return m_PositionBonusBonusOne;
        }
    }
    public bool V_IfPositionBonusOnce
    {
        get
        {
            return m_IfPositionBonusOnce;
        }
        set
        {
            m_IfPositionBonusOnce = value;
        }
    }
    public int V_CompassWildStartPos
    {
        get
        {
            return m_CompassWildStartPos;
        }
    }
    public bool V_IfUseWild
    {
        get
        {
            return m_IfUseWild;
        }
        set
        {
            m_IfUseWild = value;
        }
    }
    public bool V_IfUseCoin
    {
        get
        {
            return m_IfUseCoin;
        }
        set
        {
            m_IfUseCoin = value;
        }
    }
    public int V_UseDoubleCoinResult
    {
        get
        {
            return m_UseDoubleCoinResult;
        }
        set
        {
            m_UseDoubleCoinResult = value;
        }
    }
    public List<int> V_UseWildResult
    {
        get
        {
            return m_UseWildResult;
        }
        set
        {
            m_UseWildResult = value;
        }
    }
    public bool V_IfWildProp
    {
        get
        {
            return m_IfWildProp;
        }
        set
        {
            m_IfWildProp = value;
        }
    }
    public int V_CompassWildDir
    {
        get
        {
            return m_CompassWildDir;
        }
    }
    public List<int> V_CompassWildEndPos
    {
        get
        {
            return m_CompassWildEndPos;
        }
    }
    public List<int> V_NtoNWildStartPos
    {
        get
        {
            return m_NtoNWildStartPos;
        }
    }
    public List<int> V_NtoNWildEndPos
    {
        get
        {
            return m_NtoNWildEndPos;
        }
    }
    //Respin相关
    public bool V_IfRespin
    {
        get
        {
            return m_IfRespin;
        }
        set
        {
            m_IfRespin = value;
        }
    }
    public int V_RespinNum
    {
        get
        {
            return m_RespinNum;
        }
        set
        {
            m_RespinNum = value;
        }
    }
    public int V_RespinAll
    {
        get
        {
            return m_RespinAll;
        }
        set
        {
            m_RespinAll = value;
        }
    }
    public Dictionary<int, List<int>> V_RespinAnim
    {
        get
        {
            return m_RespinAnim;
        }
    }

    //通过当前外部大管理器判断当前选择的关卡类型
    public bool F_IsExitsSlotsType(EM_SlotsGameStyle type)
    {
        // Mission types are stored as text, so the enum is compared by its integer string.
        string temptype = ((int)type).ToString();
        if (m_NowMission.SlotsType.Count > 0 && m_NowMission.SlotsType.Contains(temptype))
        {
            return true;
        }
        return false;
    }

    private void CheckSpecAndShow2()
    {
        // Long-icon rewriting runs for LongIcon missions. When FreeNotLongIcon is configured, it
        // is skipped while free spins are active or on the spin that ends them.
        if (F_IsExitsSlotsType(EM_SlotsGameStyle.LongIcon))
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeNotLongIcon != string.Empty)
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsStartFreeSpin || m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin)
                {

                }
                else
                {
                    CheckLongIcon2();
                }
            }
            else
            {
                CheckLongIcon2();
            }
        }
    }

    //读取牌桌配置
    private void ReadPlayTableConfig()
    {
        // Reads the mission's PlayTable resource; with several nodes the last one wins, and a null
        // resource empties all five names.
        string missionName = m_NowMission.name;
        string config = m_ControlMgr.m_ResHelper.F_GetStringInResPack(missionName, "PlayTable");
        if (config != null)
        {
            m_xmlDoc.LoadXml(config);
            XmlNodeList tableNodes = m_xmlDoc.SelectNodes("root/PlayTable");
            if (tableNodes != null && tableNodes.Count > 0)
            {
                for (int i = 0; i < tableNodes.Count; i++)
                {
                    m_PlayerTable.BackGround = tableNodes[i].Attributes["BackGround"].Value;
                    m_PlayerTable.BG = tableNodes[i].Attributes["BG"].Value;
                    m_PlayerTable.End = tableNodes[i].Attributes["End"].Value;
                    m_PlayerTable.Left = tableNodes[i].Attributes["Left"].Value;
                    m_PlayerTable.Right = tableNodes[i].Attributes["Right"].Value;
                }
            }
        }
        else
        {
            m_PlayerTable.BackGround = string.Empty;
            m_PlayerTable.BG = string.Empty;
            m_PlayerTable.End = string.Empty;
            m_PlayerTable.Left = string.Empty;
            m_PlayerTable.Right = string.Empty;
        }
    }

    //读取关卡的特殊玩法配置
    private void ReadSlotsConfig()
    {
        // Per-mission config reader. Long-icon data and the special image are reset first, and
        // missions typed None skip the resource and clear everything through ResetSpecRuleVal.
        m_CanShowLongIcon.Clear();
        V_SpecShowImg = string.Empty;
        if (!F_IsExitsSlotsType(EM_SlotsGameStyle.None))
        {
            string missionName = m_NowMission.name;
            string config = m_ControlMgr.m_ResHelper.F_GetStringInResPack(missionName, "SlotsSet");
            // The SlotsSet text goes into the shared document. Each section below reads its nodes,
            // lets the last node win and falls back to an empty or default value when the section
            // has no nodes.
            m_xmlDoc.LoadXml(config);
            //长图标
            XmlNodeList nodes = m_xmlDoc.SelectNodes("root/LongIcon");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        LongIcon longIcon = new LongIcon();
                        longIcon.id = int.Parse(nodes[i].Attributes["id"].Value);
                        longIcon.active = nodes[i].Attributes["active"].Value;
                        // show lists the piece ids a long icon is drawn with, indexed by offset
                        // from its start cell. A repeated id keeps the first node's entry, but the
                        // animation names are taken from the last node.
                        longIcon.show = new List<string>(nodes[i].Attributes["show"].Value.Split(','));
                        V_LongIconAniName = nodes[i].Attributes["active"].Value;
                        if (nodes[i].Attributes["freeSpinAct"] != null)
                        {
                            longIcon.freeSpinAct = nodes[i].Attributes["freeSpinAct"].Value;
                            V_LongIconFreeSpinAniName = nodes[i].Attributes["freeSpinAct"].Value;
                        }
                        else
                        {
                            longIcon.freeSpinAct = string.Empty;
                            V_LongIconFreeSpinAniName = string.Empty;
                        }
                        if (!m_CanShowLongIcon.ContainsKey(longIcon.id))
                        {
                            m_CanShowLongIcon.Add(longIcon.id, longIcon);
                        }
                    }
                }
                else
                {
                    m_CanShowLongIcon.Clear();
                }
            }
            //锁定Wild音效
            nodes = m_xmlDoc.SelectNodes("root/LockWildSound");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_LockWildSound = nodes[i].Attributes["lockWildSound"].Value;
                    }
                }
                else
                {
                    m_LockWildSound = string.Empty;
                }
            }
            else
            {
                m_LockWildSound = string.Empty;
            }
            //背景标题
            nodes = m_xmlDoc.SelectNodes("root/BgTitle");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_BgTitle = nodes[i].Attributes["bgTitle"].Value;
                        m_BgTitleList = nodes[i].Attributes["bgTitleList"].Value;
                    }
                }
                else
                {
                    m_BgTitle = string.Empty;
                    m_BgTitleList = string.Empty;
                }
            }
            else
            {
                m_BgTitle = string.Empty;
                m_BgTitleList = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/WildSound");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_FreeSpinWildSound = nodes[i].Attributes["wildSound"].Value;
                    }
                }
                else
                {
                    m_FreeSpinWildSound = string.Empty;
                }
            }
            else
            {
                m_FreeSpinWildSound = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/HighIcon");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_HighIcon = nodes[i].Attributes["high"].Value;
                    }
                }
                else
                {
                    m_HighIcon = string.Empty;
                }
            }
            else
            {
                m_HighIcon = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/HighIcon6");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_HighIcon6 = nodes[i].Attributes["high6"].Value;
                    }
                }
                else
                {
                    m_HighIcon6 = string.Empty;
                }
            }
            else
            {
                m_HighIcon6 = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/BigAnim");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_BigAnim = nodes[i].Attributes["bigAnim"].Value;
                    }
                }
                else
                {
                    m_BigAnim = string.Empty;
                }
            }
            else
            {
                m_BigAnim = string.Empty;
            }
            //滚动条加图标
            nodes = m_xmlDoc.SelectNodes("root/AddIcon");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // The lists are cleared inside the loop, so only the last AddIcon node's
                        // lists remain.
                        m_SlotsIconNumLow.Clear();
                        m_SlotsIconNumHigh.Clear();
                        string[] lowIcons = nodes[i].Attributes["addIconLow"].Value.Split(',');
                        for (int j = 0; j < lowIcons.Length; j++)
                        {
                            m_SlotsIconNumLow.Add(int.Parse(lowIcons[j]));
                        }
                        string[] highIcons = nodes[i].Attributes["addIconHigh"].Value.Split(',');
                        for (int j = 0; j < highIcons.Length; j++)
                        {
                            m_SlotsIconNumHigh.Add(int.Parse(highIcons[j]));
                        }
                        if (nodes[i].Attributes["addIconBgDown"] != null)
                        {
                            m_addIconBgDown = nodes[i].Attributes["addIconBgDown"].Value;
                        }
                        else
                        {
                            m_addIconBgDown = string.Empty;
                        }
                    }
                }
                else
                {
                    m_SlotsIconNumLow.Clear();
                    m_SlotsIconNumHigh.Clear();
                    m_addIconBgDown = string.Empty;
                }
            }
            else
            {
                m_SlotsIconNumLow.Clear();
                m_SlotsIconNumHigh.Clear();
                m_addIconBgDown = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/SlotPanel");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // slotPanel is cast straight to EM_SlotPanelType.
                        m_SlotPanel = (EM_SlotPanelType)int.Parse(nodes[i].Attributes["slotPanel"].Value);
                    }
                }
                else
                {
                    m_SlotPanel = EM_SlotPanelType.ThreeToFive;
                }
            }
            else
            {
                m_SlotPanel = EM_SlotPanelType.ThreeToFive;
            }
            nodes = m_xmlDoc.SelectNodes("root/BGAndSpinSound");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_BGAndSpinMusic = nodes[i].Attributes["sound"].Value;
                    }
                }
                else
                {
                    m_BGAndSpinMusic = string.Empty;
                }
            }
            else
            {
                m_BGAndSpinMusic = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/MultiWild");
            if (nodes != null)
            {
                // Each MultiWild node adds three names in order.
                m_MultiWild.Clear();
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_MultiWild.Add(nodes[i].Attributes["Wild_1"].Value);
                        m_MultiWild.Add(nodes[i].Attributes["Wild_2"].Value);
                        m_MultiWild.Add(nodes[i].Attributes["Wild_3"].Value);
                    }
                }
            }
            else
            {
                m_MultiWild.Clear();
            }
            nodes = m_xmlDoc.SelectNodes("root/MultiHigh");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_MutilHigh = nodes[i].Attributes["multiHigh"].Value;
                    }
                }
            }
            else
            {
                m_MutilHigh = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/Bonus");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_NoBonus = nodes[i].Attributes["bonus"].Value;
                    }
                }
                else
                {
                    m_NoBonus = string.Empty;
                }
            }
            else
            {
                m_NoBonus = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/NewWildAnim");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_NewWildAnim = nodes[i].Attributes["newWildAnim"].Value;
                    }
                }
                else
                {
                    m_NewWildAnim = string.Empty;
                }
            }
            else
            {
                m_NewWildAnim = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/BeforeBigWinEff");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // BeforeBigWinEff must parse as an integer.
                        m_BeforeBigWinEff = int.Parse(nodes[i].Attributes["BeforeBigWinEff"].Value);
                    }
                }
                else
                {
                    m_BeforeBigWinEff = -1;
                }
            }
            else
            {
                m_BeforeBigWinEff = -1;
            }
            //钻石收集条
            nodes = m_xmlDoc.SelectNodes("root/Diamonds");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // bar and point are required; collectBonus falls back to empty text.
                        m_DiamondBarName = nodes[i].Attributes["bar"].Value;
                        m_DiamondPointName = nodes[i].Attributes["point"].Value;
                        if (nodes[i].Attributes["collectBonus"] != null)
                        {
                            m_DiamondBonusName = nodes[i].Attributes["collectBonus"].Value;
                        }
                        else
                        {
                            m_DiamondBonusName = string.Empty;
                        }
                    }
                }
                else
                {
                    m_DiamondBarName = string.Empty;
                    m_DiamondPointName = string.Empty;
                    m_DiamondBonusName = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/TurntableType");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_TurntableType = nodes[i].Attributes["TurntableType"].Value;
                    }
                }
                else
                {
                    m_TurntableType = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/WildScattar");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_WildScattar = nodes[i].Attributes["WildScattar"].Value;
                    }
                }
                else
                {
                    m_WildScattar = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/Respin");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_Respin = nodes[i].Attributes["respin"].Value;
                        if (nodes[i].Attributes["respinLab"] != null)
                        {
                            m_RespinLab = nodes[i].Attributes["respinLab"].Value;
                        }
                        else
                        {
                            m_RespinLab = string.Empty;
                        }
                    }
                }
                else
                {
                    m_Respin = string.Empty;
                    m_RespinLab = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/NewAnim");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_New256 = nodes[i].Attributes["newAnim"].Value;
                    }
                }
                else
                {
                    m_New256 = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/Reveal");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_Reveal = nodes[i].Attributes["reveal"].Value;
                    }
                }
                else
                {
                    m_Reveal = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/CompassWild");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_CompassWild = nodes[i].Attributes["compassWild"].Value;
                        m_CompassWildNorth = nodes[i].Attributes["compassNorth"].Value;
                    }
                }
                else
                {
                    m_CompassWild = string.Empty;
                    m_CompassWildNorth = string.Empty;
                }
            }
            //免费游戏选择类型
            nodes = m_xmlDoc.SelectNodes("root/FreeSpinEff");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // freeSpinType and freeSpinEff are required integers; pandaSpc and
                        // changeWild fall back to empty text.
                        m_FreeSpinSelectType = int.Parse(nodes[i].Attributes["freeSpinType"].Value);
                        m_FreeSpinSelectEffType = int.Parse(nodes[i].Attributes["freeSpinEff"].Value);
                        if (nodes[i].Attributes["pandaSpc"] != null)
                        {
                            m_pandaSpcType = nodes[i].Attributes["pandaSpc"].Value;
                        }
                        else
                        {
                            m_pandaSpcType = string.Empty;
                        }
                        if (nodes[i].Attributes["changeWild"] != null)
                        {
                            m_FreeSpinChangeWild = nodes[i].Attributes["changeWild"].Value;
                        }
                        else
                        {
                            m_FreeSpinChangeWild = string.Empty;
                        }
                    }
                }
                else
                {
                    m_FreeSpinSelectType = 0;
                    m_FreeSpinSelectEffType = 0;
                    m_pandaSpcType = string.Empty;
                    m_FreeSpinChangeWild = string.Empty;
                    Debuger.Log(m_pandaSpcType + "_88");
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/NtoNWild");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_NtoNWild = nodes[i].Attributes["NtoNWild"].Value;
                    }
                }
                else
                {
                    m_NtoNWild = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/LineMultiple");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_LineMultipe = nodes[i].Attributes["LineMultiple"].Value;
                        Debuger.Log(m_LineMultipe + "lineM");
                    }
                }
                else
                {
                    m_LineMultipe = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/MiddleBigIcon");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    m_MiddleBigIconAnimList.Clear();
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_MiddleBigIcon = nodes[i].Attributes["middleBigIcon"].Value;
                        string[] animNames = m_MiddleBigIcon.Split(',');
                        foreach (string animName in animNames)
                        {
                            m_MiddleBigIconAnimList.Add(animName);
                        }
                    }
                }
                else
                {
                    m_MiddleBigIcon = string.Empty;
                    m_MiddleBigIconAnimList.Clear();
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/WildAnim");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_WildAnim = nodes[i].Attributes["wildAnim"].Value;
                    }
                }
                else
                {
                    m_WildAnim = string.Empty;
                }
            }
            //JackPot
            nodes = m_xmlDoc.SelectNodes("root/JackPot");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_JackPotBarName = nodes[i].Attributes["jackPot"].Value;
                    }
                }
                else
                {
                    m_JackPotBarName = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/ALLJackPot");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_AllJackPotNmae = nodes[i].Attributes["alljackPot"].Value;
                    }
                }
                else
                {
                    m_AllJackPotNmae = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/OneJackPot");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_OneJackPotName = nodes[i].Attributes["oneJackPot"].Value;
                        if (nodes[i].Attributes["JackPotType"] != null)
                        {
                            m_OneJackPotType = int.Parse(nodes[i].Attributes["JackPotType"].Value);
                        }
                        else
                        {
                            m_OneJackPotType = 0;
                        }
                        if (nodes[i].Attributes["doubleJackPot"] != null)
                        {
                            // doubleJackPot icons are appended for each node that has them.
                            string[] doubleIcons = nodes[i].Attributes["doubleJackPot"].Value.Split(',');
                            foreach (string icon in doubleIcons)
                            {
                                m_DoubleJackPotIconList.Add(int.Parse(icon));
                            }
                        }
                        else
                        {
                            m_DoubleJackPotIconList.Clear();
                        }
                    }
                }
                else
                {
                    m_OneJackPotType = 0;
                    m_OneJackPotName = string.Empty;
                    m_DoubleJackPotIconList.Clear();
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/Dragons");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_DragonsBarName = nodes[i].Attributes["dragons"].Value;
                        m_DragonsAnimName = nodes[i].Attributes["dragonsAnim"].Value;
                    }
                }
                else
                {
                    m_DragonsBarName = string.Empty;
                    m_DragonsAnimName = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/HotSymbol");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_HotSymbol = nodes[i].Attributes["hotSymbol"].Value;
                    }
                }
                else
                {
                    m_HotSymbol = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/PositionBonus");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_PositionBonus = nodes[i].Attributes["positionBonus"].Value;
                    }
                }
                else
                {
                    m_PositionBonus = string.Empty;
                }
            }
            //变Wild配置
            nodes = m_xmlDoc.SelectNodes("root/ChangeWild");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // id and play are required. The other ChangeWild attributes fall back to
                        // empty text, and shootOffset is read only together with shoot.
                        m_ChangeWildInfo.id = int.Parse(nodes[i].Attributes["id"].Value);
                        if (nodes[i].Attributes["active"] != null)
                        {
                            m_ChangeWildInfo.active = nodes[i].Attributes["active"].Value;
                        }
                        else
                        {
                            m_ChangeWildInfo.active = string.Empty;
                        }
                        if (nodes[i].Attributes["shoot"] != null)
                        {
                            m_ChangeWildInfo.shoot = nodes[i].Attributes["shoot"].Value;
                            m_ChangeWildInfo.shootOffset = nodes[i].Attributes["shootOffset"].Value;
                        }
                        else
                        {
                            m_ChangeWildInfo.shoot = string.Empty;
                            m_ChangeWildInfo.shootOffset = string.Empty;
                        }
                        if (nodes[i].Attributes["shootBoom"] != null)
                        {
                            m_ChangeWildInfo.shootBoom = nodes[i].Attributes["shootBoom"].Value;
                        }
                        else
                        {
                            m_ChangeWildInfo.shootBoom = string.Empty;
                        }
                        if (nodes[i].Attributes["shootThree"] != null)
                        {
                            m_ChangeWildInfo.shootThree = nodes[i].Attributes["shootThree"].Value;
                        }
                        else
                        {
                            m_ChangeWildInfo.shootThree = string.Empty;
                        }
                        if (nodes[i].Attributes["wonderlandSpc"] != null)
                        {
                            m_ChangeWildInfo.WonderlandSpc = nodes[i].Attributes["wonderlandSpc"].Value;
                        }
                        else
                        {
                            m_ChangeWildInfo.WonderlandSpc = string.Empty;
                        }
                        if (nodes[i].Attributes["freeSpinWild"] != null)
                        {
                            m_ChangeWildInfo.FreeSpinWild = nodes[i].Attributes["freeSpinWild"].Value;
                        }
                        else
                        {
                            m_ChangeWildInfo.FreeSpinWild = string.Empty;
                        }
                        m_ChangeWildInfo.Play = nodes[i].Attributes["play"].Value;
                    }
                }
                else
                {
                    m_ChangeWildInfo.id = 0;
                    m_ChangeWildInfo.active = string.Empty;
                    m_ChangeWildInfo.shoot = string.Empty;
                    m_ChangeWildInfo.shootOffset = string.Empty;
                    m_ChangeWildInfo.shootBoom = string.Empty;
                    m_ChangeWildInfo.shootThree = string.Empty;
                    m_ChangeWildInfo.WonderlandSpc = string.Empty;
                    m_ChangeWildInfo.FreeSpinWild = string.Empty;
                    m_ChangeWildInfo.Play = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/RankWild");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        if (nodes[i].Attributes["id"] != null)
                        {
                            m_ChangeWildInfo2.id = int.Parse(nodes[i].Attributes["id"].Value);
                        }
                        else
                        {
                            m_ChangeWildInfo2.id = 0;
                        }
                        if (nodes[i].Attributes["RankWildType"] != null)
                        {
                            m_ChangeWildInfo2.ChangeWildEff = int.Parse(nodes[i].Attributes["RankWildType"].Value);
                        }
                        else
                        {
                            m_ChangeWildInfo2.ChangeWildEff = -1;
                        }
                    }
                }
                else
                {
                    m_ChangeWildInfo2.id = 0;
                    m_ChangeWildInfo2.ChangeWildEff = -1;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/BigRankWild");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_BigRankWild = nodes[i].Attributes["BigRankWild"].Value;
                    }
                }
                else
                {
                    V_BigRankWild = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/ShowSpec");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_SpecShowImg = nodes[i].Attributes["img"].Value;
                    }
                }
                else
                {
                    V_SpecShowImg = string.Empty;
                }
            }
            //免费游戏弹框
            nodes = m_xmlDoc.SelectNodes("root/FreeSpinAlert");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // start, startPos1, startPos2, end, endPos1, endPos2 and endPos3 are
                        // required; startPos3 falls back to empty text.
                        V_FreeSpinStartBg = nodes[i].Attributes["start"].Value;
                        V_FreeSpinStartPosNum = nodes[i].Attributes["startPos1"].Value;
                        V_FreeSpinStartPosButton = nodes[i].Attributes["startPos2"].Value;
                        if (nodes[i].Attributes["startPos3"] != null)
                        {
                            V_FreeSpinStartPosLab = nodes[i].Attributes["startPos3"].Value;
                        }
                        else
                        {
                            V_FreeSpinStartPosLab = string.Empty;
                        }
                        V_FreeSpinEndBg = nodes[i].Attributes["end"].Value;
                        V_FreeSpinEndPosNum = nodes[i].Attributes["endPos1"].Value;
                        V_FreeSpinEndPosCoin = nodes[i].Attributes["endPos2"].Value;
                        V_FreeSpinEndPosButton = nodes[i].Attributes["endPos3"].Value;
                    }
                }
                else
                {
                    V_FreeSpinStartBg = string.Empty;
                    V_FreeSpinStartPosNum = string.Empty;
                    V_FreeSpinStartPosButton = string.Empty;
                    V_FreeSpinStartPosLab = string.Empty;
                    V_FreeSpinEndBg = string.Empty;
                    V_FreeSpinEndPosNum = string.Empty;
                    V_FreeSpinEndPosCoin = string.Empty;
                    V_FreeSpinEndPosButton = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/FreeSpinRetrigger");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_FreeSpinRetrigger = nodes[i].Attributes["start"].Value;
                        V_FreeSpinRetriggerNum = nodes[i].Attributes["startPos1"].Value;
                    }
                }
                else
                {
                    V_FreeSpinRetrigger = string.Empty;
                    V_FreeSpinRetriggerNum = string.Empty;
                }
            }
            //组合图标动画
            nodes = m_xmlDoc.SelectNodes("root/Comb2x2");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_CombAnimInfo.Same2x2 = nodes[i].Attributes["Anim"].Value;
                    }
                }
                else
                {
                    m_CombAnimInfo.Same2x2 = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/Comb3x3");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_CombAnimInfo.Same3x3 = nodes[i].Attributes["Anim"].Value;
                    }
                }
                else
                {
                    m_CombAnimInfo.Same3x3 = string.Empty;
                }
            }
            //最大图标玩法
            nodes = m_xmlDoc.SelectNodes("root/BigAdmin3_3");
            if (nodes != null)
            {
                // Both key lists are rebuilt from every BigAdmin3_3 node.
                m_BigIconAdminInfoKeys.Clear();
                m_BigIconAdminIndexKeys.Clear();
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_BigIconAdminInfoKeys.Add(int.Parse(nodes[i].Attributes["bigAdminId"].Value));
                        if (nodes[i].Attributes["bigEffId"] != null)
                        {
                            m_BigIconAdminIndexKeys.Add(int.Parse(nodes[i].Attributes["bigEffId"].Value));
                        }
                    }
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/BigAdmin3_3Type");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        m_BigIconAdminEffType = nodes[i].Attributes["bigAdmin3_3Type"].Value;
                    }
                }
                else
                {
                    m_BigIconAdminEffType = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/CombMovie");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_CombMovie = nodes[i].Attributes["Movie"].Value;
                        V_CombMovieRim = nodes[i].Attributes["rim"].Value;
                        V_AudioMovie = nodes[i].Attributes["Audio"].Value;
                    }
                }
                else
                {
                    V_CombMovie = string.Empty;
                    V_CombMovieRim = string.Empty;
                    V_AudioMovie = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/GameBack");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_SlotsBackMovie = nodes[i].Attributes["movie"].Value;
                    }
                }
                else
                {
                    V_SlotsBackMovie = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/LockWild");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // wildStyle is cast straight to EM_LockWildType.
                        V_LockWildType = (EM_LockWildType)int.Parse(nodes[i].Attributes["wildStyle"].Value);
                    }
                }
                else
                {
                    V_LockWildType = EM_LockWildType.None;
                }
            }
            //声音
            nodes = m_xmlDoc.SelectNodes("root/BGMusic");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_BGSound = nodes[i].Attributes["music"].Value;
                        V_BGFreeSound = nodes[i].Attributes["freeSpin"].Value;
                    }
                }
                else
                {
                    V_BGSound = string.Empty;
                    V_BGFreeSound = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/WinMusic");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_NoWin = nodes[i].Attributes["win"].Value;
                    }
                }
                else
                {
                    V_NoWin = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/FreeNotLongIcon");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_FreeNotLongIcon = nodes[i].Attributes["freeNotLongIcon"].Value;
                    }
                }
                else
                {
                    V_FreeNotLongIcon = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/SpinBonus");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // The optional SpinBonus attributes keep their previous values when
                        // absent, because only the no-node branch clears them.
                        V_SpinBonus = nodes[i].Attributes["spinbonus"].Value;
                        if (nodes[i].Attributes["spinbonusSound"] != null)
                        {
                            V_SpinBonus2 = nodes[i].Attributes["spinbonusSound"].Value;
                        }
                        if (nodes[i].Attributes["Main"] != null)
                        {
                            V_SpinBonusMain = nodes[i].Attributes["Main"].Value;
                        }
                        if (nodes[i].Attributes["Anim"] != null)
                        {
                            V_SpinBonusAnim = nodes[i].Attributes["Anim"].Value;
                        }
                        if (nodes[i].Attributes["Btn"] != null)
                        {
                            V_SpinBonusBtn = nodes[i].Attributes["Btn"].Value;
                        }
                    }
                }
                else
                {
                    V_SpinBonus = string.Empty;
                    V_SpinBonus2 = string.Empty;
                    V_SpinBonusMain = string.Empty;
                    V_SpinBonusAnim = string.Empty;
                    V_SpinBonusBtn = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/EnterSound");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_EnterSound = nodes[i].Attributes["enterSound"].Value;
                    }
                }
                else
                {
                    V_EnterSound = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/MiniGameType");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_MiniGameType = nodes[i].Attributes["MiniGameType"].Value;
                    }
                }
                else
                {
                    V_MiniGameType = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/Mulitiply");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_Mulitiply = nodes[i].Attributes["mulitiply"].Value;
                    }
                }
                else
                {
                    V_Mulitiply = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/Clone");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_Clone = nodes[i].Attributes["clone"].Value;
                    }
                }
                else
                {
                    V_Clone = string.Empty;
                }
            }
            //免费游戏更换资源
            nodes = m_xmlDoc.SelectNodes("root/ChangeIcon");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_FreeSpinIconName = nodes[i].Attributes["changeIcon"].Value;
                    }
                }
                else
                {
                    V_FreeSpinIconName = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/ChangeBG");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_FreeSpinResName = nodes[i].Attributes["freeSpin"].Value;
                    }
                }
                else
                {
                    V_FreeSpinResName = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/ChangeBGEff");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        V_FreeSpinResNameEff = nodes[i].Attributes["freeSpinEff"].Value;
                    }
                }
                else
                {
                    V_FreeSpinResNameEff = string.Empty;
                }
            }
            nodes = m_xmlDoc.SelectNodes("root/ChangeBGEffOnce");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        if (nodes[i].Attributes["freeSpinEffOnce"] != null)
                        {
                            V_FreeSpinResNameEffOnce = nodes[i].Attributes["freeSpinEffOnce"].Value;
                        }
                        else
                        {
                            V_FreeSpinResNameEffOnce = string.Empty;
                        }
                        if (nodes[i].Attributes["freeSpinEffOnceOld"] != null)
                        {
                            V_FreeSpinResNameEffOnceOld = nodes[i].Attributes["freeSpinEffOnceOld"].Value;
                        }
                        else
                        {
                            V_FreeSpinResNameEffOnceOld = string.Empty;
                        }
                        if (nodes[i].Attributes["miniGameEffOnce"] != null)
                        {
                            V_MiniGameNameEffOnce = nodes[i].Attributes["miniGameEffOnce"].Value;
                        }
                        else
                        {
                            V_MiniGameNameEffOnce = string.Empty;
                        }
                    }
                }
                else
                {
                    V_FreeSpinResNameEffOnce = string.Empty;
                    V_MiniGameNameEffOnce = string.Empty;
                    V_FreeSpinResNameEffOnceOld = string.Empty;
                }
            }
            else
            {
                V_FreeSpinResNameEffOnce = string.Empty;
                V_MiniGameNameEffOnce = string.Empty;
                V_FreeSpinResNameEffOnceOld = string.Empty;
            }
            nodes = m_xmlDoc.SelectNodes("root/BoxAnim");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        if (nodes[i].Attributes["boxAnim"] != null)
                        {
                            V_BoxAnimType = int.Parse(nodes[i].Attributes["boxAnim"].Value);
                        }
                        else
                        {
                            V_BoxAnimType = 0;
                        }
                        if (nodes[i].Attributes["boxAnimNew"] != null)
                        {
                            V_BoxAnimTypeNew = nodes[i].Attributes["boxAnimNew"].Value;
                        }
                        else
                        {
                            V_BoxAnimTypeNew = string.Empty;
                        }
                    }
                }
                else
                {
                    V_BoxAnimType = 0;
                    V_BoxAnimTypeNew = string.Empty;
                }
            }
            //扩展Wild资源
            nodes = m_xmlDoc.SelectNodes("root/StandWild");
            if (nodes != null)
            {
                V_ZeroResName = string.Empty;
                V_OneResName = string.Empty;
                V_TwoResName = string.Empty;
                V_LoopResName = string.Empty;
                V_ZeroResName1 = string.Empty;
                V_OneResName1 = string.Empty;
                V_TwoResName1 = string.Empty;
                V_LoopResName1 = string.Empty;
                if (nodes.Count > 0)
                {
                    // One StandWild node fills the first set. With two or more, the second node
                    // fills the ...1 set and further nodes are not read.
                    if (nodes.Count == 1)
                    {
                        V_ZeroResName = nodes[0].Attributes["active0"].Value;
                        V_OneResName = nodes[0].Attributes["active1"].Value;
                        V_TwoResName = nodes[0].Attributes["active2"].Value;
                        V_LoopResName = nodes[0].Attributes["loop"].Value;
                    }
                    else
                    {
                        V_ZeroResName = nodes[0].Attributes["active0"].Value;
                        V_OneResName = nodes[0].Attributes["active1"].Value;
                        V_TwoResName = nodes[0].Attributes["active2"].Value;
                        V_LoopResName = nodes[0].Attributes["loop"].Value;
                        V_ZeroResName1 = nodes[1].Attributes["active0"].Value;
                        V_OneResName1 = nodes[1].Attributes["active1"].Value;
                        V_TwoResName1 = nodes[1].Attributes["active2"].Value;
                        V_LoopResName1 = nodes[1].Attributes["loop"].Value;
                    }
                }
                else
                {
                    V_ZeroResName = string.Empty;
                    V_OneResName = string.Empty;
                    V_TwoResName = string.Empty;
                    V_LoopResName = string.Empty;
                    V_ZeroResName1 = string.Empty;
                    V_OneResName1 = string.Empty;
                    V_TwoResName1 = string.Empty;
                    V_LoopResName1 = string.Empty;
                }
            }
            //加速效果
            nodes = m_xmlDoc.SelectNodes("root/SpeedUp");
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        if (nodes[i].Attributes["speedUp"] != null)
                        {
                            V_SpeedUpAnimName = nodes[i].Attributes["speedUp"].Value;
                        }
                        else
                        {
                            V_SpeedUpAnimName = string.Empty;
                        }
                        if (nodes[i].Attributes["speedSound"] != null)
                        {
                            V_SpeedUpSoundName = nodes[i].Attributes["speedSound"].Value;
                        }
                        else
                        {
                            V_SpeedUpSoundName = string.Empty;
                        }
                        if (nodes[i].Attributes["speedFiveSound"] != null)
                        {
                            V_SpeedFiveSoundName = nodes[i].Attributes["speedFiveSound"].Value;
                        }
                        else
                        {
                            V_SpeedFiveSoundName = string.Empty;
                        }
                        if (nodes[i].Attributes["ScattarNum"] != null)
                        {
                            V_SpeedScattarNum = nodes[i].Attributes["ScattarNum"].Value;
                        }
                        else
                        {
                            V_SpeedScattarNum = "0";
                        }
                        if (nodes[i].Attributes["speedUpType"] != null)
                        {
                            V_SpeedUpType = nodes[i].Attributes["speedUpType"].Value;
                        }
                        else
                        {
                            V_SpeedUpType = string.Empty;
                        }
                        if (nodes[i].Attributes["firstSpeedUp"] != null)
                        {
                            V_FirstSpeedUpAnimName = nodes[i].Attributes["firstSpeedUp"].Value;
                        }
                        else
                        {
                            V_FirstSpeedUpAnimName = string.Empty;
                        }
                        if (nodes[i].Attributes["firstSpeedUp2"] != null)
                        {
                            V_FirstSpeedUpAnimName2 = nodes[i].Attributes["firstSpeedUp2"].Value;
                        }
                        else
                        {
                            V_FirstSpeedUpAnimName2 = string.Empty;
                        }
                    }
                }
                else
                {
                    V_SpeedUpAnimName = string.Empty;
                    V_SpeedUpSoundName = string.Empty;
                    V_SpeedFiveSoundName = string.Empty;
                    V_SpeedScattarNum = "0";
                    V_SpeedUpType = string.Empty;
                    V_FirstSpeedUpAnimName = string.Empty;
                    V_FirstSpeedUpAnimName2 = string.Empty;
                }
                // NoBonusSpeed is read only inside the SpeedUp section's check.
                nodes = m_xmlDoc.SelectNodes("root/NoBonusSpeed");
                if (nodes != null)
                {
                    if (nodes.Count > 0)
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            if (nodes[i].Attributes["noBonusSpeed"] != null)
                            {
                                V_NoBonusSpeed = nodes[i].Attributes["noBonusSpeed"].Value;
                            }
                            else
                            {
                                V_NoBonusSpeed = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        V_NoBonusSpeed = string.Empty;
                    }
                }
            }
        }
        else
        {
            ResetSpecRuleVal();
        }
    }

    //重置中奖展示信息
    private void ResetRewardLine()
    {
        // Per-reply reset. The 15 reward slots and the 5 per-column long-icon slots are created on
        // first use and set to -1 afterwards, so their lengths stay fixed. Then every per-spin
        // feature list and flag, including m_IsNewFreeSpin, is cleared.
        if (m_RewardIconList.Count == 0)
        {
            for (int i = 0; i < 15; i++)
            {
                m_RewardIconList.Add("-1");
            }
        }
        else
        {
            for (int i = 0; i < 15; i++)
            {
                m_RewardIconList[i] = "-1";
            }
        }
        if (m_BigIconStartIndex.Count == 0)
        {
            for (int i = 0; i < 5; i++)
            {
                m_BigIconStartIndex.Add(-1);
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                m_BigIconStartIndex[i] = -1;
            }
        }
        if (m_BigIconInRow.Count == 0)
        {
            for (int i = 0; i < 5; i++)
            {
                m_BigIconInRow.Add(-1);
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                m_BigIconInRow[i] = -1;
            }
        }
        m_ChangeWildIndex.Clear();
        m_ChangeWildIndex2.Clear();
        m_ChangeWildIcon2 = 0;
        m_ChangeWildRow.Clear();
        m_BigRankWildIndex.Clear();
        m_BigRankWildIcon = 0;
        V_StandWildIconIndex.Clear();
        V_StartStandWildPos = string.Empty;
        V_StandWildRate = 1;
        m_RewardBoxAnim.Clear();
        m_RewardIconAnim.Clear();
        m_RewardIconAnimFather.Clear();
        m_RewardLongIconAnim.Clear();
        m_ChangeIconList.Clear();
        m_IfGetDiamond = false;
        m_IfGetDiamondBonus = false;
        m_IfGetDiamondBonus2 = false;
        m_IfGetMiniGame = false;
        m_FreeBet = 0;
        m_Multiply = 0;
        m_RevealList.Clear();
        m_RevealIconIndex = string.Empty;
        m_IfReveal = false;
        m_IfHotSymbolOnce = false;
        m_IfCompassWild = false;
        m_IfNtoNWild = false;
        m_IfTurntableScattar = false;
        m_IsChangeWild2 = false;
        m_IsBigRankWild = false;
        m_IfTurntableFreeSpin = false;
        m_TurntableScattarResult = 0;
        m_TurntableScattarList.Clear();
        m_IfOneJackPotCollect = false;
        m_OneJackPotPos.Clear();
        m_IfOneJackPotBonus = false;
        m_OneJackPotBonusType = 0;
        m_OneJackPotBonusValue = 0;
        m_MiddleBigIconList.Clear();
        m_IfMiddleBigIconEvent = false;
        m_IfMiddleBigIcon = false;
        m_FreeSpinAddList.Clear();
        m_FreeSpinAddNum = 0;
        m_IfFreeSpinAdd = false;
        m_IsNewFreeSpin = false;
    }

    //没有特殊玩法时清空所有配置
    private void ResetSpecRuleVal()
    {
        // Clears every config-derived value for missions typed None, covering what ReadSlotsConfig
        // would otherwise set.
        V_FreeSpinResNameEffOnce = string.Empty;
        V_FreeSpinResNameEffOnceOld = string.Empty;
        V_MiniGameNameEffOnce = string.Empty;
        m_PlayerTable.BackGround = string.Empty;
        m_PlayerTable.BG = string.Empty;
        m_PlayerTable.End = string.Empty;
        m_PlayerTable.Left = string.Empty;
        m_PlayerTable.Right = string.Empty;
        m_CanShowLongIcon.Clear();
        m_ChangeWildInfo2.id = 0;
        V_BigRankWild = string.Empty;
        m_ChangeWildInfo.id = 0;
        m_ChangeWildInfo.active = string.Empty;
        m_ChangeWildInfo.shoot = string.Empty;
        m_ChangeWildInfo.shootOffset = string.Empty;
        m_ChangeWildInfo.shootBoom = string.Empty;
        m_ChangeWildInfo.shootThree = string.Empty;
        m_ChangeWildInfo.WonderlandSpc = string.Empty;
        m_ChangeWildInfo.FreeSpinWild = string.Empty;
        m_ChangeWildInfo.Play = string.Empty;
        m_NoBonus = string.Empty;
        m_NewWildAnim = string.Empty;
        m_BeforeBigWinEff = -1;
        m_LockWildSound = string.Empty;
        m_BgTitle = string.Empty;
        m_BgTitleList = string.Empty;
        m_FreeSpinWildSound = string.Empty;
        m_HighIcon = string.Empty;
        m_HighIcon6 = string.Empty;
        m_BigAnim = string.Empty;
        m_SlotsIconNumLow.Clear();
        m_SlotsIconNumHigh.Clear();
        m_addIconBgDown = string.Empty;
        m_SlotPanel = EM_SlotPanelType.ThreeToFive;
        m_BGAndSpinMusic = string.Empty;
        m_MultiWild.Clear();
        m_MutilHigh = string.Empty;
        m_DiamondBarName = string.Empty;
        m_TurntableType = string.Empty;
        m_WildScattar = string.Empty;
        m_Respin = string.Empty;
        m_RespinLab = string.Empty;
        m_JackPotBarName = string.Empty;
        m_AllJackPotNmae = string.Empty;
        m_OneJackPotName = string.Empty;
        m_OneJackPotType = 0;
        m_DoubleJackPotIconList.Clear();
        m_SelectedDoubleJackPot = -1;
        m_DragonsBarName = string.Empty;
        m_DragonsAnimName = string.Empty;
        m_HotSymbol = string.Empty;
        m_PositionBonus = string.Empty;
        m_New256 = string.Empty;
        m_Reveal = string.Empty;
        m_CompassWild = string.Empty;
        m_CompassWildNorth = string.Empty;
        m_NtoNWild = string.Empty;
        m_LineMultipe = string.Empty;
        m_FreeSpinSelectType = 0;
        m_FreeSpinSelectEffType = 0;
        m_FreeSpinChangeWild = string.Empty;
        m_pandaSpcType = string.Empty;
        m_MiddleBigIcon = string.Empty;
        m_MiddleBigIconAnimList.Clear();
        m_WildAnim = string.Empty;
        m_DiamondPointName = string.Empty;
        m_DiamondBonusName = string.Empty;
        V_SpecShowImg = string.Empty;
        m_CombAnimInfo.Same2x2 = string.Empty;
        m_CombAnimInfo.Same3x3 = string.Empty;
        m_BigIconAdminInfoKeys.Clear();
        m_BigIconAdminIndexKeys.Clear();
        m_BigIconAdminEffType = string.Empty;
        V_CombMovie = string.Empty;
        V_CombMovieRim = string.Empty;
        V_AudioMovie = string.Empty;
        V_SlotsBackMovie = string.Empty;
        V_LockWildType = EM_LockWildType.None;
        V_BGSound = string.Empty;
        V_BGFreeSound = string.Empty;
        V_LongIconAniName = string.Empty;
        V_LongIconFreeSpinAniName = string.Empty;
        V_NoWin = string.Empty;
        V_FreeNotLongIcon = string.Empty;
        V_SpinBonus = string.Empty;
        V_SpinBonus2 = string.Empty;
        V_SpinBonusMain = string.Empty;
        V_SpinBonusAnim = string.Empty;
        V_SpinBonusBtn = string.Empty;
        V_EnterSound = string.Empty;
        V_MiniGameType = string.Empty;
        V_Mulitiply = string.Empty;
        V_Clone = string.Empty;
        V_BoxAnimType = 0;
        V_BoxAnimTypeNew = string.Empty;
        V_SpeedUpAnimName = string.Empty;
        V_SpeedUpSoundName = string.Empty;
        V_SpeedFiveSoundName = string.Empty;
        V_SpeedScattarNum = "0";
        V_SpeedUpType = string.Empty;
        V_FirstSpeedUpAnimName = string.Empty;
        V_FirstSpeedUpAnimName2 = string.Empty;
        V_NoBonusSpeed = string.Empty;
        V_FreeSpinStartBg = string.Empty;
        V_FreeSpinStartPosNum = string.Empty;
        V_FreeSpinStartPosButton = string.Empty;
        V_FreeSpinStartPosLab = string.Empty;
        V_FreeSpinEndBg = string.Empty;
        V_FreeSpinEndPosNum = string.Empty;
        V_FreeSpinEndPosCoin = string.Empty;
        V_FreeSpinEndPosButton = string.Empty;
        V_FreeSpinRetrigger = string.Empty;
        V_FreeSpinRetriggerNum = string.Empty;
    }

    //-----------------------------------------------------------------改成按图显示一排的时候判断，五行时没用--------------------------------
    //修改中奖的长图标某行的显示结果，及此行能显示的长图标
    private void CheckLongIcon2()
    {
        // Walks the columns while tracking each column's first cell; a column whose long-icon code
        // is 0 or more gets its cells rewritten.
        int tempIconStart = 0;
        int tempBigIconStart = -1;
        for (int i = 0; i < m_RowCount; i++)
        {
            tempBigIconStart = IsExitsBigIconInRow2(i, tempIconStart);
            if (tempBigIconStart > -1)
            {
                ChangeResultForBigIcon2(i, tempBigIconStart, tempIconStart);
            }
            tempIconStart += m_IconEachRow[i];
        }

    }
    //存储当前出现的大图标，及开始的位置
    private int LongIconStartIndex2(int row, int BigIcon, int startIndex)
    {
        //bigIconStart记录当前行应显示长图标从哪个ICON开始
        int bigIconStart = -1;
        // Encodes where the long icon B sits in a column of n cells. If the first cell holds it,
        // the result is the match count minus 1, so [B,B,x] gives 1. Otherwise the m matches in
        // cells 1..n-1 give 2n - (m - 1) - 1: with n = 3, [x,B,B] gives 4 and [x,x,B] gives 5. No
        // match stores -1 for the column's icon.
        if (m_slotsIcon[startIndex] == BigIcon)
        {
            bigIconStart++;
            for (int i = 1; i < m_IconEachRow[row]; i++)
            {
                if (m_slotsIcon[startIndex + i] == BigIcon)
                {
                    bigIconStart++;
                }
            }
            m_BigIconInRow[row] = BigIcon;
        }
        else
        {
            for (int i = 1; i < m_IconEachRow[row]; i++)
            {
                if (m_slotsIcon[startIndex + i] == BigIcon)
                {
                    bigIconStart++;
                }
            }
            if (bigIconStart != -1)
            {
                bigIconStart = m_IconEachRow[row] * 2 - bigIconStart - 1;
                m_BigIconInRow[row] = BigIcon;
            }
            else
            {
                m_BigIconInRow[row] = -1;
            }
        }
        m_BigIconStartIndex[row] = bigIconStart;
        return bigIconStart;

    }
    public string F_IsNeedChangeForBigIcon(int row, int index)
    {
        // Returns the long-icon piece for an offset in a column. For start s and k pieces, offsets
        // s-k+1 to s map to show[s - index]; with s = 2 and k = 3, offset 0 gets show[2]. Columns
        // without a long icon, and offsets outside that range, return "-1".
        int BigIcon = m_BigIconInRow[row];
        if (BigIcon != -1)
        {
            int BigIconNum = m_CanShowLongIcon[BigIcon].show.Count;
            int bigIconStart = m_BigIconStartIndex[row];
            int tempIndex = bigIconStart - BigIconNum;
            if (index <= bigIconStart && index > tempIndex)
            {
                return m_CanShowLongIcon[BigIcon].show[bigIconStart - index];
            }
        }
        return "-1";
    }

    //修改长图标
    private void ChangeResultForBigIcon2(int row, int LongStart, int RowIconStart)
    {
        //以每行起始位置结算，不用计算连续性，直接显示有几个大图标
        int Bigicon = F_GetExitsBigIconByRow(row);
        // Writes pieces into the column. Starts below n fill cells 0 to start with show[start -
        // i], so start 1 puts show[1] in cell 0 and show[0] in cell 1. Larger starts fill from the
        // bottom: start 4 with n = 3 covers 3 - 1 = 2 cells, with show[1] in cell 2 and show[2] in
        // cell 1.
        int alonStart = LongStart % (m_IconEachRow[row]);
        alonStart = (m_IconEachRow[row]) - alonStart;
        if (LongStart < (m_IconEachRow[row]))
        {
            for (int i = 0; i <= LongStart; i++)
            {
                m_slotsIcon[RowIconStart + i] = int.Parse(m_CanShowLongIcon[Bigicon].show[LongStart - i]);
            }
        }
        else
        {
            for (int i = 1; i <= alonStart; i++)
            {
                m_slotsIcon[RowIconStart + (m_IconEachRow[row]) - i] = int.Parse(m_CanShowLongIcon[Bigicon].show[i]);
            }
        }
    }

    //确定某一行最后是否出现了长图标
    private int IsExitsBigIconInRow2(int rowNum, int RowIndex)
    {
        // Finds the first cell in the column whose icon is a configured long icon and returns
        // LongIconStartIndex2's code for it, or -1 with the column's stored entries left
        // untouched.
        int tempicon = 0;
        int isTemp = 0;
        int longIconIndex = -1;
        for (int i = 0, ilen = m_IconEachRow[rowNum]; i < ilen; i++)
        {
            isTemp = RowIndex + i;
            tempicon = m_slotsIcon[isTemp];
            if (m_CanShowLongIcon.ContainsKey(tempicon))
            {
                longIconIndex = LongIconStartIndex2(rowNum, tempicon, RowIndex);
                break;
            }
        }
        return longIconIndex;
    }
    //确定某一行有几个长图标
    public int F_GetExitsBigIconByRow(int rowNum)
    {
        // Bounds-checked reads of the per-column long-icon data; -1 for a bad column.
        if (m_BigIconInRow.Count > rowNum && rowNum >= 0)
        {
            return m_BigIconInRow[rowNum];
        }
        return -1;
    }
    //确定某一行最大长图标的开始Icon
    public int F_GetExitsBigIconStartByRow(int rowNum)
    {
        if (m_BigIconStartIndex.Count > rowNum && rowNum >= 0)
        {
            return m_BigIconStartIndex[rowNum];
        }
        return -1;
    }


    public Dictionary<int, LongIcon> V_LongIconConfig
    {
        get
        {
            return m_CanShowLongIcon;
        }
    }
    public bool V_IsNeedChangeWild
    {
        get
        {
            // V_IsNeedChangeWild, V_IsNeedChangeWild2 and V_IsNeedBigRankWild each report their
            // flag once and then clear it.
            if (m_IsChangeWild)
            {
                m_IsChangeWild = false;
                return true;
            }
            return false;
        }
    }
    public bool V_IsNeedChangeWild2
    {
        get
        {
            if (m_IsChangeWild2)
            {
                m_IsChangeWild2 = false;
                return true;
            }
            return false;
        }
    }
    public bool V_IsNeedBigRankWild
    {
        get
        {
            if (m_IsBigRankWild)
            {
                m_IsBigRankWild = false;
                return true;
            }
            return false;
        }
    }
    public List<int> V_ChangeWildIndex
    {
        get
        {
            return m_ChangeWildIndex;
        }
    }
    public List<int> V_ChangeWildIndex2
    {
        get
        {
            return m_ChangeWildIndex2;
        }
    }
    public int V_ChangeWildIcon2
    {
        get
        {
            return m_ChangeWildIcon2;
        }
    }
    public List<int> V_BigRankWildIndex
    {
        get
        {
            return m_BigRankWildIndex;
        }
    }
    public int V_BigRankWildIcon
    {
        get
        {
            return m_BigRankWildIcon;
        }
    }
    public List<int> V_ChangeWildRow
    {
        get
        {
            return m_ChangeWildRow;
        }
    }
    public ChangeWild V_ChangeWildConfig
    {
        get
        {
            return m_ChangeWildInfo;
        }
    }
    public ChangeWild V_ChangeWildConfig2
    {
        get
        {
            return m_ChangeWildInfo2;
        }
    }
    public PlayTable V_PlayerTable
    {
        get
        {
            return m_PlayerTable;
        }
    }
    public string V_DiamondBarName
    {
        get
        {
            return m_DiamondBarName;
        }
    }
    public string V_TurntableType
    {
        get
        {
            return m_TurntableType;
        }
    }
    public string V_WildScattar
    {
        get
        {
            return m_WildScattar;
        }
    }
    public string V_Respin
    {
        get
        {
            return m_Respin;
        }
    }
    public string V_RespinLab
    {
        get
        {
            return m_RespinLab;
        }
    }
    public string V_DiamondPointName
    {
        get
        {
            return m_DiamondPointName;
        }
    }
    public string V_DiamondBonusName
    {
        get
        {
            return m_DiamondBonusName;
        }
    }
    public string V_ALLjackPotName
    {
        get
        {
            return m_AllJackPotNmae;
        }
    }
    public string V_JackPotBarName
    {
        get
        {
            return m_JackPotBarName;
        }
    }
    public string V_OneJackPotName
    {
        get
        {
            return m_OneJackPotName;
        }
    }
    public int V_OneJackPotType
    {
        get
        {
            return m_OneJackPotType;
        }
    }
    public List<int> V_DoubleJackPotIconList
    {
        get
        {
            return m_DoubleJackPotIconList;
        }
    }
    public int V_SelectedDoubleJackPot
    {
        get
        {
            return m_SelectedDoubleJackPot;
        }
        set
        {
            m_SelectedDoubleJackPot = value;
        }
    }
    public string V_DragonsBarName
    {
        get
        {
            return m_DragonsBarName;
        }
    }
    public string V_DragonsAnimName
    {
        get
        {
            return m_DragonsAnimName;
        }
    }
    public string V_HotSymbol
    {
        get
        {
            return m_HotSymbol;
        }
    }
    public string V_PositionBonus
    {
        get
        {
            return m_PositionBonus;
        }
    }
    public string V_CompassWild
    {
        get
        {
            return m_CompassWild;
        }
    }
    public string V_NtoNWild
    {
        get
        {
            return m_NtoNWild;
        }
    }
    public string V_LineMultipe
    {
        get
        {
            return m_LineMultipe;
        }
    }
    public int V_FreeSpinSelectType
    {
        get
        {
            return m_FreeSpinSelectType;
        }
    }
    public int V_FreeSpinSelectEffType
    {
        get
        {
            return m_FreeSpinSelectEffType;
        }
    }
    public string V_FreeSpinChangeWild
    {
        get
        {
            return m_FreeSpinChangeWild;
        }
    }
    public string V_PandaSpcType
    {
        get
        {
            return m_pandaSpcType;
        }
    }
    public string V_CompassWildNorth
    {
        get
        {
            return m_CompassWildNorth;
        }
    }
    public string V_New256
    {
        get
        {
            return m_New256;
        }
    }
    public string V_Reveal
    {
        get
        {
            return m_Reveal;
        }
    }
    public string V_MiddleBigIcon
    {
        get
        {
            return m_MiddleBigIcon;
        }
    }
    public List<string> V_MiddleBigIconAnimList
    {
        get
        {
            return m_MiddleBigIconAnimList;
        }
    }
    public bool V_IfReveal
    {
        get
        {
            return m_IfReveal;
        }
        set
        {
            m_IfReveal = value;
        }
    }
    public bool V_IfHotSymbolOnce
    {
        get
        {
            return m_IfHotSymbolOnce;
        }
        set
        {
            m_IfHotSymbolOnce = value;
        }
    }
    public bool V_IfCompassWild
    {
        get
        {
            return m_IfCompassWild;
        }
        set
        {
            m_IfCompassWild = value;
        }
    }
    public bool V_IfTurntableScattar
    {
        get
        {
            return m_IfTurntableScattar;
        }
        set
        {
            m_IfTurntableScattar = value;
        }
    }
    public bool V_IfTurntableFreeSpin
    {
        get
        {
            return m_IfTurntableFreeSpin;
        }
        set
        {
            m_IfTurntableFreeSpin = value;
        }
    }
    public int V_TurntableScattarResult
    {
        get
        {
            return m_TurntableScattarResult;
        }
        set
        {
            m_TurntableScattarResult = value;
        }
    }
    public List<int> V_TurntableScattarList
    {
        get
        {
            return m_TurntableScattarList;
        }
        set
        {
            m_TurntableScattarList = value;
        }
    }
    public bool V_IfNtoNWild
    {
        get
        {
            return m_IfNtoNWild;
        }
        set
        {
            m_IfNtoNWild = value;
        }
    }
    public bool V_IfOneJackPotCollect
    {
        get
        {
            return m_IfOneJackPotCollect;
        }
        set
        {
            m_IfOneJackPotCollect = value;
        }
    }
    public Dictionary<int, int> V_OneJackPotPos
    {
        get
        {
            return m_OneJackPotPos;
        }
    }
    public bool V_IfOneJackPotBonus
    {
        get
        {
            return m_IfOneJackPotBonus;
        }
        set
        {
            m_IfOneJackPotBonus = value;
        }
    }
    public int V_OneJackPotBonusType
    {
        get
        {
            return m_OneJackPotBonusType;
        }
    }
    public double V_OneJackPotBonusValue
    {
        get
        {
            return m_OneJackPotBonusValue;
        }
    }
    public bool V_IfMiddleBigIcon
    {
        get
        {
            return m_IfMiddleBigIcon;
        }
        set
        {
            m_IfMiddleBigIcon = value;
        }
    }
    public string V_WildAnim
    {
        get
        {
            return m_WildAnim;
        }
    }
    public string V_NoBonus
    {
        get
        {
            return m_NoBonus;
        }
    }
    public string V_NewWildAnim
    {
        get
        {
            return m_NewWildAnim;
        }
    }
    public int V_BeforeBigWinEff
    {
        get
        {
            return m_BeforeBigWinEff;
        }
    }
    public string V_LockWildSound
    {
        get
        {
            return m_LockWildSound;
        }
    }
    public string V_BgTitle
    {
        get { return m_BgTitle; }
    }
    public string V_BgTitleList
    {
        get { return m_BgTitleList; }
    }
    public string V_FreespinWildSound
    {
        get
        {
            return m_FreeSpinWildSound;
        }
    }
    public string V_HighIcon
    {
        get
        {
            return m_HighIcon;
        }
    }
    public string V_HighIcon6
    {
        get
        {
            return m_HighIcon6;
        }
    }
    public string V_BigAnim
    {
        get
        {
            return m_BigAnim;
        }
    }
    public EM_SlotPanelType V_SlotPanel
    {
        get
        {
            return m_SlotPanel;
        }
    }
    public string V_BGAndSpinMusic
    {
        get
        {
            return m_BGAndSpinMusic;
        }
    }
    public List<string> V_MultiWild
    {
        get
        {
            return m_MultiWild;
        }
    }
    public string V_MutilHigh
    {
        get
        {
            return m_MutilHigh;
        }
    }
    //主要兼容v1.6关卡特定界面的效果，后续不推荐此属性，一旦赋值不为空，在界面底层显示后，置空此属性
    public string V_SpecShowImg
    {
        get
        {
            return m_ShowSpecImgName;
        }
        set
        {
            m_ShowSpecImgName = value;
        }
    }
    public CombBlock V_CombBlockInfo
    {
        get { return m_CombAnimInfo; }
    }
    //Block播放流程
    public EM_IconBlockType V_IconBlock
    {
        get
        {
            // Returns the block type once, then resets it to None.
            EM_IconBlockType tempType = m_BlockType;
            m_BlockType = EM_IconBlockType.None;
            return tempType;
        }
    }
    public int V_BlockStartIconIndex
    {
        get { return m_BlockIconIndex; }
    }

    //---多大图标效果
    //key = Bigicon Index
    public Dictionary<int, string> V_BigIconAdminInfo
    {
        get { return m_BigIconAdminInfo; }
    }
    public List<int> V_BigIconAdminInfoKeys
    {
        get { return m_BigIconAdminInfoKeys; }
    }
    public string V_BigIconAdminEffType
    {
        get { return m_BigIconAdminEffType; }
    }
    public List<int> V_BigIconAdminIndexKeys
    {
        get { return m_BigIconAdminIndexKeys; }
    }
    public EM_BigAdminType V_BigIconAdminType
    {
        get
        {
            // Same read-once pattern for the big-admin type.
            EM_BigAdminType temp = m_BigIconAdminType;
            m_BigIconAdminType = EM_BigAdminType.None;
            return temp;
        }
    }
    public int V_BigIconAdminIndex
    {
        get
        {
            return m_BigIconAdminIndex;
        }
    }
    public int V_BigIconAdminIndexType
    {
        get { return m_BigIconAdminIndexType; }
    }
    public int V_BigIconVideo
    {
        get { return m_BigIconVideo; }
    }
    public bool V_PlayCombMovie
    {
        get
        {
            // Read-once flag for the comb movie.
            bool temp = m_IsPlayCombMovie;
            m_IsPlayCombMovie = false;
            return temp;
        }
    }
    private void CheckLockWild(string LockPos)
    {
        // Takes the full lock list "p1,p2,...". If it is longer than the current list, the
        // positions not yet locked are collected and their columns (position / 3) are added once
        // each to V_LockWildSoundList; the list then replaces V_LockWildIndex. Current {4} with
        // "4,7,9" adds columns 2 and 3 and stores 4, 7 and 9.
        string[] PosLock = LockPos.Split(',');
        List<int> PosLockList = new List<int>();
        int row = 0;
        if (PosLock.Length > V_LockWildIndex.Count)
        {
            for (int i = 0; i < PosLock.Length; i++)
            {
                if (!V_LockWildIndex.Contains(int.Parse(PosLock[i])))
                {
                    PosLockList.Add(int.Parse(PosLock[i]));
                }
            }
        }
        if (PosLockList.Count > 0)
        {
            foreach (int i in PosLockList)
            {
                row = i / 3;
                if (!V_LockWildSoundList.Contains(row))
                {
                    V_LockWildSoundList.Add(row);
                }
            }
        }
        V_LockWildIndex.Clear();
        for (int i = 0; i < PosLock.Length; i++)
        {
            V_LockWildIndex.Add(int.Parse(PosLock[i]));
        }
    }
    private void CleanAllLockWild()
    {
        // Releases all locked wilds; called on mission start and when a free-spin round ends.
        V_LockWildIndex.Clear();
    }
    /// <summary>
    /// Jackpot -------data
    public class JackPotData
    {
        /// <summary>
        /// Parsed from "id_go_all_value_bonus" entries; F_SetJackPotMission leaves JackPotBonus at
        /// its default.
        /// </summary>
        public float JackPotValue;
        public int JackPotGo;
        public int JackPotAll;
        public float JackPotBonus;
    }
    public class DragonsData
    {
        /// <summary>
        /// Parsed from "index_all_go_bet" entries and stored under the same index.
        /// </summary>
        public int DragonsIndex;
        public int DragonsGo;
        public int DragonsAll;
        public float DragonsBet;
    }

    public class PlayTable
    {
        /// <summary>
        /// Values of the PlayTable resource node's attributes of the same names.
        /// </summary>
        public string Left;
        public string Right;
        public string End;
        public string BG;
        public string BackGround;
    }


    //--------------------------------------------------LongIcon数据
    public class LongIcon
    {
        /// <summary>
        /// Long-icon config: id is the board icon that triggers it, and show lists the piece ids
        /// used by the rewrite. active and freeSpinAct are also copied to V_LongIconAniName and
        /// V_LongIconFreeSpinAniName.
        /// </summary>
        public int id;
        public string active = string.Empty;
        public List<string> show;
        public string freeSpinAct = string.Empty;

    }
    //--------------------------------------------------ChangeWild数据
    public class ChangeWild
    {
        /// <summary>
        /// Filled from the ChangeWild config; ChangeWildEff is only set on the RankWild instance
        /// and defaults to -1.
        /// </summary>
        public int id;
        public string active;
        public string shoot;
        public string shootOffset;
        public int ChangeWildEff = -1;

        public string Play;
        public string shootBoom;
        public string shootThree;
        public string WonderlandSpc;
        public string FreeSpinWild;
    }
 
    public class CombBlock
    {
        /// <summary>
        /// Animation names from the Comb2x2 and Comb3x3 config nodes.
        /// </summary>
        public string Same2x2 = string.Empty;
        public string Same3x3 = string.Empty;
    }
    public class BigIconAdmin
    {
        public string BigIconAdmin3x3 = string.Empty;
    }
}
