using UnityEngine;

/// <summary>
/// Win Start动画
/// </summary>
public enum EM_GameStartWin
{
    /// <summary>
    /// OnlyStart is 0 and so the default.
    /// </summary>
    OnlyStart = 0,              //只有游戏开始
    ThreeSelectOne = 1          //三选一
}
