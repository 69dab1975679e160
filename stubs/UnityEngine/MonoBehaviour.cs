// Stand-in for UnityEngine.MonoBehaviour: a script component with messages, coroutines and invokes.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.F_StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.F_StartCoroutine(this, methodName, null, false);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Engine.F_StartCoroutine(this, methodName, value, true);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.F_StopCoroutines(this, methodName);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.F_Invoke(this, methodName, time);
		}
	}
}
