using UnityEngine;

/// <summary>
/// The shape-shifting icon. When a clone column lands, Slots_5_3Pre hides that column's icons and
/// puts this copy of the clone icon over it; the copy slides one column (OffsetX) to its target
/// column and on arrival sends IconStopChangeClone with the icon, which lands the target column on
/// that icon. Slots_5_3Pre destroys the copy after the spin.
/// </summary>
public class Slots_Clone : ViewBase
{
	public UISprite CloneSpr;

	private int m_IconId;
	private Vector3 m_StartPos;
	private Vector3 m_EndPos;
	private bool m_IfMove;
	private float m_MoveGo;
	private float m_MoveTime = 0.5f;

	public void F_Init(int OffsetX, string IconId, int TargetRow)
	{
		safeUseDB();
		m_IconId = int.Parse(IconId);
		CloneSpr.spriteName = IconId;
		m_StartPos = transform.localPosition;
		m_EndPos = m_StartPos + new Vector3(OffsetX, 0, 0);
		m_MoveGo = 0;
		m_IfMove = true;
	}

	void Update()
	{
		if (m_IfMove)
		{
			m_MoveGo += Time.deltaTime;
			transform.localPosition = Vector3.Lerp(m_StartPos, m_EndPos, m_MoveGo / m_MoveTime);
			if (m_MoveGo >= m_MoveTime)
			{
				m_IfMove = false;
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.IconStopChangeClone, m_IconId, null);
			}
		}
	}
}
