using UnityEngine;

/// <summary>
/// <desc>
/// MiddleBigIcon附加状态
/// </desc>
/// </summary>
public enum EM_NewPlayType 
{
    /// <summary>
    /// Values run from 18 to 41 with gaps at 24, 26, 27, 30 and 36. They are fixed state numbers,
    /// so any new member needs an explicit unused value.
    /// </summary>
    MiddleBigIcon = 18,        //3*5棋盘的中间5X3图标的大图标附加状态
    CompassWild = 19,          //Compress游戏State
    HotSymBol = 20,            //热点图标State
    Respin = 21,               //Respin出现
    WalletBar = 22,            //You have a Bar出现
    NtoNWild = 23,             //NtoNWild出现
    DragonsBar = 25,           //DragonsBar出现
    IndiaAllJackPot = 28,       //检查是否触发SuperWild的IndiaAllJackPot三级大奖
    OneJackPot = 29,            //大JackPot
    PositionBonus = 31,         //PositionBonus
    IconWild = 32,              //IconWild出现
    SpinWin = 33,                //免费次数游戏转1次
    ExpWild2 = 34,               //Exp2Wild2出现
    BigRankWild = 35,           //大号的Wild
    TurntableScattar = 37,      //7777大转盘Scattar图腾
    IconWild2 = 38,             //IconWild出现
    TurntableScattar2 = 39 ,     //运营一次延时玩法符号为9的延时Wild
    FreeSpinAdd = 40,           //FreeSpin增加新次数
    GeniesCollect = 41          //Genies收集游戏
}
