/*
 * Twelve control kinds, coded 1 to 12 in declaration order.
 */
using UnityEngine;

public enum EM_CtrlsType
{
    Claim = 1,
    RookieGift = 2,
    Vip = 3,
    Signin = 4,
    LevelGift = 5,
    Tournament = 6,
    Activity = 7,
    Prop = 8,
    Pig = 9,
    FirstPay = 10,
    DiamShop = 11,
    PropShop = 12,
}
