using UnityEngine;

/// <summary>
/// Spins the object clockwise about its local Z at Speed degrees per second.
/// </summary>
public class Rotate_pre : MonoBehaviour
{
    public float Speed = 25;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        transform.Rotate(0, 0, -Speed * Time.deltaTime, Space.Self);
	}
}
