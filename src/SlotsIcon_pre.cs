using UnityEngine;

/// <summary>
/// A reel icon's part in the wild-prop show. WildPropMain_pre sends rounds of PropWildAnim over
/// reel cells and Slots_5_3Pre passes each to the icon of its cell: the icon lights for a moment and
/// reports back with PropWildAnim 0, so the next round can start once every cell has answered.
/// Round 1 is the real result; its light stays until the reels spin again.
/// </summary>
public class SlotsIcon_pre : ViewBase
{
	public GameObject PropWildLight;

	private bool m_IfPropWild;
	private int m_PropWildRound;
	private float m_PropWildGo;
	private float m_PropWildTime = 0.1f;

	public void StartPropWildAnim(int Result)
	{
		safeUseDB();
		m_PropWildRound = Result;
		m_PropWildGo = 0;
		m_IfPropWild = true;
		PropWildLight.SetActive(true);
	}

	public void ResetPropWildAnim()
	{
		m_IfPropWild = false;
		PropWildLight.SetActive(false);
	}

	void Update()
	{
		if (m_IfPropWild)
		{
			m_PropWildGo += Time.deltaTime;
			if (m_PropWildGo >= m_PropWildTime)
			{
				m_IfPropWild = false;
				if (m_PropWildRound != 1)
				{
					PropWildLight.SetActive(false);
				}
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropWildAnim, 0, null);
			}
		}
	}
}
