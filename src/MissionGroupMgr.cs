using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby's pages of machine tiles: one MissionGroup_pre page (made from MissionGroupObj) for
/// every six machines, as children of this object. One page shows at a time, first the one last
/// played (V_GroupScoreIndex); a page's arrows send ChangeNextGroup / ChangeUpGroup here, which show
/// the next or the previous page, wrapping at the ends.
/// </summary>
public class MissionGroupMgr : ViewBase
{
	public GameObject MissionGroupObj;

	private List<MissionGroup_pre> m_GroupList = new List<MissionGroup_pre>();
	private int m_GroupMaxMissionNum = 6;
	private int m_NowGroup = 0;

	void Start()
	{
		safeUseDB();
		int groupNum = (m_ControlMgr.m_DBMgr.m_MissionDB.V_MissionNum + m_GroupMaxMissionNum - 1) / m_GroupMaxMissionNum;
		for (int i = 0; i < groupNum; i++)
		{
			GameObject groupObj = (GameObject)Object.Instantiate(MissionGroupObj);
			groupObj.name = "MissionGroup_" + i;
			groupObj.transform.parent = transform;
			groupObj.transform.localPosition = Vector3.zero;
			groupObj.transform.localScale = Vector3.one;
			MissionGroup_pre group = groupObj.GetComponent<MissionGroup_pre>();
			group.F_InitGroup(i);
			groupObj.SetActive(false);
			m_GroupList.Add(group);
		}
		if (m_GroupList.Count > 0)
		{
			F_ShowGroup(m_ControlMgr.m_DBMgr.m_MissionDB.V_GroupScoreIndex);
		}
	}

	void ChangeNextGroup()
	{
		F_ShowGroup(m_NowGroup + 1);
	}

	void ChangeUpGroup()
	{
		F_ShowGroup(m_NowGroup - 1);
	}

	private void F_ShowGroup(int index)
	{
		m_GroupList[m_NowGroup].ScenceTouchStop();
		m_GroupList[m_NowGroup].HideGroupMission();
		m_NowGroup = (index % m_GroupList.Count + m_GroupList.Count) % m_GroupList.Count;
		m_ControlMgr.m_DBMgr.m_MissionDB.V_GroupScoreIndex = m_NowGroup;
		m_GroupList[m_NowGroup].ShowGroupMission("icon" + m_NowGroup);
		m_GroupList[m_NowGroup].ScenceTouchStart();
	}
}
