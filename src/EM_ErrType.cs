using UnityEngine;

/// <summary>
/// Compared with the id attribute of root/error in server replies, so these numbers must match the
/// server's codes.
/// </summary>
public enum EM_ErrType
{
    MaintainNetWork = 1001, // maintain in netework
    MontyNotEnought = 20001,  //金币不足
    GameIsNotComp = 20002,  //游戏未完成
    GameIsPlayed = 20003,  //游戏已购买过
    LevelUnlock = 20004, //等级已经解锁
    FacebookUnlock = 20005,  //FB已经解锁
    VipUnlock = 20006, //VIP等级不足
    DownLoadResErr = 30001, //应用程序资源无法下载
    FreeSpaceNotEnough = 30002,  //空间不足
    accountErr = 30003,     //账户不匹配
    BonusErr = 30004,   //奖励值无法获取
    LevelBetErr = 30005,    //等级不足，无法进行游戏提升
    HadGetReward =50002 ,      //已经获取过奖励
    NetConnectAgain =99994,    //请求超时
    BagBonus = 99995,           //补偿礼包
    FBUserLike = 99996,      //游戏分享成功，点赞失败
    FBInitTimeOut = 99997,   //FB登录失败
    FBUserFirstLogin=99998,  //FB第一次登陆
    /// <summary>
    /// Also raised locally by WebHelper for timeouts and network errors.
    /// </summary>
    NetConnectLost = 99999,  //网络断链
    FBInvite = 100000,        //FB邀请好友成功
    StartGameBag = 100001,    //开启补偿礼包
    StartGameGcm=100002       //开启GCM特殊奖励
}
