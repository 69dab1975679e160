/*
 * Four values whose codes are not contiguous: 8, 9, 10, 20.
 */
using UnityEngine;

public enum EM_DraGonsType
{
    DraGons1=8,
    DraGons2=9,
    DraGons3=10,
    DraGons4=20
}
