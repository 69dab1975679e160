/*
 * Two value kinds: Bonus is 1 and FreeSpin is 2.
 */
using UnityEngine;

public enum EM_BonusValueStyle
{
    Bonus = 1,      //表示为Bonus值  
    FreeSpin = 2    //表示为FreeSpin值
}
