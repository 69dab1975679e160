// Stand-in for UnityEngine.Coroutine: one running coroutine, stepped by the engine loop.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_ByName;
		internal bool m_Done;
		internal object m_Wait;
		internal long m_WaitFrame;
		internal double m_WaitUntil;
	}
}
