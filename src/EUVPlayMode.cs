/*
 * Declares the play modes Loop and Once; Loop is value 0, so it is the default.
 */
using UnityEngine;

public enum EUVPlayMode
{
    Loop,
    Once,
}
