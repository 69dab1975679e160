// Stand-in for the Unity player loop: the host steps frames; objects, messages, coroutines, destroys and scene loads run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class InvokeEntry
		{
			public MonoBehaviour m_Owner;
			public string m_Method;
			public double m_Time;
		}

		const BindingFlags c_Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const double c_Eps = 1e-6;

		static string s_AssetsRoot;
		/// <summary>
		/// Defaults to a fixed folder under the user profile, not Unity's platform location built
		/// from the company and product names.
		/// </summary>
		static string s_PersistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".slotgame");
		static readonly Dictionary<string, int> s_ArrayLengths = new Dictionary<string, int>();
		internal static bool s_QuitRequested;

		static List<GameObject> s_Objects = new List<GameObject>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> s_MethodCache = new Dictionary<string, MethodInfo>();
		static readonly List<Type> s_Filling = new List<Type>();
		static readonly HashSet<Type> s_StopTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		// ---- host-facing API ----

		public static string AssetsRoot
		{
			get
			{
				if (s_AssetsRoot == null)
				{
					string dir = Directory.GetCurrentDirectory();
					for (string d = dir; d != null; d = Path.GetDirectoryName(d))
					{
						if (Directory.Exists(Path.Combine(d, "Assets")))
						{
							dir = d;
							break;
						}
					}
					s_AssetsRoot = Path.Combine(dir, "Assets");
				}
				return s_AssetsRoot;
			}
			set { s_AssetsRoot = value; }
		}

		public static string PersistentDataPath
		{
			get { return s_PersistentDataPath; }
			set { s_PersistentDataPath = value; }
		}

		public static string ServerAddress { get; set; }

		public static float FrameStep { get; set; } = 1f / 30f;

		public static Action<string> SceneLoader { get; set; }

		/// <summary>
		/// Called when a component is added, before its unset fields get placeholders: the host
		/// gives it the parts that the prefab it stands for holds.
		/// </summary>
		public static Action<Component> Prefab { get; set; }

		public static Dictionary<string, int> ArrayLengths
		{
			get { return s_ArrayLengths; }
		}

		public static bool QuitRequested
		{
			get { return s_QuitRequested; }
		}

		public static bool Verbose { get; set; }

		public static IEnumerable<GameObject> RootObjects
		{
			get
			{
				List<GameObject> roots = new List<GameObject>();
				foreach (GameObject go in s_Objects)
				{
					if (!go.m_Destroyed && (object)go.transform.m_Parent == null)
					{
						roots.Add(go);
					}
				}
				return roots;
			}
		}

		public static void PressKey(KeyCode key)
		{
			Input.s_Pending.Add(key);
		}

		public static void Reset()
		{
			foreach (GameObject go in RootObjects)
			{
				F_DestroyNow(go);
			}
			s_Objects = new List<GameObject>();
			s_Behaviours = new List<MonoBehaviour>();
			s_Coroutines = new List<Coroutine>();
			s_Invokes = new List<InvokeEntry>();
			s_DestroyQueue = new List<KeyValuePair<Object, double>>();
			s_Filling.Clear();
			Time.s_Time = 0;
			Time.s_Frame = 0;
			Input.s_Pending.Clear();
			Input.s_Down.Clear();
			s_QuitRequested = false;
			Application.s_PendingLevel = null;
			Application.s_LoadedLevel = "";
		}

		public static void Run(float seconds)
		{
			double end = Time.s_Time + seconds - c_Eps;
			while (Time.s_Time < end)
			{
				Step();
			}
		}

		/// <summary>
		/// Each step sends only Start and Update, then moves time on by the fixed FrameStep; Unity
		/// also runs FixedUpdate, LateUpdate and other frame messages, and moves time on by the
		/// real length of the frame.
		/// </summary>
		public static void Step()
		{
			Time.s_Frame++;
			Input.s_Down = Input.s_Pending;
			Input.s_Pending = new HashSet<KeyCode>();
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>(s_Behaviours);
			foreach (MonoBehaviour mb in behaviours)
			{
				if (!mb.m_Started && F_Runs(mb))
				{
					mb.m_Started = true;
					F_Message(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.m_Started && F_Runs(mb))
				{
					F_Message(mb, "Update");
				}
			}
			F_StepCoroutines();
			F_StepInvokes();
			foreach (KeyValuePair<Object, double> entry in new List<KeyValuePair<Object, double>>(s_DestroyQueue))
			{
				if (entry.Value <= Time.s_Time + c_Eps)
				{
					s_DestroyQueue.Remove(entry);
					F_DestroyNow(entry.Key);
				}
			}
			if (Application.s_PendingLevel != null)
			{
				string level = Application.s_PendingLevel;
				Application.s_PendingLevel = null;
				foreach (GameObject go in RootObjects)
				{
					if (!go.m_DontDestroy)
					{
						F_DestroyNow(go);
					}
				}
				Application.s_LoadedLevel = level;
				if (SceneLoader != null)
				{
					SceneLoader(level);
				}
			}
			Input.s_Down.Clear();
			Time.s_Time += FrameStep;
		}

		static bool F_Runs(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Awoken && mb.m_Enabled && mb.m_GameObject.activeInHierarchy;
		}

		// ---- reporting and reflection ----

		internal static void F_Report(Type type, string method, Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			// Only the message is printed unless Verbose is set, whereas Unity logs a thrown
			// exception together with its stack trace.
			Console.Error.WriteLine("Exception in " + type.Name + "." + method + ": " + e.Message);
			if (Verbose)
			{
				Console.Error.WriteLine(e.StackTrace);
			}
		}

		// The method a message names: one taking no argument or one argument; the count asked for comes first.
		static MethodInfo F_FindMethod(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo found;
			if (s_MethodCache.TryGetValue(key, out found))
			{
				return found;
			}
			MethodInfo other = null;
			for (Type t = type; t != null && !s_StopTypes.Contains(t); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(c_Declared))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
					{
						continue;
					}
					int count = m.GetParameters().Length;
					if (count == args && found == null)
					{
						found = m;
					}
					else if (count <= 1 && other == null)
					{
						other = m;
					}
				}
			}
			found = found ?? other;
			s_MethodCache[key] = found;
			return found;
		}

		static object F_Call(Component target, MethodInfo m, object arg)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (arg == null && pt.IsValueType)
				{
					arg = Activator.CreateInstance(pt);
				}
				args = new object[] { arg };
			}
			try
			{
				return m.Invoke(target, args);
			}
			catch (Exception e)
			{
				F_Report(target.GetType(), m.Name, e);
				return null;
			}
		}

		static void F_Message(MonoBehaviour mb, string name)
		{
			MethodInfo m = F_FindMethod(mb.GetType(), name, 0);
			if (m == null || m.GetParameters().Length != 0)
			{
				return;
			}
			IEnumerator routine = F_Call(mb, m, null) as IEnumerator;
			if (routine != null)
			{
				F_StartCoroutine(mb, routine, null);
			}
		}

		internal static T[] F_Cast<T>(Component[] list)
		{
			T[] result = new T[list.Length];
			for (int i = 0; i < list.Length; i++)
			{
				result[i] = (T)(object)list[i];
			}
			return result;
		}

		// ---- objects and components ----

		internal static void F_Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static bool F_CanAdd(Type type)
		{
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters
				&& !s_StopTypes.Contains(type);
		}

		internal static Component F_AddComponent(GameObject go, Type type, bool messages)
		{
			if (messages && !F_CanAdd(type))
			{
				Debug.LogError("AddComponent: cannot add " + type.Name);
				return null;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				s_Behaviours.Add(mb);
			}
			if (messages)
			{
				if (Prefab != null)
				{
					Prefab(c);
				}
				F_FillPlaceholders(c);
				if (mb != null && !mb.m_Destroyed && go.activeInHierarchy)
				{
					F_Wake(mb);
				}
			}
			return c;
		}

		static void F_Wake(MonoBehaviour mb)
		{
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				F_Message(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				F_Message(mb, "OnEnable");
			}
		}

		static void F_ForSubtree(GameObject go, bool activeOnly, Action<GameObject> action)
		{
			action(go);
			foreach (Transform child in new List<Transform>(go.transform.m_Children))
			{
				if (!activeOnly || child.gameObject.m_ActiveSelf)
				{
					F_ForSubtree(child.gameObject, activeOnly, action);
				}
			}
		}

		static void F_Activate(GameObject go)
		{
			F_ForSubtree(go, true, delegate(GameObject g)
			{
				foreach (Component c in new List<Component>(g.m_Components))
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_Destroyed && g.activeInHierarchy)
					{
						F_Wake(mb);
					}
				}
			});
		}

		static void F_Deactivate(GameObject go)
		{
			F_ForSubtree(go, true, delegate(GameObject g)
			{
				foreach (Component c in new List<Component>(g.m_Components))
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_Destroyed)
					{
						if (mb.m_Awoken && mb.m_Enabled)
						{
							F_Message(mb, "OnDisable");
						}
						F_StopCoroutines(mb, null);
					}
				}
			});
		}

		internal static void F_SetActive(GameObject go, bool value)
		{
			if (go.m_ActiveSelf == value || go.m_Destroyed)
			{
				return;
			}
			bool was = go.activeInHierarchy;
			if (!value && was)
			{
				F_Deactivate(go);
			}
			go.m_ActiveSelf = value;
			if (value && go.activeInHierarchy)
			{
				F_Activate(go);
			}
		}

		internal static void F_SetEnabled(Behaviour b, bool value)
		{
			if (b.m_Enabled == value)
			{
				return;
			}
			b.m_Enabled = value;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null && mb.m_Awoken && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				F_Message(mb, value ? "OnEnable" : "OnDisable");
			}
		}

		internal static void F_SetParent(Transform child, Transform parent, bool worldPositionStays)
		{
			if ((object)child.m_Parent == (object)parent)
			{
				return;
			}
			Vector3 world = child.position;
			bool was = child.gameObject.activeInHierarchy;
			if (was && (object)parent != null && !parent.gameObject.activeInHierarchy)
			{
				F_Deactivate(child.gameObject);
			}
			if ((object)child.m_Parent != null)
			{
				child.m_Parent.m_Children.Remove(child);
			}
			child.m_Parent = parent;
			if ((object)parent != null)
			{
				parent.m_Children.Add(child);
			}
			if (worldPositionStays)
			{
				child.position = world;
			}
			if (!was && child.gameObject.activeInHierarchy)
			{
				F_Activate(child.gameObject);
			}
		}

		internal static GameObject F_NewPlaceholder(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			go.m_Lenient = true;
			if ((object)parent != null)
			{
				F_SetParent(go.transform, parent, false);
			}
			return go;
		}

		// ---- destroying ----

		internal static void F_QueueDestroy(Object obj, float delay)
		{
			s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));
		}

		internal static void F_DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if ((object)go != null)
			{
				if (go.activeInHierarchy)
				{
					F_Deactivate(go);
				}
				List<GameObject> all = new List<GameObject>();
				F_ForSubtree(go, false, delegate(GameObject g)
				{
					all.Add(g);
					foreach (Component c in new List<Component>(g.m_Components))
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.m_Awoken && !mb.m_Destroyed)
						{
							F_Message(mb, "OnDestroy");
						}
					}
				});
				if ((object)go.transform.m_Parent != null)
				{
					go.transform.m_Parent.m_Children.Remove(go.transform);
				}
				foreach (GameObject g in all)
				{
					s_Objects.Remove(g);
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components)
					{
						F_Forget(c);
					}
				}
			}
			else if ((object)comp != null)
			{
				// Destroying a Transform is silently ignored here, whereas Unity refuses it and
				// logs an error.
				if (comp is Transform)
				{
					return;
				}
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.m_Awoken)
				{
					if (mb.m_Enabled && mb.m_GameObject.activeInHierarchy)
					{
						F_Message(mb, "OnDisable");
					}
					F_Message(mb, "OnDestroy");
				}
				comp.m_GameObject.m_Components.Remove(comp);
				F_Forget(comp);
			}
			else
			{
				obj.m_Destroyed = true;
			}
		}

		// Lists are cleaned before the mark: a destroyed object compares equal to any other destroyed one.
		static void F_Forget(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				s_Behaviours.Remove(mb);
				F_StopCoroutines(mb, null);
				F_CancelInvoke(mb);
			}
			c.m_Destroyed = true;
		}

		// ---- finding ----

		internal static IEnumerable<Component> F_AllComponents(Type type, bool includeInactive)
		{
			foreach (GameObject go in new List<GameObject>(s_Objects))
			{
				if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy))
				{
					continue;
				}
				foreach (Component c in go.m_Components)
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
					{
						yield return c;
					}
				}
			}
		}

		internal static GameObject F_FindObject(string name)
		{
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in s_Objects)
				{
					if (go.name == name && go.activeInHierarchy)
					{
						return go;
					}
				}
				return null;
			}
			bool rootOnly = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in s_Objects)
			{
				if (go.name != parts[0] || (rootOnly && (object)go.transform.m_Parent != null))
				{
					continue;
				}
				Transform t = go.transform;
				foreach (string part in parts[1].Split('/'))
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
					t = next;
					if ((object)t == null)
					{
						break;
					}
				}
				if ((object)t != null && t.gameObject.activeInHierarchy)
				{
					return t.gameObject;
				}
			}
			return null;
		}

		internal static GameObject F_FindWithTag(string tag)
		{
			foreach (GameObject go in s_Objects)
			{
				if (go.tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			// When no active object has the tag, a new placeholder object named and tagged after
			// it is made and returned, unlike Unity's FindWithTag, which gives null.
			GameObject made = F_NewPlaceholder(tag, null);
			made.tag = tag;
			return made;
		}

		internal static Component F_FindInChildren(GameObject go, Type type)
		{
			if (!go.activeInHierarchy)
			{
				return null;
			}
			Component found = null;
			F_ForSubtree(go, true, delegate(GameObject g)
			{
				if ((object)found != null)
				{
					return;
				}
				foreach (Component c in g.m_Components)
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
					{
						found = c;
						return;
					}
				}
			});
			return found;
		}

		internal static void F_CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			F_ForSubtree(go, !includeInactive, delegate(GameObject g)
			{
				foreach (Component c in g.m_Components)
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
					{
						list.Add(c);
					}
				}
			});
		}

		// ---- messages ----

		internal static void F_SendMessage(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (go.m_Destroyed || !go.activeInHierarchy)
			{
				return;
			}
			bool received = false;
			foreach (Component c in new List<Component>(go.m_Components))
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed)
				{
					continue;
				}
				MethodInfo m = F_FindMethod(c.GetType(), methodName, hasValue ? 1 : 0);
				if (m != null)
				{
					received = true;
					F_Call(c, m, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// ---- coroutines ----

		internal static Coroutine F_StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
		{
			MethodInfo m = F_FindMethod(owner.GetType(), methodName, hasValue ? 1 : 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			IEnumerator routine = F_Call(owner, m, value) as IEnumerator;
			return routine == null ? null : F_StartCoroutine(owner, routine, methodName);
		}

		internal static Coroutine F_StartCoroutine(MonoBehaviour owner, IEnumerator routine, string byName)
		{
			if (routine == null)
			{
				return null;
			}
			if (owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_ByName = byName != null;
			string typeName = routine.GetType().Name;
			co.m_MethodName = byName ?? (typeName.StartsWith("<") && typeName.IndexOf('>') > 0 ? typeName.Substring(1, typeName.IndexOf('>') - 1) : typeName);
			s_Coroutines.Add(co);
			F_Resume(co);
			return co;
		}

		static void F_Resume(Coroutine co)
		{
			bool more;
			try
			{
				more = co.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				F_Report(co.m_Owner.GetType(), co.m_MethodName, e);
				more = false;
			}
			if (!more || co.m_Done)
			{
				co.m_Done = true;
				s_Coroutines.Remove(co);
				return;
			}
			object wait = co.m_Routine.Current;
			co.m_WaitFrame = Time.s_Frame;
			if (wait is WaitForSeconds)
			{
				co.m_WaitUntil = Time.s_Time + ((WaitForSeconds)wait).m_Seconds;
			}
			else if (wait is IEnumerator)
			{
				wait = F_StartCoroutine(co.m_Owner, (IEnumerator)wait, null);
			}
			co.m_Wait = wait;
		}

		static void F_StepCoroutines()
		{
			foreach (Coroutine co in new List<Coroutine>(s_Coroutines))
			{
				if (co.m_Done)
				{
					s_Coroutines.Remove(co);
					continue;
				}
				if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy)
				{
					co.m_Done = true;
					s_Coroutines.Remove(co);
					continue;
				}
				object wait = co.m_Wait;
				bool ready;
				if (wait is WaitForSeconds)
				{
					ready = Time.s_Time + c_Eps >= co.m_WaitUntil;
				}
				else if (wait is Coroutine)
				{
					ready = ((Coroutine)wait).m_Done;
				}
				else
				{
					// Any other yielded value resumes on the next frame, so WaitForEndOfFrame or
					// WaitForFixedUpdate behave like null here, while Unity resumes those at the
					// end of the same frame or after a physics step.
					ready = Time.s_Frame > co.m_WaitFrame;
				}
				if (ready)
				{
					F_Resume(co);
				}
			}
		}

		internal static void F_StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in s_Coroutines)
			{
				if ((object)co.m_Owner == (object)owner
					&& (methodName == null || (co.m_ByName && co.m_MethodName == methodName)))
				{
					co.m_Done = true;
				}
			}
		}

		// ---- invokes ----

		internal static void F_Invoke(MonoBehaviour owner, string methodName, float time)
		{
			InvokeEntry e = new InvokeEntry();
			e.m_Owner = owner;
			e.m_Method = methodName;
			e.m_Time = Time.s_Time + time;
			s_Invokes.Add(e);
		}

		static void F_CancelInvoke(MonoBehaviour owner)
		{
			s_Invokes.RemoveAll(e => (object)e.m_Owner == (object)owner);
		}

		static void F_StepInvokes()
		{
			foreach (InvokeEntry e in new List<InvokeEntry>(s_Invokes))
			{
				if (!s_Invokes.Contains(e) || e.m_Time > Time.s_Time + c_Eps)
				{
					continue;
				}
				s_Invokes.Remove(e);
				MethodInfo m = F_FindMethod(e.m_Owner.GetType(), e.m_Method, 0);
				if (m != null)
				{
					F_Call(e.m_Owner, m, null);
				}
			}
		}

		// ---- cloning ----

		internal static Object F_Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject srcGo = original as GameObject;
			if ((object)srcGo == null && original is Component)
			{
				srcGo = ((Component)original).gameObject;
			}
			if ((object)srcGo == null)
			{
				return original.F_Clone();
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone = F_CloneTree(srcGo, map, pairs);
			foreach (KeyValuePair<Component, Component> pair in pairs)
			{
				F_CopyFields(pair.Key, pair.Value, map);
			}
			clone.name = srcGo.name + "(Clone)";
			clone.transform.localPosition = position ?? srcGo.transform.position;
			clone.transform.localRotation = rotation ?? srcGo.transform.rotation;
			if (clone.activeInHierarchy)
			{
				F_Activate(clone);
			}
			return (Object)map[original];
		}

		static GameObject F_CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.m_Lenient = src.m_Lenient;
			go.tag = src.tag;
			go.layer = src.layer;
			map[src] = go;
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed)
				{
					continue;
				}
				Component copy = c is Transform ? go.transform : F_AddComponent(go, c.GetType(), false);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in src.transform.m_Children)
			{
				GameObject childCopy = F_CloneTree(child.gameObject, map, pairs);
				childCopy.transform.m_Parent = go.transform;
				go.transform.m_Children.Add(childCopy.transform);
			}
			return go;
		}

		static void F_CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			Transform ts = src as Transform;
			if ((object)ts != null)
			{
				Transform td = (Transform)dst;
				td.localPosition = ts.localPosition;
				td.localRotation = ts.localRotation;
				td.localScale = ts.localScale;
				return;
			}
			if (src is Behaviour)
			{
				((Behaviour)dst).m_Enabled = ((Behaviour)src).m_Enabled;
			}
			for (Type t = src.GetType(); t != null && !s_StopTypes.Contains(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(c_Declared))
				{
					if (f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						continue;
					}
					f.SetValue(dst, F_Remap(f.GetValue(src), map));
				}
			}
		}

		static object F_Remap(object value, Dictionary<object, object> map)
		{
			if (value == null)
			{
				return null;
			}
			object mapped;
			if (value is Object)
			{
				return map.TryGetValue(value, out mapped) ? mapped : value;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				if (copy.Rank == 1)
				{
					for (int i = 0; i < copy.Length; i++)
					{
						copy.SetValue(F_Remap(copy.GetValue(i), map), i);
					}
				}
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					list.Add(F_Remap(item, map));
				}
				return list;
			}
			return value;
		}

		// ---- placeholders: the stand-in for scene and prefab content ----

		static bool F_InStubs(Type t)
		{
			return t.Assembly == typeof(Engine).Assembly;
		}

		static bool F_IsSceneType(Type t)
		{
			if (t == typeof(GameObject) || t == typeof(Transform) || t == typeof(AudioClip) || t == typeof(Texture) || t == typeof(Texture2D))
			{
				return true;
			}
			if (typeof(Component).IsAssignableFrom(t))
			{
				return !s_StopTypes.Contains(t);
			}
			return false;
		}

		/// <summary>
		/// Unset public fields of scene types get made-up objects, arrays and lists; in Unity such
		/// fields hold what the scene or prefab assigned, and an unassigned reference stays null.
		/// </summary>
		static void F_FillPlaceholders(Component owner)
		{
			Type type = owner.GetType();
			if (s_Filling.Count > 8)
			{
				return;
			}
			s_Filling.Add(type);
			try
			{
				for (Type t = type; t != null && !s_StopTypes.Contains(t); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(c_Declared))
					{
						if (f.IsInitOnly || f.IsLiteral || !f.IsPublic)
						{
							continue;
						}
						Type ft = f.FieldType;
						// An array of plain values (float[]) gets its length too; its values keep their defaults.
						if (ft.IsArray && ft.GetArrayRank() == 1 && (F_IsSceneType(ft.GetElementType()) || s_ArrayLengths.ContainsKey(t.Name + "." + f.Name)))
						{
							Array array = (Array)f.GetValue(owner);
							int length;
							if (array == null && s_ArrayLengths.TryGetValue(t.Name + "." + f.Name, out length))
							{
								array = Array.CreateInstance(ft.GetElementType(), length);
								f.SetValue(owner, array);
							}
							if (array != null)
							{
								for (int i = 0; i < array.Length; i++)
								{
									if (array.GetValue(i) == null)
									{
										array.SetValue(F_MakePlaceholder(ft.GetElementType(), f.Name + i, owner), i);
									}
								}
							}
						}
						else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && F_IsSceneType(ft.GetGenericArguments()[0])
							&& (f.GetValue(owner) == null || ((System.Collections.IList)f.GetValue(owner)).Count == 0))
						{
							// A serialized list is never null in Unity: the scene's, as long as ArrayLengths says, else empty.
							System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(ft);
							int length;
							s_ArrayLengths.TryGetValue(t.Name + "." + f.Name, out length);
							for (int i = 0; i < length; i++)
							{
								list.Add(F_MakePlaceholder(ft.GetGenericArguments()[0], f.Name + i, owner));
							}
							f.SetValue(owner, list);
						}
						else if (F_IsSceneType(ft) && f.GetValue(owner) == null)
						{
							f.SetValue(owner, F_MakePlaceholder(ft, f.Name, owner));
						}
					}
				}
			}
			finally
			{
				s_Filling.RemoveAt(s_Filling.Count - 1);
			}
		}

		static object F_MakePlaceholder(Type type, string name, Component owner)
		{
			// A project component type reuses a live instance from anywhere in the scene or gets a
			// new root object of its own, which Unity never does for an unassigned field.
			if (typeof(Component).IsAssignableFrom(type) && !F_InStubs(type))
			{
				// One of the project's own components: the scene's live one, or a new one at the root.
				Component live = null;
				foreach (Component c in F_AllComponents(type, true))
				{
					if (c.GetType() == type || ((object)live == null && type.IsAbstract))
					{
						live = c;
						if (c.GetType() == type)
						{
							break;
						}
					}
				}
				if ((object)live != null || !F_CanAdd(type))
				{
					return live;
				}
				return new GameObject(type.Name).AddComponent(type);
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				if (type != typeof(GameObject) && type != typeof(Transform) && (!F_CanAdd(type) || s_Filling.Contains(type)))
				{
					return null;
				}
				GameObject go = F_NewPlaceholder(name, owner.transform);
				if (type == typeof(GameObject))
				{
					return go;
				}
				return type == typeof(Transform) ? go.transform : go.AddComponent(type);
			}
			Object asset = type == typeof(AudioClip) ? (Object)new AudioClip() : new Texture2D(2, 2);
			asset.name = name;
			return asset;
		}

		// ---- assets ----

		internal static Object F_MakeAsset(string name, string extension, byte[] bytes, Type type)
		{
			string ext = extension.ToLowerInvariant();
			Object asset;
			if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(bytes);
				asset = tex;
			}
			else if (ext == ".wav" || ext == ".mp3" || ext == ".ogg")
			{
				asset = new AudioClip();
			}
			else
			{
				asset = new TextAsset(name, bytes);
			}
			asset.name = name;
			return type.IsInstanceOfType(asset) ? asset : null;
		}
	}
}
