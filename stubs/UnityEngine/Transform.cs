// Stand-in for UnityEngine.Transform: position, rotation, scale and the parent/child hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition = Vector3.zero;
		Vector3 m_LocalEuler = Vector3.zero;
		Vector3 m_LocalScale = Vector3.one;

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 position
		{
			// World position here is the parent's position plus the local one, ignoring the
			// parent's rotation and scale, which Unity applies.
			get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = (object)m_Parent == null ? value : value - m_Parent.position; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return new Vector3(F_Wrap(m_LocalEuler.x), F_Wrap(m_LocalEuler.y), F_Wrap(m_LocalEuler.z)); }
			set { m_LocalEuler = value; }
		}

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(m_LocalEuler); }
			set { m_LocalEuler = value.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return (object)m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		static float F_Wrap(float a)
		{
			a %= 360f;
			return a < 0f ? a + 360f : a;
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { Engine.F_SetParent(this, value, true); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.m_Parent != null)
				{
					t = t.m_Parent;
				}
				return t;
			}
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_Children)
				{
					if (c.gameObject.name == part)
					{
						next = c;
						break;
					}
				}
				if ((object)next == null)
				{
					// On a lenient object, a missing path part gets a placeholder child from
					// Engine.F_NewPlaceholder; Unity returns null.
					if (!t.gameObject.m_Lenient)
					{
						return null;
					}
					next = Engine.F_NewPlaceholder(part, t).transform;
				}
				t = next;
			}
			return t;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self)
			{
				localRotation = localRotation * turn;
			}
			else
			{
				rotation = turn * rotation;
			}
		}
	}
}
