using UnityEngine;

/// <summary>
/// <desc>
/// 三级JackPot类型
/// </desc>
/// </summary>
public enum EM_AllJackPotType
{
    /// <summary>
    /// Same numbers as EM_JackPotType for Mini, Major and Mega, but there is no Grand here.
    /// </summary>
    Mini = 1,         //小JackPot
    Major = 2,        //大JackPot
    Mega = 3,         //超级JackPot
}
