/*
 * Three alert results coded 0 to 3; WebHelper checks for Cancel.
 */
using UnityEngine;

public enum EM_AlertRetVal
{
    OK = 0,
    Cancel = 1,
    forgo = 2
}
