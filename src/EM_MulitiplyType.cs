/*
 * Five multipliers whose codes equal their suffixes: 1, 2, 3, 5, 7.
 */
using UnityEngine;

public enum EM_MulitiplyType
{
    Mulitiply_1 = 1,
    Mulitiply_2 = 2,
    Mulitiply_3 = 3,
    Mulitiply_5 = 5,
    Mulitiply_7 = 7
}
