using UnityEngine;
/// <summary>
/// 游戏事件
/// </summary>
public enum EM_GAMEEVENT
{
    /// <summary>
    /// Numbered 0 to 109 without gaps. Add new events after ReceiveVideo777 rather than
    /// renumbering, so every existing event keeps its number.
    /// </summary>
    slotsInfoChange = 0,        //游戏状态改变
    slotsInfoChangeFirst = 1,   //游戏状态改变第一次
    PlayerInfoChange = 2,       //玩家状态改变
    CheckVerOk = 3,             //验证游戏版本效验完成
    StartSpin = 4,              //开始旋转
    SpinEnd = 5,                //结束旋转
    CanSpin = 6,                //一次玩游戏结束
    FreeSpin = 7,               //开始免费旋转
    EndFreeSpin=8,              //Feespin结束
    EndFreeSpinStart=9,         //开始Feespin结束
    DelayCoinsAdd=10,            //增加金币
    PayComplete=11,             //充值完毕
    DownLoadComplete=12,        //完成下载
    miniGameChange=13,          //Mini游戏状态改变
    miniGameEnd=14,             //Mini游戏结束
    RaceOpenValue =15,          //获取当前Race开启状态
    RaceInfoChange = 16,        //Race状态改变
    playerInfoOk = 17,          //获取玩家信息完毕
    missionInfoOk = 18,         //获取任务消息完毕
    slotsResultOk = 19,         //获取游戏结果信息完毕
    miniGameOk = 20,            //获取MiniGame状态消息完毕
    VipInfoOk = 21,             //获取VIP信息完毕
    CollectOk = 22,             //领取信息请求成功
    CollectNotOk = 23,          //领取信息请求失败
    ActiveOk = 24,              //活动信息请求成功
    AllRankOk = 25,             //排行榜信息请求成功
    AllNewsOk = 26,             //新闻信息请求成功
    ShopOk = 27,                //商店信息请求成功
    CheckPay = 28,             //验证充值
    CheckDayBonus = 29,         //验证登陆签到
    SelfLog = 30,               //日志
    GoldChangeSpec = 31,
    CanSendInfoOk = 32,         //获取能赠送好友列表
    SendGiftInfoOk = 33,        //获取发送礼物的列表
    CollectGiftInfoOk=34,       //获取未领取的礼物的列表
    /// <summary>
    /// Chosen by whether a Facebook login exists; 36 covers the case without one.
    /// </summary>
    FriendListSortOk=35,       //领取列表排序，有FaceBook登入的请情况
    FriendListSortNotOk=36,    //领取列表排序，没有FaceBook登入的请情况
    InviteSuccessOk = 37,       //邀请好友信息成功
    InviteSuccessNotOk = 38,    //邀请好友信息失败
    GetSendGiftsOK = 39,        //领取免费礼物成功
    GetSendGiftsNotOK = 40,     //领取免费礼物失败
    SendGiftsFriendOK = 41,     //2.0赠送礼物成功
    SendGiftsFriendNotOK = 42,  //2.0赠送礼物失败
    bagListOK = 43,             //领取补偿礼包列表成功
    bagListNotOK = 44,          //领取补偿礼包列表失败
    GetBagOK =45,               //领取礼包成功
    GetBagNotOK = 46,           //领取礼包失败
    GetFBFriendOK = 47,         //获取FB好友列表成功
    GetFBFriendNotOK = 48       ,//获取FB好友列表失败
    SendGiftButtenOn=49,        //赠送描述按钮设置可按状态
    StartPlayIconAnim=50,       //开始播放动画
    EndPlayIconAnim=51,         //结束播放动画
    BagListSortOK=52,           //礼包奖励类型排序
    GetFBInvite=53,             //得到FB邀请好友成功
    HadGetBagBefore=54,         //得到服务器礼包之前已获取
    LevelUpAddCoinAinm=55,      //升级增加金币奖动画
    RaceEndAddCoinAinm=56,      //比赛结束增加金币奖动画
    AddCoinAnimEnd=57,          //增加奖励动画完成
    EscCloseAlert=58,           //返回键关闭弹窗
    DiamondPoint =59,           //钻石累积动画
    DiamondPointEnd =60,        //钻石累积动画完毕
    DiamondBonus=61,            //开启钻石Bonus
    DiamondBonusEnd=62,         //钻石Bonus结束
    EndDiaMondNOtice=63,        //钻石Bonus消息
    StartClone=64,              //开始Filp或者FX
    IconStopChangeClone=65,     //某一个Icon停止旋转
    EndClone =66,               //播放Flip或者FX完毕
    StopWinSound=67,            //停止播放Win音
    MultiWildSound=68,          //MultiWildBonus声音播放
    MissionGroupMove=69,        //任务组任务移动 
    MissionGroupDelName=70,
    IfDelayRace = 71,           //延时Race显示完成
    ScenceTouchStop=72,           //手动触摸的时候停止Beijing
    ScenceTouchStart=73,          //手动触摸的时候开始Beijing
    PlayTableInfo=74,           //播放桌子情况
    FreeSpinShowSpin=75,        //FreeSpin展示转动情况
    FreeSpinClickSpin=76,       //FreeSpin转动滚动
    ScenceSelect = 77,          //一次选择结束
    MoneyNotEnoughAd=78,        //钱不足看视频
    AdVideoEndAddCoin=79,       //检查是否有广告
    OnlyAddCoinAdmin=80,        //只加奖励UI
    OnlyAddCoinAdminFloat=81,   //只加奖励UI(浮点)
    JackPotEnd = 82,            //JackPot结束
    ShowLineBackGroundEff = 83, //显示连线背景特效
    /// <summary>
    /// ChangeIconPic and ChangeIconPicAlpha share a description but are separate events, 84 and 85.
    /// </summary>
    ChangeIconPic = 84,          //改变当前Icon
    ChangeIconPicAlpha = 85,     //改变当前Icon
    EndReveal = 86,              //改变当前Reveal结束
    ClearScence = 87,           //删除当前的Scence场景状态
    HotSymbol=88,             //调用HotSymbol
    Respin = 89,               //调用Respin
    NewPlayerNotice=90,       //新手消息
    SpinStop = 91,              //指定某一个滚轮停止滚动
    GetPigCoins = 92,           //获取PigCoins进度条
    EndShare=93,                 //分享结束
    ReceiveAddCoin = 94,         //领取按钮加奖励动画完毕
    DargonsEnd=95,              //GameTwoBgDargons滚动完毕
    ChangeSound = 96,                //修改音乐声音
    FreeSpinClickSpinStart=97,
    GetFundResultt=98,
    GetCardResultt=99,
    GetBuyPropResult=100,            //获取购买道具信息
    PropWildAnim=101,              //Wild道具开始滚动
    PropWildEndAnim=102,               //Wild道具停止滚动
    PropCoinDiamEff = 103,             //单金币钻石道具展开
    StopAutoSpinOutSide = 104,      //外部停止滚动信息
    JackPotMissonOk = 105,         //jackpot任务成功响应
    OneJackPot=106,                //玩转SuperWild JackPot响应
    OnClickMissionInWindow = 107,    //点击弹窗信息
    RateUsWindow = 108,              //评价游戏响应
    ReceiveVideo777=109              //领取按钮加赠送777奖励动画
}
