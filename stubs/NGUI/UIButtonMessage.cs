// Stand-in for NGUI: a button's message target (the host sends the clicks itself).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
}
