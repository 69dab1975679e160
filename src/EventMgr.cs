using System.Collections.Generic;

/// <summary>
/// Keeps the handlers of each event and calls them when the event is sent. A handler whose
/// object was destroyed is dropped instead of called.
/// </summary>
public class EventMgr
{
	private Dictionary<EM_GAMEEVENT, List<EventHandler>> m_HandlerDic = new Dictionary<EM_GAMEEVENT, List<EventHandler>>();

	public void F_RegisterEvent(EM_GAMEEVENT EventId, EventHandler Handler)
	{
		List<EventHandler> handlers;
		if (!m_HandlerDic.TryGetValue(EventId, out handlers))
		{
			handlers = new List<EventHandler>();
			m_HandlerDic.Add(EventId, handlers);
		}
		if (!handlers.Contains(Handler))
		{
			handlers.Add(Handler);
		}
	}

	/// <summary>
	/// Removes the handler from every event.
	/// </summary>
	public void F_UnregisterEvent(EventHandler Handler)
	{
		foreach (List<EventHandler> handlers in m_HandlerDic.Values)
		{
			handlers.Remove(Handler);
		}
	}

	public void SendEvent(EM_GAMEEVENT EventId, object Parameter1 = null, object Parameter2 = null)
	{
		List<EventHandler> handlers;
		if (!m_HandlerDic.TryGetValue(EventId, out handlers))
		{
			return;
		}
		// A copy is walked, because handlers register and unregister while they run; one removed
		// meanwhile is skipped.
		foreach (EventHandler handler in handlers.ToArray())
		{
			if (!handlers.Contains(handler))
			{
				continue;
			}
			UnityEngine.Object obj = handler as UnityEngine.Object;
			if (!ReferenceEquals(obj, null) && obj == null)
			{
				handlers.Remove(handler);
				continue;
			}
			handler.HandleEventMsg(EventId, Parameter1, Parameter2);
		}
	}
}
