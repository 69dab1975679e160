using UnityEngine;

/// <summary>
/// The dragons bar: how many of each dragon are collected of the number needed, in index order from
/// 1, shown when built and after every spin.
/// </summary>
public class DragonsBar_pre : ViewBase, EventHandler
{
	public UILabel DragonsLab;

	public void InitDragons()
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.slotsResultOk, this);
		ShowDragons();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.slotsResultOk)
		{
			ShowDragons();
		}
	}

	void ShowDragons()
	{
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		string text = string.Empty;
		for (int i = 1; i <= slotsDB.F_GetDragonsCount(); i++)
		{
			SlotsMachineDB.DragonsData data = slotsDB.F_GetDragonsDataByIndex(i);
			if (data != null)
			{
				text += data.DragonsGo + "/" + data.DragonsAll + " ";
			}
		}
		DragonsLab.text = text.Trim();
	}
}
