using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Carousel of the children of this object (laid out along x): every few seconds it slides to the
/// next child, wrapping from the last to the first, and tells the objects above it which child is in
/// front through MovePoint(index). m_IfMove is true while it slides.
/// </summary>
public class UICenterOnChild_Old : MonoBehaviour
{
	public bool m_IfMove = false;

	private float m_StayTime = 5f;      // how long each card stays
	private float m_MoveSpeed = 8f;     // the sliding speed
	private float m_PassTime = 0f;
	private int m_ShowIndex = 0;
	private float m_TargetX = 0f;

	void Update()
	{
		if (m_IfMove)
		{
			Vector3 pos = transform.localPosition;
			float step = (m_TargetX - pos.x) * Math.Min(1f, Time.deltaTime * m_MoveSpeed);
			if (Math.Abs(m_TargetX - pos.x) < 1f)
			{
				step = m_TargetX - pos.x;
				m_IfMove = false;
			}
			transform.localPosition = new Vector3(pos.x + step, pos.y, pos.z);
			return;
		}
		if (GetChildren().Count > 1)
		{
			m_PassTime += Time.deltaTime;
			if (m_PassTime >= m_StayTime)
			{
				F_SetShowGroupIndex(m_ShowIndex + 1, false);
			}
		}
	}

	/// <summary>
	/// Centres the child at that place in x order (wrapped into range): at once, or sliding there.
	/// </summary>
	public void F_SetShowGroupIndex(int index, bool immediately)
	{
		List<Transform> children = GetChildren();
		m_PassTime = 0f;
		if (children.Count == 0)
		{
			return;
		}
		m_ShowIndex = (index % children.Count + children.Count) % children.Count;
		m_TargetX = -children[m_ShowIndex].localPosition.x;
		m_IfMove = !immediately;
		if (immediately)
		{
			transform.localPosition = new Vector3(m_TargetX, transform.localPosition.y, transform.localPosition.z);
		}
		for (Transform up = transform.parent; up != null; up = up.parent)
		{
			up.gameObject.SendMessage("MovePoint", m_ShowIndex, SendMessageOptions.DontRequireReceiver);
		}
	}

	// The direct children, left to right.
	private List<Transform> GetChildren()
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform child in GetComponentsInChildren<Transform>())
		{
			if (child.parent == transform)
			{
				children.Add(child);
			}
		}
		children.Sort(delegate(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); });
		return children;
	}
}
