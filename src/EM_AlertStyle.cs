using UnityEngine;

/// <summary>
/// Numbered 0 to 65 without gaps. WebHelper uses errInfo for server and network errors, and
/// SendCoin, NotEnoughCoinsAd, Shop and NotEnoughCoinsInfo for the coin-shortage chain. Add new
/// styles after RateUsGifts so these numbers stay put.
/// </summary>
public enum EM_AlertStyle 
{
    MessageBox = 0,    // 普通弹出框
    topRankInfo = 1,       //排行榜
    AboutUs = 2,       //关于
    Setting = 3,       //设置
    GoToRate = 4,      //商店评价
    InBox = 5,          //游戏内邮箱
    RaceEndIsWin = 6,   //比赛结束获得奖励
    RaceEndOnly = 7,     //比赛结束不获得奖励
    ContactUs = 8,      //联系我们
    NewVersionUpdate = 9,   //提醒升级游戏
    AllIconSame = 10,    //老虎机大滚轮3X5
    PlayerLvUp = 11,    //玩家升级
    OpenNewMission = 12, //开启了新任务窗口
    MoneyNotEnough = 13, //金币不足
    BigWinEff = 14, //大赢特效
    MageWinEff = 15, //超级大赢特效
    ActiveInfo = 16,    //活动公告
    FreeSpinEnd = 17,   //免费旋转结算
    LoadingAnim = 18,    //载入资源动画
    Shop = 19,          //商店
    NeedFBLogin = 20,       //登陆FB提醒
    InviteFriend = 21,      //邀请好友
    SendGift = 22,          //发送礼物
    errInfo = 23,             //网络异常
    Quit = 24,                //退出游戏
    ShopPayEnd = 25,        //充值完成
    GetMoreGold = 26,       //获取更多金币
    DayBouns = 27,          //每日签到
    DownLoadConfirm = 28,   //游戏下载
    DownLoadInfo = 29,      //下载提示
    SpecRuleShow = 30,      //rule查看
    PlayGameMovie = 31,     //播放伽姆视频
    VipInfo = 32,           //VIP信息提示
    NewFreeSpin = 33,       //新FreeSpin
    CheckBag = 34,          //开启补偿礼包
    FiveInARow = 35,        //五秒玩吧活动
    /// <summary>
    /// Shown with the id from the coin-shortage settings as its parameter.
    /// </summary>
    NotEnoughCoinsInfo=36,  //金币不足购买
    DiamondBonus = 37,      //钻石Bonus
    FreeBet = 38,           //QueenBee 双宝游戏
    SpinBonus = 39,           //SpinBonus游戏
    /// <summary>
    /// Shown with parameter "0". Cancelling it leads on to the shop or top-up choice.
    /// </summary>
    NotEnoughCoinsAd = 40,  //金币不足视频
    SurperWinEff = 41,      //SuperWin
    SpinBonusNew = 42,      //SpinBonusNew游戏
    GiftsSystem = 43,        //领取道具列表
    FacebookLogin = 44,     //Facebook登录3星
    Respin = 45,            //Respin
    LoadingResBag = 46,     //游戏更新下载GameRes
    BackToLobby = 47,       //返回大厅提示
    PigCoins = 48,          //粉猪游戏
    SelectFreeSpin = 49,     //Fatp游戏选择进入免费次数的选择窗口
    SendCoin = 50,           //赠金描述
    DayBouns2 = 51,
    Fund = 52,
    Card = 53,
    WelcomeNovice = 54,
    PropTips = 55,
    LockProp = 56,
    AddProp = 57,
    DoubleJackPot = 58,
    OneJackPotBonus = 59,
    AllJackPotReward = 60,
    PandaAnim = 61,
    MiniGameStart = 62,
    TurntableScattar = 63,
    BeforeBigWinEff = 64,
    RateUsGifts = 65
}
