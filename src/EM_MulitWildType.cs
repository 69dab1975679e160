/*
 * Three kinds whose codes 1 to 3 match their suffixes.
 */
using UnityEngine;

public enum EM_MulitWildType
{
    MulitWild_1=1,
    MulitWild_2=2,
    MulitWild_3=3
}
