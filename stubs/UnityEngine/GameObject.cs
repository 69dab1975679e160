// Stand-in for UnityEngine.GameObject: a named node holding components, with active state and tags.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_Lenient;
		internal bool m_DontDestroy;
		Transform m_Transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, null)
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.F_Register(this);
			m_Transform = (Transform)Engine.F_AddComponent(this, typeof(Transform), false);
			if (components != null)
			{
				foreach (Type t in components)
				{
					AddComponent(t);
				}
			}
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
				{
					if (!t.gameObject.m_ActiveSelf)
					{
						return false;
					}
				}
				return !m_Destroyed;
			}
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public void SetActive(bool value)
		{
			Engine.F_SetActive(this, value);
		}

		public Component AddComponent(Type componentType)
		{
			return Engine.F_AddComponent(this, componentType, true);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			// When m_Lenient is set and Engine.F_CanAdd allows the type, a missing component is
			// added and returned here; Unity's GetComponent returns null instead.
			if (m_Lenient && Engine.F_CanAdd(type))
			{
				return AddComponent(type);
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c.GetType().Name == type)
				{
					return c;
				}
			}
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
				{
					list.Add(c);
				}
			}
			return list.ToArray();
		}

		public T[] GetComponents<T>()
		{
			return Engine.F_Cast<T>(GetComponents(typeof(T)));
		}

		public Component GetComponentInChildren(Type type)
		{
			Component found = Engine.F_FindInChildren(this, type);
			// When m_Lenient is set, a type found nowhere in the children is added to this object
			// and returned; Unity returns null instead.
			if ((object)found == null && m_Lenient && Engine.F_CanAdd(type))
			{
				found = AddComponent(type);
			}
			return found;
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			Engine.F_CollectInChildren(this, type, includeInactive, list);
			return list.ToArray();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return GetComponentsInChildren(type, false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Engine.F_Cast<T>(GetComponentsInChildren(typeof(T), includeInactive));
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public void SendMessage(string methodName)
		{
			Engine.F_SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.F_SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Engine.F_SendMessage(this, methodName, null, false, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.F_SendMessage(this, methodName, value, true, options);
		}

		public static GameObject Find(string name)
		{
			return Engine.F_FindObject(name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.F_FindWithTag(tag);
		}
	}
}
