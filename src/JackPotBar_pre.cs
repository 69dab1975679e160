using UnityEngine;

/// <summary>
/// The jackpot bar: the value of each jackpot, in id order from 1, shown when built and after every
/// spin.
/// </summary>
public class JackPotBar_pre : ViewBase, EventHandler
{
	public UILabel JackPotLab;

	public void InitJackPot()
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.slotsResultOk, this);
		ShowJackPot();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.slotsResultOk)
		{
			ShowJackPot();
		}
	}

	void ShowJackPot()
	{
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		string text = string.Empty;
		for (int i = 1; i <= slotsDB.F_GetJackPotCount(); i++)
		{
			SlotsMachineDB.JackPotData data = slotsDB.F_GetJackPotDataByIndex(i);
			if (data != null)
			{
				text += string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), data.JackPotValue.ToString("n2")) + " ";
			}
		}
		JackPotLab.text = text.Trim();
	}
}
