using UnityEngine;

/// <summary>
/// <desc>
/// Block类型
/// </desc>
/// </summary>
public enum EM_IconBlockType
{
    /// <summary>
    /// No member is 1; Block2x2 and Block3x3 carry their side length.
    /// </summary>
    None = 0,           //Block1x1没有出现
    Block2x2 = 2,       //Block2x2是否出现
    Block3x3 = 3        //Block3x3是否出现
}
