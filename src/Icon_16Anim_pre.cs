using UnityEngine;

/// <summary>
/// The collect icon (16) of the jackpot bar: it flies from the bar to its reel cell, then tells the
/// bar (EndIcon16_Anim) and removes itself. OneJackPotBar_pre creates it at the cell.
/// </summary>
public class Icon_16Anim_pre : ViewBase
{
	private GameObject m_Father;
	private Vector3 m_StartPos;
	private Vector3 m_EndPos;
	private bool m_IfMove;
	private float m_MoveGo;
	private float m_MoveTime = 0.5f;

	public void F_Init(float FromX, float FromY, float Z, GameObject Father)
	{
		m_Father = Father;
		m_StartPos = new Vector3(FromX, FromY, Z);
		m_EndPos = new Vector3(transform.localPosition.x, transform.localPosition.y, Z);
		transform.localPosition = m_StartPos;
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
				m_Father.SendMessage("EndIcon16_Anim");
				Destroy(gameObject);
			}
		}
	}
}
