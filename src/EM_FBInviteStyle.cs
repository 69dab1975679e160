/*
 * A single invite kind, FBInvite, whose code is 1.
 */
using UnityEngine;

public enum EM_FBInviteStyle
{
    FBInvite = 1
}
