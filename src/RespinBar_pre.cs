using UnityEngine;

/// <summary>
/// The respin bar over the reels: which respin of the round this is. Built by SlotsAndRewardMgr
/// when the screen opens in a respin round (the count is not known until the next reply, so it
/// stays hidden) or when a round starts, and updated on each respin.
/// </summary>
public class RespinBar_pre : ViewBase
{
	public UILabel NumLab;

	public void InitRespinBarFromScence()
	{
		NumLab.enabled = false;
	}

	public void InitReSpinBarFromGame()
	{
		ShowNum();
	}

	public void ChangeReSpinBarFromGame()
	{
		ShowNum();
	}

	void ShowNum()
	{
		safeUseDB();
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		NumLab.enabled = true;
		NumLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10283), (slotsDB.V_RespinAll - slotsDB.V_RespinNum).ToString(), (slotsDB.V_RespinAll - 1).ToString());
	}
}
