using UnityEngine;
/// <summary>
/// <desc>
/// 背景音乐
/// </desc>
/// </summary>
public enum EM_BGMusic  
{
    /// <summary>
    /// None is -1, so default(EM_BGMusic) is gameBG, not None.
    /// </summary>
    None = -1,
    gameBG = 0,
}
