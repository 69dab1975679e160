/*
 * Four account kinds with fixed codes 0 to 3; None is 2.
 */
using UnityEngine;

public enum EM_AccoutStyle
{
    Guest = 0,
    FaceBook = 1,
    None = 2,
    Emial = 3
}
