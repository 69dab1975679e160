/*
 * Three line positions: center 1, down 2, top 3.
 */
using UnityEngine;

public enum EM_LineStyle
{
    center = 1,
    down = 2,
    top = 3
}
