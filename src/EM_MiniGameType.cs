using UnityEngine;

public enum EM_MiniGameType
{
    /// <summary>
    /// None is 0 and the default.
    /// </summary>
    None = 0,
    Selectlimit = 1,    //选择限制次数游戏
    SelectSame = 2,     //未选到相同的游戏结束
    SelectPickNum = 3,   //选到pick的次数到了之后结束
    SelectMutli = 4   //选中某个数组合之后rilease
}
