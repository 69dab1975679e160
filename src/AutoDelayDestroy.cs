/*
 * Schedules its own GameObject for destruction m_fTotalTime seconds (default 5) after Start runs.
 */
using UnityEngine;

public class AutoDelayDestroy : MonoBehaviour
{
    public float m_fTotalTime = 5.0f;
    public string m_BindPoint = string.Empty;
	// Use this for initialization
	void Start () 
    {
        Destroy(gameObject, m_fTotalTime);
	}	
}
