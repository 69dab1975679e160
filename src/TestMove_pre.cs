/*
 * Moves the object along two-leg linear HOTween paths, from its current position through m_next to
 * m_end. Each time a flight completes, it restarts from (600, 300, 0) with a random midpoint, a
 * 4–5 second duration and the next ease type from IndexList.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Plugins;

public class TestMove_pre : MonoBehaviour {

    public Vector3 m_end;
    public Vector3 m_next;
    public int[] IndexList;
    public float m_time;
    public EaseType m_ease;
    public int index;
	void Start () {
        m_time = UnityEngine.Random.Range(4f, 5f);
        float random_x = -300f;
        float random_y = 250f;

        m_next.x = random_x;
        m_next.y = random_y;
        Fly();
	}

    void DestroyEnd()
    {
        index ++;
        // Cycles through IndexList, e.g. length 3 and index 4 give IndexList[1]; an empty list
        // would make the modulo throw.
        m_ease = (EaseType)IndexList[index%IndexList.Length];
        this.transform.localPosition = new Vector3(600, 300, 0);
        m_time = UnityEngine.Random.Range(4f, 5f);
        float random_x = UnityEngine.Random.Range(-300f, 500f);
        float random_y = UnityEngine.Random.Range(-200f, 300f);

        m_next.x = random_x;
        m_next.y = random_y;
        Fly();
    }



    public void Fly()
    {
        Vector3[] path = new Vector3[3];
        path[0] = transform.localPosition;
        path[1] = m_next;
        path[2] = m_end;
        HOTween.To(transform, m_time, new TweenParms().Prop("localPosition", new PlugVector3Path(path, PathType.Linear)).Ease(m_ease).OnStepComplete(DestroyEnd));
    }
}
