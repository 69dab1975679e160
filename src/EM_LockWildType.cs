using UnityEngine;

public enum EM_LockWildType
{
    /// <summary>
    /// None is 0 and the default.
    /// </summary>
    None=0,       //普通数字9
    NorWild = 1,      //普通Wild
    LongWild = 2      //长Wild
}
