/*
 * Keeps the client's copy of the player's profile and fills it from XML replies to server
 * requests. The profile covers coins, diamonds, level and experience, bet multipliers, props,
 * salary and daily sign-in state, funds, cards and feature switches. Each F_ request method posts
 * a named action through m_ControlMgr.m_WebHelper with a callback. The callback loads the reply
 * into the single shared m_xmlDoc, copies attributes into fields or the nested info classes, and
 * raises an EM_GAMEEVENT so listeners can read the new values through the V_ properties. Several
 * replies go through two stages, where a *First callback picks a sub-node and hands its OuterXml
 * to a second parser that reloads m_xmlDoc. Bet choice is an index into m_Multiple, and each
 * change is saved per mission.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class LevelDB : DataBase {

	/// <summary>
	/// Reward shown for one level, filled from the lvlGift or nextlvlGift node. Coin, Wild and
	/// Double come from the "gold" and "props" attributes. BagItemList and BagItemListValue are
	/// kept in step, so the same index describes one item, and BagItemType counts how many entries
	/// were added. In the shown parser only coins go into the bag lists, with item code 1.
	/// </summary>
	public class LevelBonusInfo
	{
		public int Title = 0;
		public int Diam;
		public int Wild;
		public int Double;
		public int Coin;
		
		public int BagItemType = 0;
		public List<int> BagItemList = new List<int>();
		public List<string> BagItemListValue = new List<string>();
	}

	public class CtrlsInfo
	{
		public int Claim;
		public int RookieGift;
		public int Vip;
		public int Signin;
		public int LevelGift;
		public int Tournament;
		public int Activity;
		public int Prop; 
	}
	
	//破产信息
	public class PlayerPay
	{
		/// <summary>
		/// Filled by UserCollect_CallBack and UserCollect_CallBack2 from the claim node's
		/// attributes. The level-up reply also overwrites m_PayNum from its "pay" attribute.
		/// </summary>
		public int m_coolPayTime = 0;
		public int m_PassTime = 0;
		public int m_PayInterval = 0;
		public int m_PayNum= 0;
		public float m_PartPay;
		public int m_GetPay;
		public bool m_stu;
		public float m_Progress;

		/// <summary>
		/// Set from "isAd" equal to "1", and false when that attribute is missing. Only the first
		/// salary callback writes it.
		/// </summary>
		public bool IfAd = false;
	}
	
	//好友排行榜信息
	public class FBFriendSort : IComparable
	{
		/// <summary>
		/// Copied from the "sort" attribute. CompareTo ignores it, so it plays no part in the list
		/// order.
		/// </summary>
		public int Index;

		public int vipLv;

		public string FBID;

		public int LV;

		public string exp;

		public string nick;

		/// <summary>
		/// 用于控制排序
		/// </summary>
		/// <param name="obj">需要比较的值</param>
		/// <returns>1:大于,0:等于,-1:小于</returns>
		public int CompareTo(object obj)
		{
			// Orders friends by LV alone, in ascending order, so the lowest level sorts first.
			// Equal levels compare as 0, and List.Sort does not keep their incoming order. If obj
			// is not an FBFriendSort, otherValue is null and the resulting exception is caught and
			// rethrown as a plain Exception that carries only the message.
			try
			{
				int result;
				FBFriendSort otherValue = obj as FBFriendSort;
				if (LV > otherValue.LV)
				{
					result = 1;
				}
				else
				{
					if (LV < otherValue.LV)
					{
						result = -1;
					}
					else
					{
						result = 0;
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	}

	//每日奖励数据Class
	public class DayBonusData
	{
		/// <summary>
		/// One entry of the daily sign-in calendar, built from one underscore-separated item of the
		/// "day" attribute. ThisMonth is field 0 and DayLab is field 1.
		/// </summary>
		public int ThisMonth;
		public int DayLab;
		public int DayBonusType;
		public int BonusValue;

		public int DayVipType;

		public int VipValue;

		public int DayDiam;

		/// <summary>
		/// These defaults are overwritten by DayBonusNew_CallBack, which keeps the 1001 and 1002
		/// types but resets both values to 0 unless the entry's prop string supplies counts.
		/// </summary>
		public int DayPropType = 1001;//奖励道具类型
		public int DayPropValue = 1;//奖励道具值
		public int DayPropType2 = 1002;//奖励道具类型
		public int DayPropValue2 = 1;//奖励道具值

		public int VipDayDiam;
		
		public int VipDayPropType = 1001;//奖励道具类型
		public int VipDayPropValue = 1;//奖励道具值
		public int VipDayPropType2 = 1002;//奖励道具类型
		public int VipDayPropValue2 = 1;//奖励道具值
		
		public bool IfYes;

		public bool IfCollectYes;

		public bool IfVipYes;

		/// <summary>
		/// The two bag-list pairs follow the LevelBonusInfo pattern: a positive BonusValue adds one
		/// coin entry (code 1) to the normal lists, and a positive VipValue adds one to the Vip
		/// lists.
		/// </summary>
		public int BagItemType = 0;
		public List<int> BagItemList = new List<int>();
		public List<string> BagItemListValue = new List<string>();

		public int VipBagItemType = 0;
		public List<int> VipBagItemList = new List<int>();
		public List<string> VipBagItemListValue = new List<string>();
	}
	
	//每日奖励数据
	public class DayBonusPay
	{
		/// <summary>
		/// Copied from the sign-in node's "lvl" attribute when it is present.
		/// </summary>
		public string Title = string.Empty;

		/// <summary>
		/// Filled from the comma-separated "megagold" attribute of the salary reply. It is cleared
		/// and rebuilt only when that attribute exists.
		/// </summary>
		public List<string> dayBonus = new List<string>();

		public int day;

		public int Bonus;

		public float VipBonus;
		
		/// <summary>
		/// Holds DateTime.Now.Ticks from the last daily reply that parsed. F_GetUserDayBonusNew
		/// compares it with differTicks to limit refresh requests.
		/// </summary>
		public long LastTicks;
		
		public long gold;

		public bool sign;

		/// <summary>
		/// 18,000,000,000 ticks at 100 ns per tick is 1,800 seconds.
		/// </summary>
		public long differTicks = 18000000000;	//时间差三十分钟
		
		public int DayBonusYear;
		
		public int DayBonusMonth;
		
		public int DayBonusDay;
		
		/// <summary>
		/// Cleared and rebuilt, one DayBonusData per "day" entry, each time a reply carries a
		/// "date" attribute.
		/// </summary>
		public List<DayBonusData> DayBonusData = new List<DayBonusData>();

		public bool DayBonusVipsign;

		public int DayBonusVip;
		
		public bool DayBonusRightsign;
		
		public int DayBonusRightday;

		public int DayBonusRightdays;

		public int DayBonusRightBonusType;

		public int DayBonusRightBonus;
		
		public bool DayBonussign;
		
		public int DayBonusSignDay;

		public int DayBonusSignProgress;

		public int DayBonusSignAll;

		public int DayBonusSignData1;
		
		public int DayBonusSignBet1;

		public int DayBonusSignData2;
		
		public int DayBonusSignBet2;

		public int DayBonusSignData3;
		
		public int DayBonusSignBet3;

		/// <summary>
		/// Comes from the "extragold" attribute. Pid2, Price2 and Rate2 are the three
		/// underscore-separated parts of "extraprice", in that order.
		/// </summary>
		public List<string> dayBonus2 = new List<string>();

		public string Pid2 = string.Empty;

		public string Price2 = string.Empty;

		public string Rate2 = string.Empty;

		/// <summary>
		/// Parsed from the "time" attribute, and only when "date" is present.
		/// </summary>
		public int NextDayTime;
	}
	//升级数据log
	public class LevelUpLog
	{
		/// <summary>
		/// Filled in CanLevelUp_CallBack. MyLevel and the Left/Right pairs come from the "level"
		/// attribute, and the three Next strings are display text formatted there.
		/// </summary>
		public int MyLevel = 0;
		public int LeftLevel = 0;
		public string LeftName = string.Empty;
		public int RightLevel = 0;
		public string RightName = string.Empty;
		public string NextLevelExp = "0";
		public string NextLevelBonus = "0";
		public string NextLevelBet = "0";
	}
	//小猪信息
	public class PigInfo
	{
		/// <summary>
		/// Raw strings from a piggy node. When the reply holds several piggy nodes, the last one
		/// wins.
		/// </summary>
		public string PigPid;
		public string PigPrice;
		public string PigCoins;
		public string PigRate;
	}

	public class FundInfo
	{
		/// <summary>
		/// One day's reward in a fund plan. Wild and Double are taken by position from the first
		/// two entries of that day's "props" string.
		/// </summary>
		public int FundIndex = 0;
		public int FundCoin = 0;
		public int FundDiam = 0;
		public int FundWild = 0;
		public int FundDouble = 0;
	}

	public class CardInfo
	{
		/// <summary>
		/// One purchasable card from a "cards/card" node, keyed by CardIndex in m_CardDic.
		/// </summary>
		public int CardIndex = 0;
		
		public int Cardbonus = 0;
		
		public int CardDiam = 0;
		
		public int Cardduration = 0;
	}
	
	/// <summary>
	/// One parse buffer shared by every callback, and each LoadXml replaces its previous contents.
	/// Setting XmlResolver to null stops external references such as DTDs from being fetched while
	/// loading.
	/// </summary>
	private XmlDocument m_xmlDoc = new XmlDocument { XmlResolver = null };
	
	private bool m_IfRebuy = false;
	/// <summary>
	/// Raw "isRate" string from the player reply, stored without conversion.
	/// </summary>
	private string m_IfRate = "0";
	//用户userid
	private string m_userId = "0";
	//用户昵称
	private string m_userName = string.Empty;
	
	//玩家首购
	private bool m_IfFirstPay = false;
	
	//界面首冲显示
	private bool m_IfFirstPayScence = false;
	
	//用户fbid
	private string m_fbId = string.Empty;
	//显示红包
	private string m_fbShowBonus = string.Empty;
	//领取红包
	private string m_fbGetBonus = string.Empty;
	
	//是否fb登录成功
	private bool m_isFBLogin = false;

	/// <summary>
	/// Sent to the server as "icon" in F_GetUserInfo.
	/// </summary>
	private string m_userHeadPic = string.Empty;

	//好友列表
	private Dictionary<string, List<string>> m_friend;
	
	//工资和升级信息
	private PlayerPay m_PlayerPayInfo = new PlayerPay();
	
	//每日奖励信息
	private DayBonusPay m_PlayerDayBonus = new DayBonusPay();
	
	/// <summary>
	/// Set from "bagnum" in either salary reply. It keeps its old value when the attribute is
	/// absent.
	/// </summary>
	private int m_bagNum;
	/// <summary>/// 背包数量/// </summary>
	public int V_BagNum {
		get{return m_bagNum;}
		set{m_bagNum = value;}
	}
	
	//升级数据log
	private LevelUpLog m_LevelLog = new LevelUpLog();
	//小猪信息
	private PigInfo m_PigInfo = new PigInfo();
	
	//道具数量
	private Dictionary<int, int> m_propList = new Dictionary<int, int>();
	
	public override void F_InitData()
	{
	}
	
	protected override void CheckAllDataReal()
	{
	}
	
	public override void F_GetGameDataFromServer()
	{
	}
	
	/// <summary>
	/// Resets only the friend-ranking fetched flag, so the next screen can ask for the list again.
	/// All other cached player data keeps its values.
	/// </summary>
	public override void F_ReSetData()
	{
		m_IsGetFriendSort = false;
	}
	
	/// <summary>/// 获取userid/// </summary>
	public string V_UserId {
		get{return m_userId;}
		set{m_userId = value;}
	}
	/// <summary>/// 显示界面的用户昵称
	public string V_UserNickName {
		get{return m_userName;}
		set{m_userName = value;}
	}
	/// <summary>
	/// 好友user信息
	/// </summary>
	public Dictionary<string, List<string>> V_Friend
	{
		get{return m_friend;}
		set{m_friend = value;}
	}
	
	/// <summary>
	/// Current coin total. Replies set it directly. The F_SetPlayerPoint/F_ChangePlayerPoint pair
	/// also raises PlayerInfoChange, while the Only variant does not.
	/// </summary>
	private long m_NowPoint;
	
	
	/// <summary>
	/// Current diamond total. It follows the same Set/Change/Only split as the coin total.
	/// </summary>
	private int m_NowDaim;
	
	/// <summary>
	/// 用户等级
	/// </summary>
	private int m_level;
	
	/// <summary>
	/// 分享奖励
	/// </summary>
	private string m_FbShare;
	
	/// <summary>
	/// 当前经验
	/// </summary>
	private long m_exp;
	/// <summary>
	/// 所有经验
	/// </summary>
	private long m_allExp;
	
	/// <summary>
	/// True only when the player reply has "isnew" equal to "1".
	/// </summary>
	private bool m_isNew;
	/// <summary>
	/// 升级需要经验
	/// </summary>
	private long m_needExp;
	
	/// <summary>
	/// 本等级需要经验
	/// </summary>
	private long m_NowNeedExp;
	
	/// <summary>
	/// 升级红包
	/// </summary>
	private int m_LvUpBouns;
	/// <summary>
	/// One-shot flag set by a successful level-up reply and cleared the first time V_IsLvUped is
	/// read.
	/// </summary>
	private bool m_IsLvUped = false;
	
	
	/// <summary>
	/// 选择的倍数
	/// </summary>
	private int m_selMultIndex;
	
	/// <summary>
	/// Set true together with m_IsLvUped. Unlike that flag it is not cleared on read, so other code
	/// resets it through V_GetLvUpBonue.
	/// </summary>
	private bool m_GetLvUpBonue = false;
	
	/// <summary>
	/// 升级奖励显示
	/// </summary>
	private LevelBonusInfo m_NowInfo = new LevelBonusInfo();

	/// <summary>
	/// 下一升级显示
	/// </summary>
	private LevelBonusInfo m_NextInfo = new LevelBonusInfo();
	

	/// <summary>
	/// Stays at -1 until the first level-up reply sets it to the last value of that reply's bet
	/// list.
	/// </summary>
	private float m_NewBetCanUse = -1;
	private string m_LvUpOpenMission = string.Empty;
	
	private string m_NextOpenMission = string.Empty;

	/// <summary>
	/// In the shown code only CanLevelUp_CallBack writes this, using 0 or 2.
	/// </summary>
	private int m_LevelType = 0;//升级类型，0：玩家升级，1：关卡升级，2：都升

	/// <summary>
	/// Bet multipliers parsed from the "bet" attribute. The list is replaced whole by the login and
	/// level-up replies. m_selMultIndex indexes into it, and every accessor that reads it assumes
	/// at least one entry.
	/// </summary>
	private List<float> m_Multiple = new List<float>();
	
	/// <summary>
	/// Rebuilt by FBFriend_CallBack and sorted by CompareTo, so it is ordered by ascending level.
	/// </summary>
	private List<FBFriendSort> m_FriendSort = new List<FBFriendSort>();
	
	/// <summary>
	/// Maps each friend's "aid" to their "acc" nickname. It is rebuilt together with m_FriendSort.
	/// </summary>
	private Dictionary<string, string> m_FBFriend = new Dictionary<string, string>();
	
	private bool m_IsGetFriendSort = false;

	private bool m_NotGetFriendSort = false;
	
	/// <summary>
	/// One-shot flag from "isfb" equal to 1, consumed by V_IsFBFirstLogin.
	/// </summary>
	private bool m_IsFirstFBLogin = false;

	private bool m_IsFBLiked = false;

	private int m_HighRoller;

	private int m_VIPValue;

	/// <summary>
	/// 界面首充
	/// </summary>
	public bool V_IfFirstPayScence{get {return m_IfFirstPayScence;} set {m_IfFirstPayScence = value;}}
	
	/// <summary>
	/// 玩家首购
	/// </summary>
	public bool V_IfFirstPay{get {return m_IfFirstPay;}}
	
	/// <summary>
	/// 玩家网络状态
	/// </summary>
	public string V_IfRate {get{return m_IfRate;} set{m_IfRate = value;}}

	/// <summary>
	/// 升级类型，0：玩家升级，1：关卡升级，2：都升
	/// </summary>
	public int V_LevelType { get{return m_LevelType;}}

	/// <summary>
	/// 升级奖励显示
	/// </summary>
	public LevelBonusInfo V_NowInfo 
	{
		get{return m_NowInfo;}
	}

	/// <summary>
	/// 下一升级显示
	/// </summary>
	public LevelBonusInfo V_NextInfo
	{
		get{return m_NextInfo;}
	}
	
	/// <summary>
	/// 用户fb账号
	/// </summary>
	public string V_FBAccount {get{return m_fbId; } set{m_fbId = value; } }
	/// <summary>
	/// 显示界面的fb红包金额
	/// </summary>
	public string V_fbShowBonus {get{return m_fbShowBonus; } }
	/// <summary>
	/// 真正领取的fb红包金额
	/// </summary>
	public string V_fbGetBonus {get{return m_fbGetBonus; } }
	/// <summary>
	/// fb登录是否成功
	/// </summary>
	public bool V_IsFbLogin {get{return m_isFBLogin; } set{m_isFBLogin = value; } }

	public string V_FBHeadImgAddress { get { return m_userHeadPic; } set{ m_userHeadPic = value; } }
	
	/// <summary>
	/// FB好友排名数量
	/// </summary>
	public int V_FBFriendSortNum
	{
		get{return m_FriendSort.Count;}
	}

	public Dictionary<string, string> V_FBFriend
	{
		get{return m_FBFriend;}
	}
	
	/// <summary>
	/// 玩家金币数量
	/// </summary>
	public long V_GetNowPoint{get{return m_NowPoint;}}
	
	/// <summary>
	/// 玩家钻石数量
	/// </summary>
	public int V_GetNowDaim{get{return m_NowDaim;}}
	
	/// <summary>
	/// 玩家等级
	/// </summary>
	public int V_Level{get{return m_level;}}
	
	/// <summary>
	/// 玩家好友分享奖励
	/// </summary>
	public string V_FbShare{get{return m_FbShare;}}
	
	/// <summary>
	/// 玩家升级刷新缓冲
	/// </summary>
	public bool V_isNew{get{return m_isNew;}}
	
	/// <summary>
	/// 总经验
	/// </summary>
	public long V_ExpNum{get{return m_allExp;}}
	/// <summary>
	/// 当前经验
	/// </summary>
	public long V_CutExpNum{get{return m_exp;}}
	
	/// <summary>
	/// 所选择倍数
	/// </summary>
	public float V_UseBet{get{return m_Multiple[m_selMultIndex %= m_Multiple.Count];}}
	
	/// <summary>
	/// 玩家所能使用的最小倍数
	/// </summary>
	public float V_MinBet{get{return m_Multiple[0];}}
	/// <summary>
	/// 玩家所能使用的最大倍数
	/// </summary>
	public float V_MaxBet{get{return m_Multiple[m_Multiple.Count - 1];}}
	
	/// <summary>
	/// 玩家升级所需经验
	/// </summary>
	public long V_NeedExpNum{get{return m_needExp;}}
	
	/// <summary>
	/// 当前等级可获取经验
	/// </summary>
	public long V_NowNeedExpNum{get{return m_NowNeedExp;}}
	
	/// <summary>
	/// 升级奖励
	/// </summary>
	public int V_LvUpGetBonus{get {return m_LvUpBouns;}}
	
	/// <summary>/// 是否升级/// </summary>
	public bool V_IsLvUped{
		// Returns true at most once per level-up, because reading it clears the flag. A second
		// read without a new reply gives false.
		get{if(m_IsLvUped) {m_IsLvUped = false;	return true;} else {return false;}}
	}
	
	/// <summary>/// 领取升级奖励/// </summary>
	public bool V_GetLvUpBonue {get{return m_GetLvUpBonue;} set{m_GetLvUpBonue = value;}}
	
	/// <summary>
	/// 升级新加入的下注
	/// </summary>
	public float V_NewBet{get{return m_NewBetCanUse;}}
	/// <summary>
	/// 升级新开放的关卡
	/// 升级开放关卡用于判定是否请求玩家最新关卡数据
	/// </summary>
	public string V_LvUpOpenMission{get{return m_LvUpOpenMission;}}
	
	/// <summary>
	/// 升级初始化下一关卡
	/// </summary>
	public string V_NextOpenMission {get{return m_NextOpenMission;} set{m_NextOpenMission = value;}}

	private string m_NoviceGold = string.Empty;
	
	/// <summary>
	/// 界面显示数据
	/// </summary>
	public string V_NoviceGold
	{
		get{return m_NoviceGold;}
		set{m_NoviceGold = value;}
	}
	
	private bool m_IFNoviceShow = false;

	/// <summary>
	/// 是否发送成功，以便隐藏图标
	/// </summary>
	public bool V_IFNoviceShow
	{
		get{return m_IFNoviceShow;}
		set{m_IFNoviceShow = value;}
	}
	
	private string m_NoviceDiam = string.Empty;

	private string m_NovicePropWild = string.Empty;
	
	private string m_NovicePropDouble = string.Empty;
	
	/// <summary>
	/// 界面显示数据
	/// </summary>
	public string V_NoviceDiam
	{
		get{return m_NoviceDiam;}
		set{m_NoviceDiam = value;}
	}

	/// <summary>
	/// 界面显示数据
	/// </summary>
	public string V_NovicePropWild
	{
		get{return m_NovicePropWild;}
		set{m_NovicePropWild = value;}
	}

	/// <summary>
	/// 界面显示数据
	/// </summary>
	public string V_NovicePropDouble
	{
		get{return m_NovicePropDouble;}
		set{m_NovicePropDouble = value;}
	}
	
	/// <summary>/// 是否获取排行榜用户列表/// </summary>
	public bool V_IsGetFriendSort { get{return m_IsGetFriendSort; } set{m_IsGetFriendSort = value; } }
	
	/// <summary>/// 是否获取排行榜玩家列表/// </summary>
	public bool V_NotGetFriendSort { get{return m_NotGetFriendSort; } set{m_NotGetFriendSort = value; } }
	
	/// <summary>/// 是否重购/// </summary>
	public bool V_IfRebuy { get{return m_IfRebuy; } }

	/// <summary>/// 是否新登录FB/// </summary>
	public bool V_IsFBFirstLogin
	{
		// Consume-on-read like V_IsLvUped: the first read after a login with "isfb" equal to 1
		// returns true, and later reads return false.
		get{if(m_IsFirstFBLogin) {m_IsFirstFBLogin = false; return true;} else {return false;}}
	}

	/// <summary>
	/// 领取FB分享奖励
	/// </summary>
	public bool V_IsFBLiked { get{return m_IsFBLiked; } }

	/// <summary>
	/// Filled from "megaVip" as colon-separated key/value pairs joined by ';'.
	/// </summary>
	private Dictionary<string, string> m_VipWheel = new Dictionary<string, string>();
	
	/// <summary>
	/// vip轮盘
	/// </summary>
	public Dictionary<string, string> V_VipWheel { get{return m_VipWheel; } }	

	public int V_HighRoller {get{return m_HighRoller;} set{ m_HighRoller = value;}}

	public int V_VIPValue {get{return m_VIPValue;} set{ m_VIPValue = value;}}

	/// <summary>
	/// 玩家购买工资
	/// </summary>
	public PlayerPay V_PlayerPay {get{return m_PlayerPayInfo;}}
	
	/// <summary>
	/// 玩家每日奖励
	/// </summary>
	public DayBonusPay V_PlayerDayPayBonus {get{return m_PlayerDayBonus;}}

	/// <summary>升级数据log/// </summary>
	public LevelUpLog V_LevelLog{get{return m_LevelLog;}}
	
	/// <summary>小猪信息/// </summary>
	public PigInfo V_PigInfo{get{return m_PigInfo;}}

	/// <summary>
	/// 获取玩家请求的数据
	/// </summary>
	/// <param name="style">账号类型</param>
	public void F_GetUserInfo(EM_AccoutStyle style){
		// Sends the game version, nickname (as "acc"), the account style as an int, the FB id (as
		// "aid") and the head picture. These fields must be set before the call, because they are
		// read at post time. The reply goes to UserInfo_CallBack.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(UserInfo_CallBack);
		Hashtable tem = new Hashtable();
		tem.Add("v", m_ControlMgr.m_PhoneHelper.V_GameVer) ;
		tem.Add("acc", m_userName) ;
		tem.Add("accType", (int)style) ;
		tem.Add("aid", m_fbId) ;
		tem.Add("icon", m_userHeadPic);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPlayerInfo",tem,func);
	}
	
	/// <summary>
	/// 玩家登陆回调
	/// </summary>
	/// <param name="xml">Xml.</param>
	public void UserInfo_CallBack(string xml)
	{
		// The reply can carry an "account" node, a "player" node, or both, and each is checked on
		// its own.
		m_xmlDoc.LoadXml(xml);
		XmlNode accountNode = m_xmlDoc.SelectSingleNode("account");
		if(accountNode != null){
			// A flag of 1 shows alert 30003, and parsing still goes on to the player node.
			int flag = int.Parse(accountNode.Attributes["flag"].Value);
			if(flag == 1) {
				//账号异地登录
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, 30003.ToString());
			}
		}
		
		XmlNode playerNode = m_xmlDoc.SelectSingleNode("player");
		if(playerNode != null){
			// Cleared here and refilled from "bet" further down, so the list matches this reply
			// only.
			m_Multiple.Clear();
			m_userId = playerNode.Attributes["id"].Value;
			m_NowPoint = long.Parse(playerNode.Attributes["gold"].Value);
			m_IfRate = playerNode.Attributes["isRate"].Value;
			// "diam" is optional. Without it the previous diamond count stays.
			if(playerNode.Attributes ["diam"] != null)
			{
				m_NowDaim = int.Parse(playerNode.Attributes["diam"].Value);
			}
			m_level = int.Parse(playerNode.Attributes["lv"].Value);
			m_exp = long.Parse(playerNode.Attributes["cutexp"].Value);
			m_allExp = long.Parse(playerNode.Attributes["exp"].Value);
			if(playerNode.Attributes["isnew"] != null) 
			{
				m_isNew = playerNode.Attributes["isnew"].Value == "1";
			}
			else
			{
				m_isNew = false;
			}
			// "expup" and "cutexpup" are required, so a missing one makes the attribute lookup
			// return null and parsing stops with an exception.
			m_needExp = long.Parse(playerNode.Attributes["expup"].Value);
			m_NowNeedExp = long.Parse(playerNode.Attributes["cutexpup"].Value);
			m_IsFirstFBLogin = int.Parse (playerNode.Attributes ["isfb"].Value) == 1;
			m_IsFBLiked = int.Parse (playerNode.Attributes ["isfblike"].Value) == 1;


			// Both FB bonus strings fall back to "5000" when their attributes are missing.
			if(playerNode.Attributes["fbBonus"] != null){
				m_fbGetBonus = playerNode.Attributes["fbBonus"].Value;
			}
			else{
				m_fbGetBonus = "5000";	
			}
			
			if(playerNode.Attributes["fblogincoin"] != null){
				m_fbShowBonus = playerNode.Attributes["fblogincoin"].Value;
			}
			else{
				m_fbShowBonus = "5000";	
			}
			
			if(playerNode.Attributes["firstCharge"] != null){
				m_IfFirstPay = int.Parse(playerNode.Attributes["firstCharge"].Value) == 1;
			}
			else{
				m_IfFirstPay = false;
			}
			// Cleared before parsing, so a reply without "megaVip" leaves the wheel empty. A
			// repeated key makes Dictionary.Add throw.
			m_VipWheel.Clear ();
			if(playerNode.Attributes["megaVip"] != null){
				string[] VipInfo = playerNode.Attributes["megaVip"].Value.Split(new char[]{';'});
				foreach(string tempStr in VipInfo){
					string[] renName = tempStr.Split(new char[]{':'});
					m_VipWheel.Add(renName[0], renName[1]);
				}
			}
			// Parsed with the invariant culture, so "0.5" reads as one half whatever the device
			// locale. Values keep the server's order.
			string[] Multiple = playerNode.Attributes["bet"].Value.Split(new char[]{','});
			for(int i = 0; i < Multiple.Length; i++){
				m_Multiple.Add(float.Parse(Multiple[i], CultureInfo.InvariantCulture));
			}
			
			//将默认使用倍率设为最大
			m_selMultIndex = m_Multiple.Count - 1;

			// Raised last, after every field above has been set, so listeners see a complete
			// profile.
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.playerInfoOk);
		}
	}
	
	/// <summary>
	/// 获得升级信息
	/// </summary>
	public void F_GetUserCanLevelUp(){
		// Posts with no parameters. CanLevelUp_CallBack handles the reply.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(CanLevelUp_CallBack);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getSlotLvlUp",null, func);
	}
	
	/// <summary>
	/// 获得升级信息回调
	/// </summary>
	/// <param name="xml">Xml.</param>
	private void CanLevelUp_CallBack(string xml)
	{
		// Handles up to four independent sections: root/player (the level-up itself),
		// root/nextlvlGift, root/lvlGift and root/slot. Each section runs only if its node exists.
		m_xmlDoc.LoadXml(xml);
		XmlNode playerNode = m_xmlDoc.SelectSingleNode("root/player");
		if(playerNode != null){
			// Set to 0 here and again for nextlvlGift. A later lvlGift node changes it to 2, so
			// the order of these sections decides the final value.
			m_LevelType = 0;
			Debuger.Log ("玩家升级：" + playerNode.OuterXml);
			m_level = int.Parse(playerNode.Attributes["lv"].Value);
			m_exp = long.Parse(playerNode.Attributes["cutexp"].Value);
			m_allExp = long.Parse(playerNode.Attributes["exp"].Value);
			m_needExp = long.Parse(playerNode.Attributes["expup"].Value);
			m_NowNeedExp = long.Parse(playerNode.Attributes["cutexpup"].Value);

			// The level-up reply replaces the salary total that the claim callbacks also write.
			m_PlayerPayInfo.m_PayNum = int.Parse(playerNode.Attributes["pay"].Value);
			if(playerNode.Attributes["shareBonus"] != null){
				m_FbShare = playerNode.Attributes["shareBonus"].Value;
			}
			else{
				m_FbShare = "0";	
			}
			m_LvUpBouns = int.Parse(playerNode.Attributes["lvbonus"].Value);//add 升级获取的金币
		  //下一等级经验显示 
			
			m_LvUpOpenMission = playerNode.Attributes["openLevel"].Value;
			// When "openLevel" is non-empty, the mission check runs before the download request
			// and the next level is saved after it. The download request runs for every level-up.
			if(m_LvUpOpenMission != string.Empty){
				m_ControlMgr.m_DBMgr.m_MissionDB.CheckIsMissionIsOpen(m_level);
			}
			
			m_ControlMgr.m_DBMgr.m_MissionDB.F_GetMissionDownload (m_level);
			
			if(m_LvUpOpenMission != string.Empty){
				m_ControlMgr.m_DBMgr.m_SettingDB.F_SaveNextLevel(m_LvUpOpenMission);
			}
			//下个等级显示
			float NumU = m_NowNeedExp;
			if(NumU >= 1000000){
				NumU = NumU/1000000;
				m_LevelLog.NextLevelExp = NumU.ToString("n0") + "M";
			}
			else{
				m_LevelLog.NextLevelExp = NumU.ToString("n0");
			}
		  //下级奖励	
			NumU = float.Parse(playerNode.Attributes["ntlvlbonus"].Value, CultureInfo.InvariantCulture);
			if(NumU >= 1000000){
				NumU = NumU/1000000;
				m_LevelLog.NextLevelBonus = NumU.ToString("n0") + "M";
			}
			else{
				m_LevelLog.NextLevelBonus = NumU.ToString("n0");
			}
			m_LevelLog.NextLevelBet = playerNode.Attributes["ntlvlbet"].Value;
			
			// Format is "my;leftLevel,leftName;rightLevel,rightName". All three ';' parts and both
			// comma pairs must be present.
			if(playerNode.Attributes["level"] != null){
				string[] tempStr = playerNode.Attributes["level"].Value.Split(new char[]{';'});
				m_LevelLog.MyLevel = int.Parse(tempStr[0]);
				string[] temp =  tempStr[1].Split(new char[]{','});
				m_LevelLog.LeftLevel = int.Parse(temp[0]);
				m_LevelLog.LeftName = temp[1];
				temp =  tempStr[2].Split(new char[]{','});
				m_LevelLog.RightLevel = int.Parse(temp[0]);
				m_LevelLog.RightName = temp[1];
			}
			
			// The last entry of the old list is read before the list is cleared, so m_Multiple
			// must be non-empty when this reply arrives. m_NewBetCanUse takes the last value of
			// the new list.
			string[] temp1 = playerNode.Attributes["bet"].Value.Split(new char[]{','});
			float maxID = m_Multiple[m_Multiple.Count - 1];
			float newBet = float.Parse(temp1[temp1.Length - 1], CultureInfo.InvariantCulture);
			if(newBet > maxID){
				m_NewBetCanUse = float.Parse(temp1[temp1.Length - 1], CultureInfo.InvariantCulture);
			}
			else {
				m_NewBetCanUse = float.Parse(temp1[temp1.Length - 1], CultureInfo.InvariantCulture);
			}
			
			//存储升级后可用倍率
			m_Multiple.Clear();
			for(int i = 0; i < temp1.Length; i++){
				m_Multiple.Add(float.Parse(temp1[i], CultureInfo.InvariantCulture));
			}
			m_ControlMgr.m_GoogleServerHelper.F_SetLeaderBoardsValue(GoogleServerHelper.EM_AchievementsId.HighestLevel, m_level);

			// VIP achievements are checked against m_VipDB on each level-up, so they unlock as
			// soon as a level-up reply arrives after the VIP level reaches 1 or 10.
			if(m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv >= 1)
			{
				m_ControlMgr.m_GoogleServerHelper.F_UnlockAchievement(GoogleServerHelper.EM_AchievementsId.VipLevel1);
			}
			if(m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv >= 10)
			{
				m_ControlMgr.m_GoogleServerHelper.F_UnlockAchievement(GoogleServerHelper.EM_AchievementsId.VipLevel10);
			}
			// Both flags are set only when the player section exists. The gift sections below do
			// not touch them.
			m_IsLvUped = true;
			m_GetLvUpBonue = true;
		}
		
		playerNode = m_xmlDoc.SelectSingleNode("root/nextlvlGift");
		if(playerNode != null){
			// Bag lists are reset first, so repeated replies do not pile up entries.
			m_NextInfo.BagItemType = 0;
			m_NextInfo.BagItemList.Clear();
			m_NextInfo.BagItemListValue.Clear();
			
			m_LevelType = 0;
			Debuger.Log ("nextlvlGift：" + playerNode.OuterXml);
			
			m_NextInfo.Title = int.Parse(playerNode.Attributes ["lvl"].Value);
			
			if(playerNode.Attributes ["gold"] != null)
			{
				m_NextInfo.Coin = int.Parse(playerNode.Attributes ["gold"].Value);
			}
			else
			{
				m_NextInfo.Coin = 0;
			}
			
			if(m_NextInfo.Coin > 0)
			{
				// Only a positive coin amount becomes a bag entry, counted in BagItemType.
				m_NextInfo.BagItemType ++;
				
				m_NextInfo.BagItemList.Add(1);
				m_NextInfo.BagItemListValue.Add(m_NextInfo.Coin.ToString());
			}
			
			// "props" is a comma list of "id*count". Id 1001 fills Wild and 1002 fills Double, and
			// other ids are ignored. Both counts start at 0, so an id missing from the list reads
			// as 0.
			if(playerNode.Attributes ["props"] != null && playerNode.Attributes ["props"].Value != string.Empty)
			{
				m_NextInfo.Wild = 0;
				m_NextInfo.Double = 0;
				
				string[] Props = playerNode.Attributes ["props"].Value.Split(new char[]{','});
				foreach(string tempStr in Props){
					string[] renName = tempStr.Split(new char[]{'*'});
					if(int.Parse(renName[0]) == 1001)
					{
						m_NextInfo.Wild = int.Parse(renName[1]);
					}
					else if(int.Parse(renName[0]) == 1002)
					{
						m_NextInfo.Double = int.Parse(renName[1]);
					}
				}
			}
			else
			{
				m_NextInfo.Wild = 0;
				m_NextInfo.Double = 0;
			}
		}
		
		// Same parsing as nextlvlGift, but into m_NowInfo, and it marks the level type as 2.
		playerNode = m_xmlDoc.SelectSingleNode("root/lvlGift");
		if(playerNode != null){
			m_NowInfo.BagItemType = 0;
			m_NowInfo.BagItemList.Clear();
			m_NowInfo.BagItemListValue.Clear();

			m_LevelType = 2;
			Debuger.Log ("lvlGift：" + playerNode.OuterXml);
			
			m_NowInfo.Title = int.Parse(playerNode.Attributes ["lvl"].Value);
			
			if(playerNode.Attributes ["gold"] != null)
			{
				m_NowInfo.Coin = int.Parse(playerNode.Attributes ["gold"].Value);
			}
			else
			{
				m_NowInfo.Coin = 0;
			}
			
			
			
			if(m_NowInfo.Coin > 0)
			{
				m_NowInfo.BagItemType ++;
				
				m_NowInfo.BagItemList.Add(1);
				m_NowInfo.BagItemListValue.Add(m_NowInfo.Coin.ToString());
			}
			
			if(playerNode.Attributes ["props"] != null && playerNode.Attributes ["props"].Value != string.Empty)
			{
				m_NowInfo.Wild = 0;
				m_NowInfo.Double = 0;
				
				string[] Props = playerNode.Attributes ["props"].Value.Split(new char[]{','});
				foreach(string tempStr in Props){
					string[] renName = tempStr.Split(new char[]{'*'});
					if(int.Parse(renName[0]) == 1001)
					{
						m_NowInfo.Wild = int.Parse(renName[1]);
					}
					else if(int.Parse(renName[0]) == 1002)
					{
						m_NowInfo.Double = int.Parse(renName[1]);
					}
				}
			}
			else
			{
				m_NowInfo.Wild = 0;
				m_NowInfo.Double = 0;
			}
		}
		
		
		// Each slot with "iconbet" has its mission's IconBet rebuilt from comma-separated
		// "bet_value" pairs. The bet is parsed with the invariant culture. For example, "0.5_3"
		// adds 0.5 with 3.
		XmlNodeList slotNode = m_xmlDoc.SelectNodes("root/slot");
		if(slotNode != null && slotNode.Count > 0){
			for(int i = 0 ; i < slotNode.Count; i++)
			{
				if(slotNode[i].Attributes["iconbet"] != null)
				{
					MissionDB.MissionInfo missionInfo = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoById(int.Parse (slotNode[i].Attributes ["id"].Value));
					missionInfo.IconBet.Clear ();
					string[] chapterIcon = slotNode[i].Attributes["iconbet"].Value.Split(new char[]{','});
					foreach(string tempStr in chapterIcon){
						string[] renName = tempStr.Split(new char[]{'_'});
						missionInfo.IconBet.Add (float.Parse(renName[0], CultureInfo.InvariantCulture), int.Parse(renName[1]));
					}
				} 
			}
		}
	}

	/// <summary>
	/// 请求赠送金币
	/// </summary>
	public void F_SendCoin()
	{
		// Posts "sendCoin" with type "1". SendCoin_CallBack handles the reply.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(SendCoin_CallBack);
		Hashtable tem = new Hashtable();
		tem.Add ("type", "1");
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("sendCoin",tem,func);
	}
	
	/// <summary>
	/// 赠送金币回调
	/// </summary>
	/// <param name="xml">Xml.</param>
	public void SendCoin_CallBack(string xml)
	{
		// "plg" is the new coin total. The bonus event fires only when that total differs from the
		// cached one, and it carries the reply's "bonus" amount.
		m_xmlDoc.LoadXml(xml);
		XmlNode resultNode = m_xmlDoc.SelectSingleNode("root/result");
		if(resultNode != null)
		{
			long Coin = long.Parse(resultNode.Attributes ["plg"].Value);
			if(m_NowPoint != Coin)
			{
				m_NowPoint = Coin;
				//记录增量展现
				
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, int.Parse(resultNode.Attributes ["bonus"].Value), true);
			}
		}
	}
	/// <summary>
	/// 请求领取工资信息
	/// </summary>
	/// <param name="isCollect"></param>
	public void F_GetUserCollect(int isCollect = 0)
	{
		// isCollect is passed as "stu": 0 only asks for state, and a nonzero value asks to
		// collect. "isnew" is always sent as "1".
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(UserCollect_CallBack);
		Hashtable tem = new Hashtable();
		tem.Add ("stu", isCollect);
		tem.Add ("isnew", "1");
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult ("getSlotClaim", tem, func);
	}

	/// <summary>
	/// 领取工资回调
	/// </summary>
	/// <param name="xml">Xml.</param>
	public void UserCollect_CallBack(string xml)
	{
		// On success it refreshes the salary timers and amounts, the bag count, the daily bonus
		// lists and the coin total, then raises CollectOk or CollectNotOk. A missing playerclaim
		// node raises CollectNotOk with nothing else changed.
		m_xmlDoc.LoadXml(xml);
		XmlNode playerClaimNode = m_xmlDoc.SelectSingleNode("root/playerclaim");
		if(playerClaimNode != null){
			Debuger.Log("工资领取回调:" + playerClaimNode.OuterXml);
			//当天可领时间
			m_PlayerPayInfo.m_coolPayTime = int.Parse(playerClaimNode.Attributes["claimtime"].Value);
			//已领时间
		 	m_PlayerPayInfo.m_PassTime = int.Parse(playerClaimNode.Attributes["lasttime"].Value);
			//每次领取时间间隔
		 	m_PlayerPayInfo.m_PayInterval = int.Parse(playerClaimNode.Attributes["onetime"].Value);
			//可领总金币数
			m_PlayerPayInfo.m_PayNum = int.Parse(playerClaimNode.Attributes["claimgold"].Value);
			//每次领取金币数
			m_PlayerPayInfo.m_PartPay = float.Parse(playerClaimNode.Attributes["onegold"].Value, CultureInfo.InvariantCulture);
			//已领金币数
			m_PlayerPayInfo.m_GetPay = int.Parse(playerClaimNode.Attributes["bonus"].Value);

			// "stu" equal to 1 marks the reply as a collection attempt. It decides the event below
			// together with "bonus".
			m_PlayerPayInfo.m_stu = int.Parse(playerClaimNode.Attributes["stu"].Value) == 1;
			if(playerClaimNode.Attributes["progress"] != null){
				m_PlayerPayInfo.m_Progress = float.Parse(playerClaimNode.Attributes["progress"].Value, CultureInfo.InvariantCulture);
			}
			else{
				m_PlayerPayInfo.m_Progress = 0;	
			}			
			
			if(playerClaimNode.Attributes["bagnum"] != null)
			{
				m_bagNum = int.Parse(playerClaimNode.Attributes["bagnum"].Value);
			}
			
			
			if(playerClaimNode.Attributes ["isAd"] != null)
			{
				m_PlayerPayInfo.IfAd = playerClaimNode.Attributes ["isAd"].Value == "1";
			}
			else
			{
				m_PlayerPayInfo.IfAd = false;	
			}
			
			// The list is rebuilt only when "megagold" is present, and otherwise keeps its
			// previous values.
			if(playerClaimNode.Attributes["megagold"] != null){
				m_PlayerDayBonus.dayBonus.Clear ();
				string[] megagold = playerClaimNode.Attributes["megagold"].Value.Split(new char[]{','});
				for(int i = 0; i < megagold.Length; i ++){
					m_PlayerDayBonus.dayBonus.Add(megagold[i]);
				} 
			}
			// The same "bonus" attribute is also stored in m_GetPay above.
			m_PlayerDayBonus.Bonus = int.Parse(playerClaimNode.Attributes["bonus"].Value);//会员升级领取奖励金额
			
			// A VIP multiplier of 0 or a missing attribute is replaced by 1, so the value can be
			// multiplied without zeroing the reward.
			if(playerClaimNode.Attributes["vipBonus"] != null){
				m_PlayerDayBonus.VipBonus = float.Parse(playerClaimNode.Attributes["vipBonus"].Value, CultureInfo.InvariantCulture);//会员每天领取倍数
				if(m_PlayerDayBonus.VipBonus == 0){
					m_PlayerDayBonus.VipBonus = 1;
				}
			}
			else{
				m_PlayerDayBonus.VipBonus = 1;	
			}
			// The reply's "gold" goes to both the daily-bonus record and the live coin total. The
			// total is written without raising PlayerInfoChange.
			m_PlayerDayBonus.gold = long.Parse(playerClaimNode.Attributes["gold"].Value);
			long tempGold = long.Parse(playerClaimNode.Attributes["gold"].Value);
			if(m_NowPoint != tempGold)
			{
				m_NowPoint = tempGold;
			}
			
			if(playerClaimNode.Attributes["extragold"] != null){
				m_PlayerDayBonus.dayBonus2.Clear ();
				string[] megagold = playerClaimNode.Attributes["extragold"].Value.Split(new char[]{','});
				for(int i = 0; i < megagold.Length; i ++){
					m_PlayerDayBonus.dayBonus2.Add(megagold[i]);
				}
			}
			
			if(playerClaimNode.Attributes["extraprice"] != null)
			{
				string[] Info = playerClaimNode.Attributes ["extraprice"].Value.Split(new char[]{'_'});
				m_PlayerDayBonus.Pid2 = Info[0];
				m_PlayerDayBonus.Price2 = Info[1];
				m_PlayerDayBonus.Rate2 = Info[2];
			}
			
			// If the player tried to collect but nothing was granted, the code shows alert 30004
			// and raises CollectNotOk. Otherwise CollectOk carries 1 for a state-only reply with
			// extragold, 2 for a collection with extragold, and 0 when extragold is absent.
			if(m_PlayerPayInfo.m_stu && m_PlayerPayInfo.m_GetPay <= 0){
				//已经领完
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, 30004.ToString());
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CollectNotOk);
			}
			else{
				if(!m_PlayerPayInfo.m_stu && playerClaimNode.Attributes["extragold"] != null){
					m_ControlMgr.m_EventMgr.SendEvent (EM_GAMEEVENT.CollectOk, 1);//第一次获取工资
				 }
				 else if(m_PlayerPayInfo.m_stu && playerClaimNode.Attributes ["extragold"] != null){
					m_ControlMgr.m_EventMgr.SendEvent (EM_GAMEEVENT.CollectOk, 2);//非第一次获取界面钻石工资
				 }
					else{
					m_ControlMgr.m_EventMgr.SendEvent (EM_GAMEEVENT.CollectOk, 0);//非第一次获取无钻石工资
				}
				
				// After a positive grant, F_LocalGcm is called with "claimtime".
				if(m_PlayerPayInfo.m_GetPay > 0){
					//刷新推送时间
					m_ControlMgr.m_PhoneHelper.F_LocalGcm(m_PlayerPayInfo.m_coolPayTime);
				}
			}
			
		}
		else{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CollectNotOk);
		}
	}
	
	//break工资信息获取
	/// <summary>
	/// 领取工资回调
	/// </summary>
	/// <param name="xml">Xml.</param>
	public void UserCollect_CallBack2(string xml)
	{
		// A second claim parser for the root/claim node. It reads the same timer and amount fields
		// but not the megagold, vipBonus or gold attributes. On success it raises CollectOk with
		// no argument.
		m_xmlDoc.LoadXml(xml);
		XmlNode playerClaimNode = m_xmlDoc.SelectSingleNode("root/claim");
		if(playerClaimNode != null){

			//当天可领时间
			m_PlayerPayInfo.m_coolPayTime = int.Parse(playerClaimNode.Attributes["claimtime"].Value);
			//已领时间
			m_PlayerPayInfo.m_PassTime = int.Parse(playerClaimNode.Attributes["lasttime"].Value);
			//每次领取时间间隔
			m_PlayerPayInfo.m_PayInterval = int.Parse(playerClaimNode.Attributes["onetime"].Value);
			//可领总金币数
			m_PlayerPayInfo.m_PayNum = int.Parse(playerClaimNode.Attributes["claimgold"].Value);
			//每次领取金币数
			m_PlayerPayInfo.m_PartPay = float.Parse(playerClaimNode.Attributes["onegold"].Value, CultureInfo.InvariantCulture);
			//已领金币数
			m_PlayerPayInfo.m_GetPay = int.Parse(playerClaimNode.Attributes["bonus"].Value);

			m_PlayerPayInfo.m_stu = int.Parse(playerClaimNode.Attributes["stu"].Value) == 1;
			if(playerClaimNode.Attributes["progress"] != null){
				m_PlayerPayInfo.m_Progress = float.Parse(playerClaimNode.Attributes["progress"].Value, CultureInfo.InvariantCulture);
			}
			else{
				m_PlayerPayInfo.m_Progress = 0;	
			}	
			if(playerClaimNode.Attributes["bagnum"] != null)
			{
				m_bagNum = int.Parse(playerClaimNode.Attributes["bagnum"].Value);
			}

			
			if(playerClaimNode.Attributes["extragold"] != null){
				m_PlayerDayBonus.dayBonus2.Clear ();
				string[] megagold = playerClaimNode.Attributes["extragold"].Value.Split(new char[]{','});
				for(int i = 0; i < megagold.Length; i ++){
					m_PlayerDayBonus.dayBonus2.Add(megagold[i]);
				}
			}
			
			if(playerClaimNode.Attributes["extraprice"] != null)
			{
				string[] Info = playerClaimNode.Attributes ["extraprice"].Value.Split(new char[]{'_'});
				m_PlayerDayBonus.Pid2 = Info[0];
				m_PlayerDayBonus.Price2 = Info[1];
				m_PlayerDayBonus.Rate2 = Info[2];
			}
		 m_ControlMgr.m_EventMgr.SendEvent (EM_GAMEEVENT.CollectOk);
		}
		else{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CollectNotOk);
		}
	}
	
	/// <summary>
	/// 请求好友列表
	/// </summary>
	public void F_GetFBFriendSort()
	{
		// Posts with no parameters. FBFriend_CallBack rebuilds both friend collections.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(FBFriend_CallBack);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getFriendsList",null,func);
	}
	
	/// <summary>
	/// 好友列表请求的回调
	/// </summary>
	/// <param name="xml"></param>
	private void FBFriend_CallBack(string xml)
	{
		Debuger.Log("getFriendsList:" + xml);
		m_xmlDoc.LoadXml(xml);
		XmlNodeList playerNode = m_xmlDoc.SelectNodes("root/player");
		// Both collections are cleared before the loop. A repeated "aid" makes m_FBFriend.Add
		// throw, which stops the loop before the sort and the event.
		if(playerNode != null){
			m_FriendSort.Clear();
			m_FBFriend.Clear();
			for(int i = 0; i < playerNode.Count; i++){
				FBFriendSort tempSort = new FBFriendSort();
				
				tempSort.Index = int.Parse(playerNode[i].Attributes["sort"].Value);
				
				tempSort.vipLv = int.Parse(playerNode[i].Attributes["vipid"].Value);

				tempSort.FBID = playerNode[i].Attributes ["aid"].Value;
				tempSort.LV = int.Parse(playerNode[i].Attributes ["lvl"].Value);
				
				tempSort.exp = playerNode[i].Attributes ["exp"].Value;
				tempSort.nick = playerNode[i].Attributes ["acc"].Value;
				
				m_FBFriend.Add(tempSort.FBID, tempSort.nick);
				m_FriendSort.Add(tempSort);
			}
			// Sorting happens after every node is added, so listeners of FriendListSortOk see the
			// list ordered by ascending LV.
			m_FriendSort.Sort();
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FriendListSortOk);
		}
		else{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FriendListSortNotOk);
		}
	}
	
	/// <summary>
	/// 获取FB好友排行信息
	/// </summary>
	/// <returns></returns>
	public FBFriendSort F_GetFriendSortByIndex(int index)
	{
		// Checks the index against the current count. An index out of range logs an error and
		// returns null, so callers must handle null.
		if(index >= 0 && index < m_FriendSort.Count && m_FriendSort[index] != null)
		{
			return m_FriendSort[index];
		}
		Debug.LogError("没有在好友排名中找到序号：" + index);
		return null;
	}
	
	/// <summary>
	/// 获取小猪信息
	/// </summary>
	public void F_GetPiggyInfo(){
		// Posts with no parameters. GetPiggyInfo_CallBack fills m_PigInfo.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(GetPiggyInfo_CallBack);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPiggyInfo",null, func);
	}
	
	/// <summary>
	/// 获取小猪回调
	/// </summary>
	private void GetPiggyInfo_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);
		XmlNodeList Node = m_xmlDoc.SelectNodes("root/piggy");
		if(Node != null){
			// Each node overwrites the same PigInfo, so only the last node's values remain. With
			// no nodes the fields keep their old values and event 0 is still raised.
			for(int i = 0; i < Node.Count; i++){
				m_PigInfo.PigPid = Node[i].Attributes["pid"].Value;
				m_PigInfo.PigPrice = Node[i].Attributes["price"].Value;
				m_PigInfo.PigCoins = Node[i].Attributes["coins"].Value;
				m_PigInfo.PigRate = Node[i].Attributes["multiply"].Value;
			}
			m_ControlMgr.m_EventMgr.SendEvent (EM_GAMEEVENT.GetPigCoins, 0);
		}
		else{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetPigCoins, 1);
		}
	}
	
	/// <summary>
	/// 每日登陆领取签到奖励
	/// </summary>
	/// <param name="isCollect">是否领取</param>
	/// <param name="CollectBonus">是否双倍领取</param>
	public bool F_GetUserDayBonusNew(bool isCollect, int CollectBonus = 0)
	{
		// Returns true only when a collect request was posted. A state refresh posts only if at
		// least differTicks (30 minutes) have passed since LastTicks, and returns false whether it
		// posts or not.
		Hashtable tem = new Hashtable();
		tem.Add ("isnew", "1");
		if(isCollect)
		{
			// A nonzero CollectBonus is sent as "type". 0 leaves it out, so the server gets a
			// plain collect.
			if(CollectBonus != 0)
			{
				tem.Add ("type", CollectBonus.ToString());
			}
			tem.Add ("stu", "1");
			m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPlayerDaily", tem, DayBonusNew_CallBackFirst);
		}
		else
		{
			tem.Add ("stu", "0");
				// Example: if the last parsed reply was 10 minutes ago, the difference is
				// 6,000,000,000 ticks, which is below 18,000,000,000, so nothing is sent.
				if(System.DateTime.Now.Ticks - m_PlayerDayBonus.LastTicks >= m_PlayerDayBonus.differTicks)
				{
					m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPlayerDaily", tem, DayBonusNew_CallBackFirst);
					return false;
				}
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Posts a state refresh without the 30-minute check in F_GetUserDayBonusNew.
	/// </summary>
	public void F_GetUserDayBonusNew2()
	{
		Hashtable tem = new Hashtable();
		tem.Add ("isnew", "1");
		tem.Add ("stu", "0");
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPlayerDaily", tem, DayBonusNew_CallBackFirst);
	}
	
	/// <summary>
	/// 每日登陆领取签到奖励回调
	/// </summary>
	/// <param name="xml"></param>
	public void DayBonusNew_CallBackFirst(string xml)
	{
		// Picks root/playersignin and hands its OuterXml to DayBonusNew_CallBack, which reloads
		// m_xmlDoc with only that node. A reply without it is dropped with no event.
		m_xmlDoc.LoadXml(xml);
		XmlNode playerNode = m_xmlDoc.SelectSingleNode("root/playersignin");
		if(playerNode != null){
			//每日的体现数据xml传递给之前的数据
			DayBonusNew_CallBack(playerNode.OuterXml);
		}
	}

	/// <summary>
	/// 每日登陆领取签到奖励回调
	/// </summary>
	/// <param name="xml"></param>
	public void DayBonusNew_CallBack(string xml)
	{
		// Expects a bare "playersignin" root. It fills m_PlayerDayBonus, applies any diamond and
		// prop changes, records the time, and raises CheckDayBonus with 0 (no diamond change), 1
		// (diamonds changed) or 2 (no node).
		m_xmlDoc.LoadXml(xml);
		XmlNode playerNode = m_xmlDoc.SelectSingleNode("playersignin");
		if(playerNode != null){
			Debuger.Log("收到每日奖励返回值:" + playerNode.OuterXml);
			if(playerNode.Attributes["lvl"] != null){
				m_PlayerDayBonus.Title = playerNode.Attributes["lvl"].Value;
			}
			
			if(playerNode.Attributes["date"] != null){
				// "date" is read as four year digits, then two month digits, then two day digits.
				// When "date" is present, "time", "day", "signin", "isCollect" and "progress" must
				// be present too.
				m_PlayerDayBonus.DayBonusYear = int.Parse(playerNode.Attributes["date"].Value.Substring(0, 4));
				m_PlayerDayBonus.DayBonusMonth = int.Parse(playerNode.Attributes["date"].Value.Substring(4, 2));
				m_PlayerDayBonus.DayBonusDay = int.Parse(playerNode.Attributes["date"].Value.Substring(6, 2));
				m_PlayerDayBonus.NextDayTime = int.Parse(playerNode.Attributes["time"].Value);
				m_PlayerDayBonus.DayBonusData.Clear ();
				// Each comma item has at least 13 underscore fields. They are: month, day number,
				// normal claimed flag, normal type, normal value, VIP type, VIP value, diamonds,
				// normal props, VIP diamonds, VIP props, linked-claim flag and VIP claimed flag.
				string[] tempBonus = playerNode.Attributes["day"].Value.Split(new char[]{','});
				
				string[] temp = null;
				foreach(string str in tempBonus)
				{
					DayBonusData bonusData = new DayBonusData();
					temp = str.Split(new char[]{'_'});
					
					bonusData.ThisMonth = int.Parse(temp[0]);
					bonusData.DayLab = int.Parse(temp[1]);//几号
					bonusData.IfYes = temp[2] == "1";//是否领取

					bonusData.DayBonusType = int.Parse(temp[3]);//普通会员奖励类型
					bonusData.BonusValue = int.Parse(temp[4]);//普通会员奖励值
					if(bonusData.BonusValue > 0)
					{
						bonusData.BagItemType ++;
						
						bonusData.BagItemList.Add(1);
						bonusData.BagItemListValue.Add(bonusData.BonusValue.ToString());
					}

					bonusData.DayVipType = int.Parse(temp[5]);//vip类型
					bonusData.VipValue = int.Parse(temp[6]);//vip会员奖励值
					if(bonusData.VipValue > 0)
					{
						bonusData.VipBagItemType ++;
						
						bonusData.VipBagItemList.Add(1);
						bonusData.VipBagItemListValue.Add(bonusData.VipValue.ToString());
					}
					
					bonusData.DayDiam = int.Parse(temp[7]);//钻石奖励
					// An empty or "0" prop field gives both prop counts 0. Otherwise the field is
					// a ','-separated list of "id*count" entries, where 1001 fills the first count
					// and 1002 the second. The parser splits the whole line on ',' first, so such
					// a list can hold only one entry here.
					if(temp[8] == string.Empty || temp[8] == "0")
					{
						bonusData.DayPropType = 1001;
						bonusData.DayPropValue = 0;
						bonusData.DayPropType2 = 1002;
						bonusData.DayPropValue2 = 0;
					}
					else
					{
						bonusData.DayPropType = 1001;
						bonusData.DayPropValue = 0;
						bonusData.DayPropType2 = 1002;
						bonusData.DayPropValue2 = 0;

						string[] Props = temp[8].Split(new char[]{','});
						foreach(string tempStr in Props){
							string[] renName = tempStr.Split(new char[]{'*'});
							if(int.Parse(renName[0]) == 1001)
							{
								bonusData.DayPropValue = int.Parse(renName[1]);
							}
							else if (int.Parse(renName[0]) == 1002)
							{
								bonusData.DayPropValue2 = int.Parse(renName[1]);
							}
						}
					}//道具奖励
					
					bonusData.VipDayDiam = int.Parse(temp[9]);//vip钻石奖励
					if(temp[10] == string.Empty || temp[10] == "0")
					{
						bonusData.VipDayPropType = 1001;
						bonusData.VipDayPropValue = 0;
						bonusData.VipDayPropType2 = 1002;
						bonusData.VipDayPropValue2 = 0;
					}
					else
					{
						bonusData.VipDayPropType = 1001;
						bonusData.VipDayPropValue = 0;
						bonusData.VipDayPropType2 = 1002;
						bonusData.VipDayPropValue2 = 0;

						string[] Props = temp[10].Split(new char[]{','});
						foreach(string tempStr in Props){
							string[] renName = tempStr.Split(new char[]{'*'});
							if(int.Parse(renName[0]) == 1001)
							{
								bonusData.VipDayPropValue = int.Parse(renName[1]);
							}
							else if(int.Parse(renName[0]) == 1002)
							{
								bonusData.VipDayPropValue2 = int.Parse(renName[1]);
							}
						}
					}//vip道具奖励
					
					// Fields 2, 11 and 12 count as true only when they are exactly "1".
					bonusData.IfCollectYes = temp[11] == "1";//是否领取联动奖励
					
					bonusData.IfVipYes = temp[12] == "1";//vip是否领取
					
					m_PlayerDayBonus.DayBonusData.Add(bonusData);
				}
				
				
				// Five underscore fields, in order: consecutive days, days collected this month,
				// days needed for full attendance, reward type and reward value.
				temp = playerNode.Attributes["signin"].Value.Split(new char[]{'_'});
				//月连续签到天数
				m_PlayerDayBonus.DayBonusSignDay = int.Parse(temp[0]);
				//当月领取天数
				m_PlayerDayBonus.DayBonusRightday = int.Parse(temp[1]);
				//满勤签到天数
				m_PlayerDayBonus.DayBonusRightdays = int.Parse(temp[2]);
				//奖励类型
				m_PlayerDayBonus.DayBonusRightBonusType = int.Parse(temp[3]);
				//奖励值
				m_PlayerDayBonus.DayBonusRightBonus = int.Parse(temp[4]);
				
				// Three comma flags, where "0" means that reward can still be collected. Example:
				// "1,0,1" leaves only the VIP reward open.
				temp = playerNode.Attributes["isCollect"].Value.Split(new char[]{','});
				//普通
				m_PlayerDayBonus.DayBonussign = temp[0] == "0";
				//VIP
				m_PlayerDayBonus.DayBonusVipsign = temp[1] == "0";
				//最多
				m_PlayerDayBonus.DayBonusRightsign = temp[2] == "0";
				
				//领取进度条及配置值progress
				temp = playerNode.Attributes["progress"].Value.Split(new char[]{'_'});
				//最大
				m_PlayerDayBonus.DayBonusSignProgress = int.Parse(temp[0]);
				//进度
				m_PlayerDayBonus.DayBonusSignAll = int.Parse(temp[1]);
				//值1
				string[] dayBoundData = temp[2].Split(new char[]{'*'});
				// "progress" is "max_current_a*b_c*d_e*f". Each of the three tiers splits on '*'
				// into a data value and a bet value.
				m_PlayerDayBonus.DayBonusSignData1 = int.Parse(dayBoundData[0]);
				m_PlayerDayBonus.DayBonusSignBet1 = int.Parse(dayBoundData[1]);
				
				dayBoundData = temp[3].Split(new char[]{'*'});
				m_PlayerDayBonus.DayBonusSignData2 = int.Parse(dayBoundData[0]);
				m_PlayerDayBonus.DayBonusSignBet2 = int.Parse(dayBoundData[1]);
				//值3
				dayBoundData = temp[4].Split(new char[]{'*'});
				m_PlayerDayBonus.DayBonusSignData3 = int.Parse(dayBoundData[0]);
				m_PlayerDayBonus.DayBonusSignBet3 = int.Parse(dayBoundData[1]);
				
				// sign is true when any of the three rewards is still open.
				if(m_PlayerDayBonus.DayBonussign ||
					m_PlayerDayBonus.DayBonusVipsign ||
					m_PlayerDayBonus.DayBonusRightsign)
				{
					m_PlayerDayBonus.sign = true;
				}
				else
				{
					m_PlayerDayBonus.sign = false;
				}
			}
			
			if(playerNode.Attributes["bonus"] != null){
				m_PlayerDayBonus.Bonus = int.Parse(playerNode.Attributes["bonus"].Value);//会员升级领取奖励金额
			}
			
			if(playerNode.Attributes["gold"] != null)
			{
				m_PlayerDayBonus.gold = long.Parse(playerNode.Attributes["gold"].Value);
			}
			bool IfGetDiam = false;
			// Diamonds are set through m_LvDB only when the value differs, and the change picks
			// event argument 1.
			if(playerNode.Attributes["diam"] != null && playerNode.Attributes["diam"].Value != string.Empty)
			{
				int tempDiam = int.Parse(playerNode.Attributes["diam"].Value);
				if(m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim != tempDiam)
				{
					m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerDiam(tempDiam);
					IfGetDiam = true;
				}
			}
			
			// Props here are "id*count" entries added as deltas to m_propList through
			// F_SetmPropNum.
			if(playerNode.Attributes["props"] != null && playerNode.Attributes["props"].Value != string.Empty)
			{
				string[] Props = playerNode.Attributes["props"].Value.Split(new char[]{','});
				foreach(string tempStr in Props){
					string[] renName = tempStr.Split(new char[]{'*'});
					F_SetmPropNum(int.Parse(renName[0]), int.Parse(renName[1]));
				}
			}

			// LastTicks is stored after the event, and only on the success path, so a failed reply
			// does not hold back the next refresh.
			if(!IfGetDiam)
			{
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckDayBonus, 0);
			}
			else
			{
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckDayBonus, 1);
			}
			
			//存储当前获取时间
			m_PlayerDayBonus.LastTicks = System.DateTime.Now.Ticks;
		}
		else{
			//通知领取奖励失败
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckDayBonus, 2);
		}
	}

	/// <summary>
	/// 请求成功Like获取奖励
	/// </summary>
	public void F_GetUserFBLikeBonus()
	{
		// Posts "getPlayerFBLike" with like "1".
		Hashtable tem = new Hashtable();
		tem.Add ("like", "1");
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPlayerFBLike", tem, FBLikeBonus_CallBack);
	}
	
	/// <summary>
	/// 成功Like获取奖励回调
	/// </summary>
	private void FBLikeBonus_CallBack(string xml)
	{
		// The liked flag is set before the reply is parsed, so it becomes true even if the reply
		// has no player node.
		m_IsFBLiked = true;
		m_xmlDoc.LoadXml(xml);
		
		XmlNode playerNode = m_xmlDoc.SelectSingleNode("player");
		if(playerNode != null){
			int bonus = int.Parse(playerNode.Attributes ["bonus"].Value);//会员升级领取奖励金额
			// A positive "bonus" shows alert 99996.
			if(bonus > 0)
			{
				m_ControlMgr.m_AlertMgr.F_ShowAlert (EM_AlertStyle.errInfo, 99996.ToString());
			}
			
			long tempGold = long.Parse(playerNode.Attributes["gold"].Value);
			// A changed "gold" raises CheckPay, and the cached coin total is left as it was.
			if(m_NowPoint != tempGold)
			{
				m_ControlMgr.m_EventMgr.SendEvent (EM_GAMEEVENT.CheckPay);
			}
			
			
			
		}
	}
	
	/// <summary>
	/// 获取道具信息
	/// </summary>
	
	public void PropsInfo_CallBack(string xml)
	{
		// Replaces the whole prop table from "props/prop" nodes. A reply with no nodes empties it,
		// and a repeated id makes Dictionary.Add throw.
		Debuger.Log("收到道具返回值：" + xml);
		
		m_xmlDoc.LoadXml(xml);
		XmlNodeList ResultNode = m_xmlDoc.SelectNodes("props/prop");
		if(ResultNode != null && ResultNode.Count > 0){
			
			m_propList.Clear ();
			for(int i = 0; i < ResultNode.Count; i++)
			{
				int Index = int.Parse (ResultNode[i].Attributes["id"].Value);
				int Num = int.Parse (ResultNode[i].Attributes["num"].Value);
				m_propList.Add(Index, Num);
			}
			
		}
		else
		{
			m_propList.Clear ();
		}
	}
	
	/// <summary>
	/// Unknown ids read as 0.
	/// </summary>
	public int F_GetmPropNum(int index)
	{
		if (m_propList.ContainsKey (index))
		{
			return m_propList[index];
		}
		
		return 0;
	}
	
	/// <summary>
	/// 增加道具数量
	/// </summary>
	public void F_SetmPropNum(int index, int num)
	{
		// Adds num to the stored count, so a negative num subtracts. An unknown id is inserted
		// with num as its starting count.
		if (m_propList.ContainsKey (index))
		{
			m_propList[index] += num;
		}
		else
		{
			m_propList.Add(index, num);
		}
	}
	
	/// <summary>
	/// 升级资金
	/// </summary>
	/// <param name="Action">请求性质，1：购买，2：领取， 3：查询</param>
	/// <param name="Fund">辅助参数，购买: 资金ID</param>
	public void F_GetFund(int Action = 3, int Fund = 1001)
	{
		// Action 3 (query) posts with no parameters and parses the reply directly as a "fund"
		// document. Buy and collect send action and fund ids, and their reply goes through
		// FundInfo_CallBackFirst, which expects a "root/fund" wrapper.
		NetManager.RequestCallbackStringTable func ;
		if(Action != 3)
		{
			func = new NetManager.RequestCallbackStringTable(FundInfo_CallBackFirst);
			Hashtable tem = new Hashtable();
			tem.Add ("action", Action.ToString()) ;
			tem.Add ("fund", Fund.ToString()) ;
			m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getFund",tem,func);
		}
		else
		{
			func = new NetManager.RequestCallbackStringTable(xml => FundInfo_CallBack(xml));
			m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getFund",null,func);
		}
	}
	
	/// <summary>
	/// Unwraps root/fund and parses it with IfGetFund true. A missing node raises GetFundResultt 0.
	/// </summary>
	public void FundInfo_CallBackFirst(string xml)
	{
		m_xmlDoc.LoadXml(xml);
		XmlNode bonusNode = m_xmlDoc.SelectSingleNode("root/fund");
		if(bonusNode != null){
			FundInfo_CallBack(bonusNode.OuterXml,true);
		}
		else
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetFundResultt, 0);
		}
	}
	
	/// <summary>
	/// Purchased-fund state: the bought fund's id and diamond cost, the highest collect index and
	/// the list of collected indexes. Each keeps -1, 0 or empty until a fund/info or fund/item
	/// reply fills it.
	/// </summary>
	private int m_BuyFundId = -1;
	
	private int m_BuyFundDiam = 0;

	private int m_BuyFundCollectMax = -1;

	private List<int> m_BuyFundCollect = new List<int>();
	
	/// <summary>
	/// 资金ID
	/// </summary>
	public int V_BuyFundId
	{
		get{return m_BuyFundId;}
	}
	
	/// <summary>
	/// 已经领取
	/// </summary>
	public int V_BuyFundDiam
	{
		get{return m_BuyFundDiam;}
	}
	
	/// <summary>
	/// 已经领取
	/// </summary>
	public List<int> V_BuyFundCollect
	{
		get{return m_BuyFundCollect;}
	}

	/// <summary>
	/// 已经领取最大
	/// </summary>
	public int V_BuyFundCollectMax
	{
		get{return m_BuyFundCollectMax;}
	}
	
	private bool m_IfBufFund = false;
	
	public bool V_IfBufFund
	{
		get{return m_IfBufFund;}
	}
	
	/// <summary>
	/// Funds still for sale, keyed by id, each with its per-day rewards. BeforeFundId and
	/// BeforeFundDiam list the same funds in reply order.
	/// </summary>
	private Dictionary<int, List<FundInfo>> BeforeBuyFundDic = new Dictionary<int, List<FundInfo>>();
	
	private List<int> BeforeFundId = new List<int>();
	
	private List<int> BeforeFundDiam = new List<int>();
	
	public List<int> V_BeforeFundId
	{
		get{return BeforeFundId;}
	}

	public List<int> V_BeforeFundDiam
	{
		get{return BeforeFundDiam;}
	}
	
	private List<FundInfo> BuyFundList = new List<FundInfo>();
	
	public List<FundInfo> V_BuyFundList
	{
		get{return BuyFundList;}
	}
	
	/// <summary>
	/// Returns null for an id not in the for-sale table.
	/// </summary>
	public List<FundInfo> F_GetBeforeBuyFundDic(int index)
	{
		if(BeforeBuyFundDic.ContainsKey (index))
		{
			return BeforeBuyFundDic[index];
		}
		
		return null;
	}
	
	/// <summary>
	/// With IfGetFund, it applies granted rewards, refreshes the purchase state and raises
	/// GetFundResultt 1 or 2. Without it, it either refreshes the purchase state or rebuilds the
	/// for-sale table, then raises GetFundResultt 3.
	/// </summary>
	public void FundInfo_CallBack(string xml, bool IfGetFund = false)
	{
		Debuger.Log("收到Fund返回值：" + xml);
		m_xmlDoc.LoadXml(xml);
		if(IfGetFund)
		{
			bool NoRewards = false;
			// A rewards node raises event 1 first, then sets coins (with PropCoinDiamEff 0 when
			// they changed), diamonds and prop deltas.
			XmlNode bonusNode = m_xmlDoc.SelectSingleNode("fund/rewards");
			if(bonusNode != null){
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetFundResultt, 1);
				long Coin = long.Parse(bonusNode.Attributes ["gold"].Value);
				if(Coin != m_NowPoint)
				{
					F_SetPlayerPoint(Coin);
					m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropCoinDiamEff, 0);
				}
				if(bonusNode.Attributes ["diam"] != null && bonusNode.Attributes ["diam"].Value != string.Empty)
				{
					int Diam = int.Parse(bonusNode.Attributes ["diam"].Value);
					if(Diam != m_NowDaim)
					{
						F_SetPlayerDiam(Diam);
					}
				}
				
				if(bonusNode.Attributes["props"] != null && bonusNode.Attributes["props"].Value != string.Empty)
				{
					string[] Props = bonusNode.Attributes["props"].Value.Split(new char[]{','});
					foreach(string tempStr in Props){
						string[] renName = tempStr.Split(new char[]{'*'});
						F_SetmPropNum(int.Parse(renName[0]), int.Parse(renName[1]));
					}
				}
			}
			else
			{
				NoRewards = true;
			}
			
			// "collects" is a comma list of day indexes. An empty string leaves m_BuyFundCollect
			// empty.
			bonusNode = m_xmlDoc.SelectSingleNode("fund/info");
			if(bonusNode != null){
				m_BuyFundCollectMax = int.Parse(bonusNode.Attributes["max_collect"].Value);
				m_BuyFundCollect.Clear ();
				if(bonusNode.Attributes["collects"].Value != string.Empty)
				{
					string[] Info = bonusNode.Attributes ["collects"].Value.Split(new char[]{','});
					foreach(string tempStr in Info)
					{
						m_BuyFundCollect.Add(int.Parse(tempStr));
					}
				}
			}
			
			bonusNode = m_xmlDoc.SelectSingleNode("fund/item");
			if(bonusNode != null){
				m_BuyFundId = int.Parse(bonusNode.Attributes["id"].Value);
				m_BuyFundDiam = int.Parse(bonusNode.Attributes["diam"].Value);
				
				XmlNodeList temp = bonusNode.SelectNodes("day");
				
				if(temp != null)
				{
					BuyFundList.Clear();
					for(int i = 0; i < temp.Count; i++)
					{
						FundInfo info = new FundInfo();
						
						info.FundIndex = int.Parse(temp[i].Attributes["index"].Value);
						info.FundCoin = int.Parse(temp[i].Attributes["coin"].Value);
						info.FundDiam = int.Parse(temp[i].Attributes["diam"].Value);
						// Each day's "props" must hold at least two "id*count" entries. The first
						// count is taken as Wild and the second as Double, by position rather than
						// by id.
						string[] Props = temp[i].Attributes["props"].Value.Split(new char[]{','});
						string[] renName = Props[0].Split(new char[]{'*'});
						info.FundWild = int.Parse(renName[1]);
						renName = Props[1].Split(new char[]{'*'});
						info.FundDouble = int.Parse(renName[1]);
						BuyFundList.Add(info);
					}
				}
				
				// A buy reply with no rewards but a fund item counts as a completed purchase: it
				// sets m_IfBufFund and raises event 2.
				if(NoRewards)
				{
					m_IfBufFund = true;
					m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetFundResultt, 2);
				}
			}
		}
		else{
			XmlNode bonusNode = m_xmlDoc.SelectSingleNode("fund/info");
			if(bonusNode != null){
				// A fund/info node in a query reply means a fund is already owned.
				m_IfBufFund = true;
				m_BuyFundCollectMax = int.Parse(bonusNode.Attributes["max_collect"].Value);
				m_BuyFundCollect.Clear ();
				if(bonusNode.Attributes["collects"].Value != string.Empty)
				{
					string[] Info = bonusNode.Attributes ["collects"].Value.Split(new char[]{','});
					foreach(string tempStr in Info)
					{
						m_BuyFundCollect.Add(int.Parse(tempStr));
					}
				}
				
				bonusNode = m_xmlDoc.SelectSingleNode("fund/item");
				if(bonusNode != null){
					m_BuyFundId = int.Parse(bonusNode.Attributes["id"].Value);
					m_BuyFundDiam = int.Parse(bonusNode.Attributes["diam"].Value);
					
					XmlNodeList temp = bonusNode.SelectNodes("day");
					
					if(temp != null)
					{
						// BuyFundList is cleared only when day nodes exist, so a reply with none
						// keeps the previous days.
						if(temp.Count > 0)
						{
							BuyFundList.Clear();
						}
						for(int i = 0; i < temp.Count; i++)
						{
							FundInfo info = new FundInfo();
							
							info.FundIndex = int.Parse(temp[i].Attributes["index"].Value);
							info.FundCoin = int.Parse(temp[i].Attributes["coin"].Value);
							info.FundDiam = int.Parse(temp[i].Attributes["diam"].Value);
							string[] Props = temp[i].Attributes["props"].Value.Split(new char[]{','});
							string[] renName = Props[0].Split(new char[]{'*'});
							info.FundWild = int.Parse(renName[1]);
							renName = Props[1].Split(new char[]{'*'});
							info.FundDouble = int.Parse(renName[1]);
							BuyFundList.Add(info);
						}
					}
				}
			}
			else {
				// With no info node the player owns no fund, so each fund/item is stored as a
				// purchase option.
				XmlNodeList tempNode = m_xmlDoc.SelectNodes("fund/item");
				//新资金入口显示
				if(tempNode != null){
					m_IfBufFund = false;
					
					if(tempNode.Count > 0)
					{
						BeforeBuyFundDic.Clear();
						BeforeFundId.Clear();
						BeforeFundDiam.Clear();
					}
					
					for(int i = 0; i < tempNode.Count; i++)
					{
						int ID = int.Parse(tempNode[i].Attributes["id"].Value);
						BeforeFundId.Add(ID);
						BeforeFundDiam.Add(int.Parse(tempNode[i].Attributes["diam"].Value));
						
						// Each item's OuterXml is loaded into the shared document so "item/day"
						// selects only that item's days.
						m_xmlDoc.LoadXml(tempNode[i].OuterXml);
						List<FundInfo> TempList = new List<FundInfo>();
						XmlNodeList temp = m_xmlDoc.SelectNodes("item/day");
						
						if(temp != null && temp.Count > 0)
						{
							for(int l = 0; l < temp.Count; l++)
							{
								FundInfo info = new FundInfo();
								
								info.FundIndex = int.Parse(temp[l].Attributes["index"].Value);
								info.FundCoin = int.Parse(temp[l].Attributes["coin"].Value);
								info.FundDiam = int.Parse(temp[l].Attributes["diam"].Value);
								string[] Props = temp[l].Attributes["props"].Value.Split(new char[]{','});
								string[] renName = Props[0].Split(new char[]{'*'});
								info.FundWild = int.Parse(renName[1]);
								renName = Props[1].Split(new char[]{'*'});
								info.FundDouble = int.Parse(renName[1]);
								TempList.Add(info);
							}
						}
						
						BeforeBuyFundDic.Add(ID, TempList);
					}
				}
			}
			// Event 3 is raised for every query reply, whichever branch ran.
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetFundResultt, 3);
		}
	}
	
	/// <summary>
	/// 新手礼包回调
	/// </summary>
	
	public void Novice_CallBack(string xml)
	{
		// Only "gold" is read from the gift node. The diamond and prop display strings are not set
		// here.
		Debuger.Log("新手礼包返回值：" + xml);
		m_xmlDoc.LoadXml(xml);
		XmlNode bonusNode = m_xmlDoc.SelectSingleNode("gift");
		if(bonusNode != null){
			m_IFNoviceShow = true;
			m_NoviceGold = bonusNode.Attributes["gold"].Value;
		}
	}
	
	/// <summary>
	/// Switch state per control id: true means on. The table is cleared and refilled on each
	/// "ctrls" reply.
	/// </summary>
	private Dictionary<int, bool> m_CtrlsInfo = new Dictionary<int, bool>();
	
	/// <summary>
	/// Level value per control id. Entries are added or overwritten but never cleared, so ids that
	/// drop out of a reply keep their old level.
	/// </summary>
	private Dictionary<int, int> m_CtrlsLevelInfo = new Dictionary<int, int>();

	/// <summary>
	/// 功能开关信息
	/// </summary>
	public void Ctrls_CallBack(string xml, bool IfLoading = true)
	{
		m_xmlDoc.LoadXml(xml);
		XmlNode playerNode = m_xmlDoc.SelectSingleNode("ctrls");
		if(playerNode != null){
			// "detail" is a comma list of "id:flag_level". Example: "12:1_5" turns control 12 on
			// with level 5.
			string[] Ctrls = playerNode.Attributes["detail"].Value.Split(new char[]{','});
			m_CtrlsInfo.Clear();
			foreach(string tempStr in Ctrls){
				string[] renName = tempStr.Split(new char[]{':'});
				//0:关闭，1：开启
				string[] Info = renName[1].Split(new char[]{'_'});
				if(m_CtrlsInfo.ContainsKey(int.Parse(renName[0])))
				{
					m_CtrlsInfo[int.Parse (renName[0])] = Info[0] == "1";
				}
				else
				{
					m_CtrlsInfo.Add ( int.Parse (renName[0]), Info[0] == "1");
				}
				
				//0：没需要，1：升级资金，2：VIP礼包，3：每日登陆礼包，4：关卡领取，5：竞赛排行，6：活动房间，7：优惠卡包，8:新手礼包，9：vip体验卡
				if(m_CtrlsLevelInfo.ContainsKey(int.Parse (renName[0])))
				{
					m_CtrlsLevelInfo[int.Parse (renName[0])] = int.Parse (Info[1]);
				}
				else
				{
					m_CtrlsLevelInfo.Add ( int.Parse (renName[0]), int.Parse (Info[1]));
				}
			}
			
			// Outside loading, if switch 12 is on and the shop props have not been loaded yet,
			// F_GetPlayData(12) is requested.
			if(!IfLoading && F_CtrlsInfo(12) && !m_ControlMgr.m_DBMgr.m_ShopDB.V_IfShopProp)
			{
				F_GetPlayData(12);
			}
		}
	}
	
	/// <summary>
	/// 请求捕获数据
	/// </summary>
	public void F_GetPlayData(int Type)
	{
		// Sends the control id as "play". PlayData_CallBackFirst handles the reply.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(PlayData_CallBackFirst);
		Hashtable tem = new Hashtable();
		tem.Add ("play", Type.ToString()) ;
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPlayData",tem,func);
	}
	
	public void PlayData_CallBackFirst(string xml)
	{
		Debuger.Log("数据捕获：" + xml);
		// Type stays -1 when root/ctrl is missing, and only type 12 is acted on.
		int Type = -1;
		m_xmlDoc.LoadXml(xml);
		XmlNode bonusNode = m_xmlDoc.SelectSingleNode("root/ctrl");
		if(bonusNode != null){
			Type = int.Parse (bonusNode.Attributes["id"].Value);
		}
		
		if(Type != -1 && Type == 12)
		{
			// Each mall node is passed to ShopDB.PropInfo_CallBack. V_IfShopProp is set only when
			// at least one node exists, so the request above can repeat until the mall arrives.
			XmlNodeList temp = m_xmlDoc.SelectNodes("root/mall");
			if(temp.Count > 0 && temp != null )
			{
				for(int i = 0; i < temp.Count; i++)
				{
					m_ControlMgr.m_DBMgr.m_ShopDB.PropInfo_CallBack(temp[i].OuterXml);
				}
				
				m_ControlMgr.m_DBMgr.m_ShopDB.V_IfShopProp = true;
			}
		}
	}
	
	/// <summary>
	/// A control id the server never sent counts as on.
	/// </summary>
	public bool F_CtrlsInfo(int Index)
	{
		if(m_CtrlsInfo.ContainsKey (Index))
		{
			return m_CtrlsInfo[Index];
		}
		
		return true;
	}
	
	/// <summary>
	/// A control id the server never sent has level 0.
	/// </summary>
	public int F_CtrlsLevelInfo(int Index)
	{
		if(m_CtrlsLevelInfo.ContainsKey (Index))
		{
			return m_CtrlsLevelInfo[Index];
		}
		
		return 0;
	}
	
	/// <summary>
	/// Returns the last entry of m_Multiple, the same value as V_MaxBet.
	/// </summary>
	public float F_GetCanUseMaxBet()
	{
		int GetMax = m_Multiple.Count - 1;
		
		return m_Multiple[GetMax];
	}
	
	/// <summary>
	/// Matches with exact float equality. If no entry equals UseBet, the index is unchanged and
	/// nothing is saved.
	/// </summary>
	public void F_SetPlayUseBet(float UseBet)
	{
		for(int i = 0; i < m_Multiple.Count; i ++)
		{
			if(m_Multiple[i] == UseBet)
			{
				m_selMultIndex = i;
				
				SaveMissionUseBet();
				break;
			}
		}
	}
	
	/// <summary>
	/// 倍数增减
	/// </summary>
	/// <param name="isAdd"></param>
	/// <returns></returns>
	public float F_ChangeBet(bool isAdd)
	{
		// Moves the selected bet one step up or down with wrap-around. When the current mission
		// has a positive MinBet, it keeps stepping past entries below it. That loop needs at least
		// one entry at or above MinBet. Example: with [1,2,5,10], MinBet 5 and index 3, adding
		// wraps to 1 and to 2, then stops at 5 (index 2).
		float MinBet = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.MinBet;
		
		if(MinBet > 0)
		{
			if(isAdd)
			{
				do {
					m_selMultIndex ++;
					m_selMultIndex %= m_Multiple.Count;
				} while(m_Multiple[m_selMultIndex] < MinBet);
			}
			else
			{
				do {
					m_selMultIndex --;
					if(m_selMultIndex < 0){
						m_selMultIndex = m_Multiple.Count - 1;
					}
				} while(m_Multiple[m_selMultIndex] < MinBet);
			}
		}
		else
		{
			if(isAdd){
				m_selMultIndex ++;
				m_selMultIndex %= m_Multiple.Count;
			}
			else{
				m_selMultIndex --;
				if(m_selMultIndex < 0){
					m_selMultIndex = m_Multiple.Count - 1;
				}
			}
		}
		
		// Every branch saves the new choice for the current mission before returning it.
		SaveMissionUseBet();
		return m_Multiple[m_selMultIndex];
	}
	
	/// <summary>
	/// 最大下注
	/// </summary>
	/// <returns></returns>
	public float F_SetMaxBet(){
		// Selects the last list entry and saves it.
		m_selMultIndex = m_Multiple.Count - 1;
		SaveMissionUseBet();
		return m_Multiple[m_selMultIndex];
	}

	/// <summary>
	/// 查找可用下注
	/// </summary>
	/// <param name="SlotsLineNum"></param>
	/// <returns></returns>
	public float F_FindCanUseBet(int SlotsLineNum)
	{
		// Walks from the last entry down and picks the first bet the player can pay for across all
		// lines. Example: 20 lines, [1,2,5] and 60 coins: 5×20=100 is too much and 2×20=40 fits,
		// so index 1 and bet 2 are chosen. If none fits, index 0 is chosen.
		for(int i = m_Multiple.Count - 1; i >= 0; i --)
		{
			float Temp = SlotsLineNum * m_Multiple[i];
			
			if(m_NowPoint >= Temp)
			{
				m_selMultIndex = i;
				SaveMissionUseBet();
				return m_Multiple[m_selMultIndex];
			}
		}
		
		m_selMultIndex = 0;
		SaveMissionUseBet();
		return m_Multiple[0];
	}

	/// <summary>
	/// 保存当前下注信息
	/// </summary>
	private void SaveMissionUseBet()
	{
		// Keys the saved bet by the current mission's Id, so each mission remembers its own
		// choice.
		int MissionId = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.Id;
		m_ControlMgr.m_DBMgr.m_SettingDB.F_SaveMissionUseBet (MissionId, m_Multiple[m_selMultIndex]);
	}

	/// <summary>
	/// 改变玩家钻石数量
	/// </summary>
	/// <param name="changeNum"></param>
	public void F_ChangePlayerDiamOnly(int changeNum)
	{
		// Changes diamonds only when the result stays above zero, without raising
		// PlayerInfoChange. Example: 10 and -10 would give 0, so the count stays 10.
		if(m_NowDaim + changeNum > 0)
		{
			m_NowDaim = m_NowDaim + changeNum;
		}
	}
	/// <summary>
	/// 改变玩家钻石数量
	/// </summary>
	/// <param name="changeNum"></param>
	public void F_ChangePlayerDiam(int changeNum)
	{
		// Same rule as F_ChangePlayerDiamOnly, but it goes through F_SetPlayerDiam and raises
		// PlayerInfoChange.
		if(m_NowDaim + changeNum > 0)
		{
			F_SetPlayerDiam(m_NowDaim + changeNum);
		}
	}
	
	/// <summary>
	/// 设置玩家钻石数量
	/// </summary>
	/// <param name="NowDiam"></param>
	public void F_SetPlayerDiam(int NowDiam)
	{
		// Sets the diamond count with no range check and raises PlayerInfoChange.
		m_NowDaim = NowDiam;
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PlayerInfoChange);
	}

	/// <summary>
	/// 改变玩家金币数量
	/// </summary>
	/// <param name="changeNum"></param>
	public void F_ChangePlayerPointOnly(long changeNum)
	{
		// Applies the change only when the new coin total stays above zero. No event is raised.
		if(m_NowPoint + changeNum > 0)
		{
			m_NowPoint = m_NowPoint + changeNum;
		}
	}

	/// <summary>
	/// 改变玩家金币数量
	/// </summary>
	/// <param name="changeNum"></param>
	public void F_ChangePlayerPoint(long changeNum)
	{
		// Same positive-total rule, routed through F_SetPlayerPoint so PlayerInfoChange is raised.
		if(m_NowPoint + changeNum > 0)
		{
			F_SetPlayerPoint(m_NowPoint + changeNum);
		}
	}
	
	/// <summary>
	/// 设置玩家金币数量
	/// </summary>
	/// <param name="NowNum"></param>
	public void F_SetPlayerPoint(long NowNum)
	{
		// Sets the coin total with no range check and raises PlayerInfoChange.
		m_NowPoint = NowNum;
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PlayerInfoChange);
	}
	
	/// <summary>
	/// 是否够金币
	/// </summary>
	/// <param name="costPoint"></param>
	/// <returns></returns>
	public bool F_IsEnoughPoint(long costPoint)
	{
		// True when the current total covers costPoint. Equal amounts count as enough.
		if (m_NowPoint >= costPoint)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 获取经验
	/// </summary>
	/// <param name="changeNum"></param>
	public void F_AddPlayerExp(long changeNum)
	{
		// Adds to both counters, then caps the total at m_needExp while the current-level counter
		// stays uncapped. Example: total 900, need 1,000 and a gain of 200 leave the total at
		// 1,000.
		m_allExp += changeNum;
		m_exp += changeNum;
		
		if(m_allExp > m_needExp)
		{
			m_allExp = m_needExp;
		}
		
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PlayerInfoChange);
	}
	
	/// <summary>
	/// 设置经验
	/// </summary>
	public void F_SetPlayerExp(long AllExp, long NowExp)
	{
		// Writes both values and raises PlayerInfoChange only when the total differs. A reply with
		// the same total but a different NowExp is ignored.
		if(m_allExp != AllExp)
		{
			m_allExp = AllExp;
			m_exp = NowExp;
			
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PlayerInfoChange);
		}
	}
	
	/// <summary>
	/// Posts "getNewbieGift" with no parameters. Novice_CallBack handles the reply.
	/// </summary>
	public void F_GetNovice()
	{
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(Novice_CallBack);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getNewbieGift",null, func);
	}
	//卡牌相关
	
	private int m_BuyCardId = -1;
	
	/// <summary>
	/// Owned-card state from cards/info: card id, "duration", and whether a collect is open
	/// ("collect" equal to "0"). The id and duration stay -1 until an info node arrives.
	/// </summary>
	private int m_BuyCardDuration = -1;
	
	private bool m_IfCanCollectCard = false;
	
	public int V_BuyCardId
	{
		get{ return m_BuyCardId;}
	}
	public int V_BuyCardDuration
	{
		get{ return m_BuyCardDuration;}
	}
	
	public bool V_IfCanCollectCard
	{
		get{ return m_IfCanCollectCard;}
	}
	
	private List<int> m_CardIndexList = new List<int>();
	
	public List<int> V_CardIndexList
	{
		get{ return m_CardIndexList;}
	}
	
	private Dictionary<int, CardInfo> m_CardDic = new Dictionary<int, CardInfo>();
	
	/// <summary>
	/// Returns null for an id not in the latest card list.
	/// </summary>
	public CardInfo F_GetCardDic(int index)
	{
		if(m_CardDic.ContainsKey(index))
		{
			return m_CardDic[index];
		}
		
		return null;
	}
	
	/// <summary>
	/// 请求卡牌信息
	/// </summary>
	/// <param name="Action"></param>
	/// <param name="Card"></param>
	public void F_GetCard(int Action = 3, int Card = 1001)
	{
		// Action 3 sends an empty table, so the request is a plain query. Other actions add the
		// action and card ids.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(CardInfo_CallBackFirst);
		Hashtable tem = new Hashtable();
		if(Action != 3)
		{
			tem.Add ("action", Action.ToString()) ;
			tem.Add ("card", Card.ToString()) ;
		}
		
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getCard",tem,func);
	}
	
	public void CardInfo_CallBackFirst(string xml)
	{
		// Set when the reply's "bonus" is positive. It becomes IfCollect for CardInfo_CallBack,
		// which chooses between GetCardResultt 1 and 2.
		bool IfGetPiont = false;
		
		m_xmlDoc.LoadXml(xml);
		XmlNode PlayerNode = m_xmlDoc.SelectSingleNode("root/player");
		if(PlayerNode != null){
			int TempCards = int.Parse (PlayerNode.Attributes["diam"].Value);
			
			if(TempCards != m_NowDaim)
			{
				F_SetPlayerDiam(TempCards);
			}
			
			int TempBonus = int.Parse (PlayerNode.Attributes["bonus"].Value);
			if(TempBonus > 0)
			{
				IfGetPiont = true;
			}
			
			long TempMoney = long.Parse(PlayerNode.Attributes["gold"].Value);
			
			// A changed gold total is applied by adding "bonus" to the cached coins, rather than
			// copying "gold". The coin effect event carries the same bonus.
			if(TempMoney != m_NowPoint)
			{
				F_ChangePlayerPointOnly(TempBonus);
				
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, TempBonus, true);
			}
		}
		
		// The cards node is reparsed with IfGetCard true. Without it, GetCardResultt 0 is raised.
		PlayerNode = m_xmlDoc.SelectSingleNode("root/cards");
		if(PlayerNode != null){
			CardInfo_CallBack(PlayerNode.OuterXml,true, IfGetPiont);
		}
		else
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetCardResultt, 0);
		}
	}
	
	/// <summary>
	/// 卡牌信息
	/// </summary>
	/// <param name="xml"></param>
	/// 
	public void CardInfo_CallBack(string xml, bool IfGetCard = false, bool IfCollect = false)
	{
		// Parses a bare "cards" document. Replies that come straight from the server, with
		// IfGetCard false, update state without raising an event.
		Debuger.Log("收到Card返回值：" + xml);
		m_xmlDoc.LoadXml(xml);
		XmlNode bonusNode = m_xmlDoc.SelectSingleNode("cards/info");
		if(bonusNode != null){
			m_BuyCardId = int.Parse(bonusNode.Attributes["card"].Value);
			m_BuyCardDuration = int.Parse (bonusNode.Attributes["duration"].Value);
			m_IfCanCollectCard =  bonusNode.Attributes["collect"].Value == "0";
		}
		else
		{
			m_IfCanCollectCard = false;
		}
		
		XmlNodeList temp = m_xmlDoc.SelectNodes("cards/card");
		if(temp != null)
		{
			// The card table is cleared only when the reply lists cards, so an empty list keeps
			// the previous entries. A repeated id makes Dictionary.Add throw.
			if(temp.Count > 0)
			{
				m_CardDic.Clear();
				
				m_CardIndexList.Clear();
			}
			
			for(int i = 0; i < temp.Count; i++)
			{
				CardInfo info = new CardInfo();
				
				info.CardIndex = int.Parse(temp[i].Attributes["id"].Value);
				info.Cardbonus = int.Parse(temp[i].Attributes["bonus"].Value);
				info.CardDiam = int.Parse(temp[i].Attributes["diam"].Value);
				info.Cardduration = int.Parse(temp[i].Attributes["duration"].Value);
				
				m_CardIndexList.Add(info.CardIndex);
				m_CardDic.Add(info.CardIndex, info);
			}
		}
		
		if(IfGetCard)
		{
			if(IfCollect)
			{
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetCardResultt, 1);
			}
			else
			{
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetCardResultt, 2);
			}
		}
	}
	
	/// <summary>
	/// 道具购买
	/// </summary>
	/// <param name="PropPurchase">道具ID</param>
	public void F_GetPropPurchase(int PropPurchase)
	{
		// Sends the prop id as "prop". PropPurchaseInfo_CallBack applies the result.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(PropPurchaseInfo_CallBack);
		Hashtable tem = new Hashtable();
		tem.Add ("prop", PropPurchase.ToString()) ;
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPropPurchase",tem,func);
	}
	
	private void PropPurchaseInfo_CallBack(string xml)
	{
		m_xmlDoc.LoadXml(xml);
		XmlNode playerNode = m_xmlDoc.SelectSingleNode("root/result");
		if(playerNode != null){
			// Result code: 1 means only coins changed, 2 means the last prop was 1001, 3 means it
			// was another id, and 4 means more than one prop. Later checks overwrite earlier ones,
			// so props take precedence over coins.
			int IfResultYes = 0;
			long Temp = long.Parse(playerNode.Attributes ["plg"].Value);
			if(Temp != m_NowPoint)
			{
				//记录金币增加
				
				IfResultYes = 1;
			}
			if(playerNode.Attributes ["diam"] != null && playerNode.Attributes ["diam"].Value != string.Empty)
			{
				int Diam = int.Parse(playerNode.Attributes ["diam"].Value);
				if(Diam != m_NowDaim)
				{
					F_SetPlayerDiam(Diam);
				}
			}
			
			if(playerNode.Attributes ["prop"] != null && playerNode.Attributes ["prop"].Value != string.Empty)
			{
				string[] Props = playerNode.Attributes ["prop"].Value.Split(new char[]{','});
				foreach(string tempStr in Props){
					string[] renName = tempStr.Split(new char[]{'*'});
					F_SetmPropNum(int.Parse(renName[0]), int.Parse(renName[1]));
					if(int.Parse(renName[0]) == 1001)
					{
						IfResultYes = 2;
					}
					else
					{
						IfResultYes = 3;
					}
				}
				
				// With two or more props the code becomes 4, whichever ids they had.
				if(Props.Length > 1)
				{
					IfResultYes = 4;
				}
			}
			
			// Code 1 adds the difference as a delta, which F_ChangePlayerPointOnly skips if the
			// total would not stay positive. Codes 2 to 4 copy "plg" and raise PropCoinDiamEff
			// with 5, 4 or 0.
			if(IfResultYes == 1)
			{
				int AddCoin = (int)(Temp - m_NowPoint);
				F_ChangePlayerPointOnly (AddCoin);
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, AddCoin, true);
			}
			else if(IfResultYes == 2)
			{
				F_SetPlayerPoint(Temp);
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropCoinDiamEff, 5);
			}
			else if (IfResultYes == 3)
			{
				F_SetPlayerPoint(Temp);
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropCoinDiamEff, 4);
			}
			else if(IfResultYes == 4)
			{
				F_SetPlayerPoint(Temp);
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropCoinDiamEff, 0);
			}
		}
	}
	
	#region 跳转跨游戏

	//跨游戏跳转
	public class Video777
	{
		/// <summary>
		/// Cross-promotion state refreshed by Video777_CallBack: whether a video ad and its coin
		/// bonus are offered, and the first listed game not yet installed, with its URL, id and
		/// bonus.
		/// </summary>
		public bool m_IfAd = false;
		
		public string m_AdCoins = string.Empty;
		
		public bool m_If777 = false;

		public string m_Url777 = string.Empty;

		public string m_Id777 = string.Empty;
		
		public string m_777Coins = string.Empty;
	}
	
	private Video777 m_Video777 = new Video777();
	
	public Video777 V_Video777
	{
		get{return m_Video777;}
	}
	
	public void F_GetVideo777Bag(string PackId)
	{
		// Reports a promoted download by id. The reply is not read.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(Video777Bag_CallBack);
		Hashtable tem = new Hashtable();
		tem.Add ("downloadId", PackId);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getDownloadBonus",tem,func);
	}
	
	private void Video777Bag_CallBack(string xml)
	{
		//此处不用做任何处理
	}
	
	public void F_GetVideo777Info()
	{
		// Posts "getAds" with no parameters. Video777_CallBack handles the reply.
		NetManager.RequestCallbackStringTable func = new NetManager.RequestCallbackStringTable(Video777_CallBack);
		m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getAds",null, func);
	}
	
	private void Video777_CallBack(string xml)
	{
		Debuger.Log("Video777：" + xml);
		bool TempIf = true;
		string TempName = string.Empty;
		m_xmlDoc.LoadXml(xml);
		// Both flags are reset on every reply, so a reply that offers nothing clears earlier
		// offers.
		m_Video777.m_IfAd = false;
		m_Video777.m_If777 = false;
		XmlNode temp = m_xmlDoc.SelectSingleNode("root/video");
		if(temp != null){
			TempIf = temp.Attributes["isAd"].Value == "1";
			m_Video777.m_IfAd = TempIf;
			m_Video777.m_AdCoins = temp.Attributes["bonus"].Value;
		}
		
		// Games are checked in reply order, and only the first whose "packageName"
		// F_IsAppInstalled reports as missing is stored.
		XmlNodeList tempList = m_xmlDoc.SelectNodes("root/moregames/game");
		if(tempList.Count > 0 && tempList != null )
		{
			for(int i = 0; i < tempList.Count; i++)
			{
				TempName = tempList[i].Attributes["packageName"].Value;
				if(!m_ControlMgr.m_PhoneHelper.F_IsAppInstalled(TempName)) 
				{
					m_Video777.m_If777 = true;
					m_Video777.m_Url777 = tempList[i].Attributes["downloadUrl"].Value;
					m_Video777.m_Id777 = tempList[i].Attributes["downloadId"].Value;
					m_Video777.m_777Coins = tempList[i].Attributes["bonus"].Value;
					break;
				}
			}
		}
		
		// ReceiveVideo777 is raised only when an ad or an uninstalled game was found.
		if(m_Video777.m_If777 || m_Video777.m_IfAd)
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ReceiveVideo777);
		}
	}
	
	#endregion
}
