//游戏类型
public enum EM_SlotsGameStyle
{
	/// <summary>
	/// Explicit values leave gaps (7 to 13 unused, then 14), so a cast from a stored or received
	/// integer can yield an undefined style.
	/// </summary>
	None = 0,
	LongIcon = 1,//【长条】
	WildChange = 2,//【变 Wild】
	freeLockWild = 3,//【免费锁 Wild】
	combinedIcon = 4,//【组合 Icon】
	wildReal = 5,//【写真 Wild】
	standWild = 6,//【站立 Wild】
	BigIconAdmin = 14, // <教练> 大图
}

//icon类型
public enum EM_SoltsIconInfo
{
	/// <summary>
	/// NoSet is 0, the default of an unset field; value 16 is skipped, so numbering is not
	/// contiguous. The members after icon_IconBonus are the names the slot code uses.
	/// </summary>
	NoSet = 0,
	icon_1 = 1,
	icon_2 = 2,
	icon_3 = 3,
	icon_4 = 4,
	icon_5 = 5,
	icon_6 = 6,
	icon_7 = 7,
	icon_8 = 8,
	icon_9 = 9,
	icon_10 = 10,
	icon_wild = 11,
	icon_bonus = 12, 
	icon_scattee = 13,
	icon_changeWild = 15, // <比利时> 变wild
	icon_SpinBonus = 17, // spin bonus
	icon_IconBonus = 18, // icon bonus
	icon_none = NoSet,
	icon_Multiply = icon_wild,
	icon_Bonus = icon_bonus,
	icon_FreeSpin = icon_scattee,
	icon_Scatter = icon_scattee,
	icon_Key = 14,
}
//玩法类型
public enum EM_SpecialRewardStyle
{
	/// <summary>
	/// None takes 0 and the rest count up from it, so inserting a member shifts every later value.
	/// </summary>
	None = 0,
	MiniGame, //小游戏
	freeSpin,//FreeSpin
	JackPoint,//小游戏Jackpot
};

//free Spin类型
public enum EM_SelectFreeSpinType
{
	WildFreeSpin,// 游戏内Wild免费次数
	BonusFreeSpin,//玩法激活免费次数
};

//slot界面
public enum EM_SlotPanelType
{
	/// <summary>
	/// The last member has no explicit value and gets 3, one past FiveToFive.
	/// </summary>
	ThreeToFive = 0,	//三变五
	FourToFive = 1,    //四变五
	FiveToFive = 2,    //五变五
	ThreeFourFiveFourThree //三四五四三										
}
public enum EM_TipsStyle
{
	Notice = 0
}

public enum EM_ShareStyle												//单个分享样式
{			        
	Same5,//Same*5
	LevelUp,//等级升级
	WinRace,//赢取赛事
}

public enum EM_ThemeType												//主题
{
	Default = 0,//默认
	Snow, //下雪
	NewYear, //中国年
    love,    //情人节
}

public enum EM_RaceType
{
	/// <summary>
	/// There is no member for 0, so a default-initialized field holds a value outside this enum.
	/// </summary>
	common = 1,
	red = 2,
}

public enum EM_RewardStyle//Race奖励类型
{
	noReward = 0,//无
	goldReward = 1,//普通金币
	multiGoldReward = 2,//多人分金币

	/// <summary>
	/// Values 3 and 4 are spelled out, so reordering these lines keeps their numbers.
	/// </summary>
	SpecialReward=3,//特殊奖励  钻石、宝箱之类

	goldAndSpecial=4//金币+宝箱
}

// <比利时>金币、经验房间专用
public enum EM_ShowRaceInfo
{
	None = 0,
	Reward,
	Rank,
	History,
};
// <比利时>4种、5种pop特效
public enum EM_WinRewardAnimStyle
{
	/// <summary>
	/// The order runs from the smallest win to the largest, and values count up from 0.
	/// </summary>
	smallWin = 0, 
	bigWin, 
	megaWin, 
	surperWin, 
};
public enum EM_WinRewardAudioStyle
{
	smallWin = 0, 
	midWin,  
};

public enum EM_PropType
{
	/// <summary>
	/// Values start at 1001 rather than 0, so zero is not a valid prop.
	/// </summary>
	PropWild = 1001,
	PropDoubleCoin = 1002, 
}

public enum EM_PlayMovieTrigger
{
	None,         
	CombBlock,        //不同方向相同元素3个以上触发组合
	FreeSpin, 
     Bonus
};


public enum EM_TopStyle													// TopList名			
{
	None = 0,
	LvTop = 1,
	BestWin = 2,
	WinRatio = 3,
	Contests = 4,
	ThisWeek = 5,
	ThisMonth = 6,
	AllTime = 7
}

public enum EM_NotEnoughType//二次弹框
{
	ShopAndActive = 1,					 //两个按钮
	OnlyActive,						     //只有活动
	OnlyShop
}


public enum EM_SpinBonusType
{
	SpinBonus_Coin = 1,
}
