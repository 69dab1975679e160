using UnityEngine;
/// <summary>
/// <desc>
/// 道具类型
/// </desc>
/// </summary>
public enum EM_BagItemType
{
    /// <summary>
    /// Numbers 1 to 4 equal EM_BonusStyle Coins to Double minus 10.
    /// </summary>
    Coin = 1,          //单金币袋                
    Diam = 2,          //单钻石袋
    Wild = 3,          //Wild
    Double = 4,        //双倍金币
}
