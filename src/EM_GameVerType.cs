/*
 * Three version kinds coded 1 to 3 in declaration order.
 */
using UnityEngine;

public enum EM_GameVerType
{
    testLocal = 1,
    Web91 = 2,
    apple = 3
}
