/*
 * Destroys its GameObject m_destroyTime seconds after Start, but only when that time is positive.
 */
using UnityEngine;

public class DestroyEff : MonoBehaviour {
    public float m_destroyTime;
    // Use this for initialization
    void Start()
    {
        if(m_destroyTime>0)
            Destroy(gameObject, m_destroyTime);
    }
}
