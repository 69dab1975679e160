/*
 * Four animation kinds coded 0 to 3 in declaration order.
 */
using UnityEngine;

public enum EM_ContentBtnAnim
{
    scanf=0,
    pos=1,
    al=2,
    caton=3
}
