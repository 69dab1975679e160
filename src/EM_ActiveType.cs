using UnityEngine;

/// <summary>
/// No member has 12, since values jump from DoubleGift 11 to WinDouble 13. Keep the numbers
/// explicit when adding members.
/// </summary>
public enum EM_ActiveType
{
    FirstPay = 0,       //首充活动
    Exp = 1,            //双倍经验
    Tournament = 2,     //Race锦标赛
    TimePurchase = 3,   //限时购买
    PayShop = 4,        //购买活动
    Herf = 5,           //充值Html
    DoubleVip = 6,      //双倍VIP积分
    DoubleCoin = 7,     //双倍金币
    DoubleClaim = 8,    //双倍领取金币
    HalfClaim = 9,       //减产领取金币
    FirstVip = 10,      //获得VIP等级
    DoubleGift=11,      //双倍赠送
    WinDouble=13,       //Icon双倍活动
    RaceDouble = 14,    //比赛双倍活动
    LoginDouble = 15,    //登陆双倍活动
    PiggyDouble = 16,    //粉猪双倍活动
    MegaDouble = 17,     //超级大赢双倍活动
    FundDouble = 18,     //徽章双倍活动
    DiamPurchase = 19,   //钻石促销
    PropPurchase = 20,   //道具促销
    DoubleCoinPurchase = 21,//双倍金币购买
}
