// Stand-in for UnityEngine.Object: base of every engine object; a destroyed object compares == null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId = 1;
		internal int m_InstanceId = s_NextId++;
		internal bool m_Destroyed;
		string m_Name;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		internal Object F_Clone()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceId = s_NextId++;
			return copy;
		}

		public override string ToString()
		{
			return (m_Name ?? "") + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if ((object)o == null && other != null)
			{
				return false;
			}
			return this == o;
		}

		public override int GetHashCode()
		{
			return m_InstanceId;
		}

		static bool IsAlive(Object o)
		{
			return (object)o != null && !o.m_Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null || a.m_Destroyed || b.m_Destroyed)
			{
				return !IsAlive(a) && !IsAlive(b);
			}
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return IsAlive(o);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsAlive(obj))
			{
				Engine.F_QueueDestroy(obj, t);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if ((object)go != null)
			{
				// Here a child marks its root. Unity accepts only root objects and warns for a
				// child.
				go.transform.root.gameObject.m_DontDestroy = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			return Engine.F_Instantiate(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.F_Instantiate(original, position, rotation);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.F_AllComponents(type, false))
			{
				return c;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectOfType(typeof(T)) as T;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (Component c in Engine.F_AllComponents(type, false))
			{
				list.Add(c);
			}
			return list.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Component c in Engine.F_AllComponents(typeof(T), false))
			{
				list.Add((T)(Object)c);
			}
			return list.ToArray();
		}
	}
}
