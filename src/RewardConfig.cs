using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The place of every reel cell on the panel, for the effects drawn over the reels. The layouts are
/// those of Slots_5_3Pre: five columns 184 apart, centred on 0; in a column the cells are one icon
/// height apart, centred on 0, the lowest row first, as Slots_RowPre stacks them.
/// </summary>
public class RewardConfig
{
	// Column sizes and icon height of each panel type (Slots_5_3Pre.SlotType).
	private static readonly int[][] m_EachRow =
	{
		new int[] { 3, 3, 3, 3, 3 },
		new int[] { 4, 4, 4, 4, 4 },
		new int[] { 5, 5, 5, 5, 5 },
		new int[] { 3, 4, 5, 4, 3 },
	};
	private static readonly int[] m_RowPexW = { 184, 138, 110, 110 };
	private const int m_RowPexL = 184;

	private List<Vector3> m_IconPos = new List<Vector3>();

	public void F_InitIconPos(int SlotType)
	{
		m_IconPos.Clear();
		int[] eachRow = m_EachRow[SlotType];
		for (int i = 0; i < eachRow.Length; i++)
		{
			float x = (i - (eachRow.Length - 1) / 2f) * m_RowPexL;
			for (int j = 0; j < eachRow[i]; j++)
			{
				float y = (j - (eachRow[i] - 1) / 2f) * m_RowPexW[SlotType];
				m_IconPos.Add(new Vector3(x, y, 0));
			}
		}
	}

	public Vector3 F_GetPosByIconIndex(int Index)
	{
		return m_IconPos[Index];
	}
}
