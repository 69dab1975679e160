/*
 * A single box kind, AnimBox, whose code is 0.
 */
using UnityEngine;

public enum EM_GameBox 
{
    AnimBox = 0
}
