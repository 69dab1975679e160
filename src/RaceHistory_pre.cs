using UnityEngine;
using System.Collections.Generic;

//比赛关卡履历列表
/// <summary>
/// The history tab of the race panel: one RaceHistoryBox_pre row per entry of RaceDB's history,
/// one row 80 below the other from y 207.
/// </summary>
public class RaceHistory_pre : ViewBase {

	public GameObject HistoryBoxPre;
	public GameObject ListRoot;
	public UIDraggablePanel ListDrag;
	private int m_BoxHeght = -80;				//每个对象的间隔
	private int m_StartY = 207;
	private int m_CanDragMaxNum = 5;				//列表中弹出阀值
	private List<GameObject> m_HistoryList = new List<GameObject>();

	//对外初始化列表
	public void F_InitAllHistory()
	{
		safeUseDB();
		CleamAllHistoryObj();
		int num = m_ControlMgr.m_DBMgr.m_RaceDB.V_GetHistoryNum;
		for(int i = 0 ; i < num ; ++i)
		{
			GameObject tem = (GameObject)GameObject.Instantiate(HistoryBoxPre);
			tem.name = "HistoryBox_"+i;
			tem.transform.parent = ListRoot.transform;
			tem.transform.localPosition = new Vector3(0,m_StartY+i*m_BoxHeght,-1);
			tem.transform.localScale = new Vector3(1,1,1);
			tem.GetComponentInChildren<RaceHistoryBox_pre>().F_InitHistoryBox(i);
			m_HistoryList.Add(tem);
		}
		ListDrag.enabled = num > m_CanDragMaxNum;
	}

	//清除列表
	public void CleamAllHistoryObj()
	{
		for(int i = 0 ; i < m_HistoryList.Count ; ++i)
		{
			Destroy(m_HistoryList[i]);
		}
		m_HistoryList.Clear();
	}
}
