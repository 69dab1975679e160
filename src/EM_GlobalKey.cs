using UnityEngine;
/// <summary>
/// <desc>
/// 全局的Key
/// </desc>
/// </summary>
public enum EM_GlobalKey
{
    /// <summary>
    /// Only key, with value 0.
    /// </summary>
    isCheckedVer = 0
}
