/*
 * Five game kinds coded 1, 2, 4, 5, 6; 3 is skipped.
 */
using UnityEngine;

public enum EM_NewGameType
{
    FratureGame = 1,
    NewGame = 2,
    highroller = 4,
    hot=5,
    FixBet=6
}
