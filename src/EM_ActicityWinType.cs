/*
 * Nine window kinds, coded 0 to 8 in declaration order.
 */
using UnityEngine;

public enum EM_ActicityWinType
{
    image = 0,
    vip = 1,
    signin = 2,
    card = 3,
    firstpurchase = 4,
    fund = 5,
    mall = 6,
    purchase = 7,
    newgame = 8
}
