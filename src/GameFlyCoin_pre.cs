/*
 * Flies this object along a curved HOTween path over m_time seconds and destroys it when the path
 * completes. The path runs from its current local position, through m_next jittered by up to 50
 * units on x and y, to m_end.
 */
using System;
using UnityEngine;
using LitJson;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class GameFlyCoin_pre : MonoBehaviour {
    public Vector3 m_end;
    public Vector3 m_next;
    public float m_time;
    public EaseType m_ease;

	void Start () {
        Fly();
	}

    void DestroyEnd()
    {
        Destroy(gameObject);
    }

    public void Fly()
    {
        Vector3 _startPos = transform.localPosition;

        // The jitter is written into m_next itself, so each Fly call shifts that point further.
        m_next.x += UnityEngine.Random.Range(-50f, 50f);
        m_next.y += UnityEngine.Random.Range(-50f, 50f);

        Vector3[] _tempEndRot = new[]{ _startPos, m_next,m_end};

        HOTween.To(transform, m_time, new TweenParms().Prop("localPosition", new PlugVector3Path(_tempEndRot, PathType.Curved))
           .Ease(m_ease)
           .OnStepComplete(DestroyEnd));
    }
}
