/*
 * None is 0; the grid sizes run 1 to 8, 2x2 to 5x5.
 */
using UnityEngine;

public enum EM_BigAdminType
{
    None = 0,
    BigIcon2x2 = 1,
    BigIcon2x3 = 2,
    BigIcon3x3 = 3,
    BigIcon3x4 = 4,
    BigIcon4x4 = 5,
    BigIcon3x5 = 6,
    BigIcon4x5 = 7,
    BigIcon5x5 = 8
}
