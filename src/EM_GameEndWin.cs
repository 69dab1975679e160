using UnityEngine;

/// <summary>
/// Win End 动画
/// </summary>
public enum EM_GameEndWin
{
    /// <summary>
    /// Only member, 0, so it is also the default.
    /// </summary>
    OnlyEnd = 0
}
