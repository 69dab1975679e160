using UnityEngine;

/// <summary>
/// <desc>
/// JackPot类型
/// </desc>
/// </summary>
public enum EM_JackPotType
{
    Mini = 1,           //小JackPot
    Major = 2,          //大JackPot
    /// <summary>
    /// Grand is 4 though declared before Mega, so enumerating by value gives Mini, Major, Mega,
    /// Grand.
    /// </summary>
    Grand = 4,          //巨型JackPot
    Mega = 3,           //超级JackPot
}
