using UnityEngine;

/// <summary>
/// Base of the game's scripts: reaches the game through the one ControlMgr kept across scenes and
/// registers event handlers with its EventMgr.
/// </summary>
public class ViewBase : MonoBehaviour
{
	public static ControlMgr m_ControlMgr;

	/// <summary>
	/// Finds the live ControlMgr when the field is unset or its object was destroyed.
	/// </summary>
	public void safeUseDB()
	{
		if (m_ControlMgr == null)
		{
			m_ControlMgr = (ControlMgr)FindObjectOfType(typeof(ControlMgr));
		}
	}

	public void RegisterEventHandle(EM_GAMEEVENT EventId, EventHandler Handler)
	{
		safeUseDB();
		m_ControlMgr.m_EventMgr.F_RegisterEvent(EventId, Handler);
	}

	public void UnregisterObjEvent(EventHandler Handler)
	{
		safeUseDB();
		m_ControlMgr.m_EventMgr.F_UnregisterEvent(Handler);
	}
}
