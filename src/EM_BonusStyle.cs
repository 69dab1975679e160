using UnityEngine;

/// <summary>
/// Starts at 1. Coins to Double (11 to 14) are EM_BagItemType Coin to Double (1 to 4) plus 10.
/// </summary>
public enum EM_BonusStyle
{
    invite = 1,      //邀请     
    send = 2,        //赠送    
    receive = 3,     //接受
    GCM = 4,         //GCM推送消息
    LevelUP = 5,     //解锁游戏
    Race = 6,        //比赛排名奖
    FriendRequest = 7,  //好友请求
    dailybonus = 8,  //每日奖
    FbShare = 9 ,    //FB分享奖
    PackAge = 10,    //首充奖
    Coins = 11,      //单金币袋
    Diam = 12,       //单钻石袋
    Wild = 13,       //Wild
    Double = 14,     //双倍金币
}
