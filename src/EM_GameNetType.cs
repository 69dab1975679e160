/*
 * Two host choices: LocalHost is 0 and WebHost91 is 1.
 */
using UnityEngine;

public enum EM_GameNetType
{
    LocalHost = 0,
    WebHost91 = 1
}
