/*
 * Two effect kinds: none is 0 and NorBtnEff is 1.
 */
using UnityEngine;

public enum EM_EffectType
{
    none = 0,
    NorBtnEff = 1
}
