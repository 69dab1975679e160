using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// The reward tab lists pooled RaceRewardBox_pre rows, managed the same way as the rank tab:
/// missing rows created, extra ones hidden, each visible row filled by index. Rows sit 80 apart
/// from y 207, and dragging is enabled above 5 rows. The race-level label is hidden when
/// V_RaceLevel is empty.
/// </summary>
public class RaceReward_pre : ViewBase {
	
	public GameObject RewardBoxPre;
	public GameObject ListRoot;
	public UIDraggablePanel ListDrag;
	public UILabel RaceLevel;
	private int m_NeedShowNum = 0;				//需要显示的对象数量
	private int m_BoxHeght = -80;				//每个对象的间隔
	private int m_StartY = 207;
	private List<RaceRewardBox_pre> m_RewardList = new List<RaceRewardBox_pre>();
	private int m_CanDragMaxNum = 5;				//列表中弹出阀值
	
	//对外初始化列表
	public void F_InitAllReward()
	{
		safeUseDB();
		
		// Only an empty string hides the label.
		if(ViewBase.m_ControlMgr.m_DBMgr.m_RaceDB.V_RaceLevel != string.Empty)
		{
			RaceLevel.enabled = true;
			RaceLevel.text = ViewBase.m_ControlMgr.m_DBMgr.m_RaceDB.V_RaceLevel;
		}
		else
		{
			RaceLevel.enabled = false;
		}
		
		m_NeedShowNum = m_ControlMgr.m_DBMgr.m_RaceDB.V_GetReawardNum;
		CheckEnoughBox();
		
		for(int i = 0 ; i < m_NeedShowNum ; ++i)
		{
			m_RewardList[i].gameObject.SetActive(true);
			m_RewardList[i].F_InitRankBox(i);
		}
		CheckCanDragItem();
	}
	
	//检查并生成足够的格子
	private void CheckEnoughBox()
	{
		//需要生成对象过多
		if(m_NeedShowNum > m_RewardList.Count)
		{
			for(int i = m_RewardList.Count ; i < m_NeedShowNum; ++i)
			{
				CreateBox(i);
			}
		}
		//列表对象过多，需要隐藏
		else if(m_NeedShowNum < m_RewardList.Count)
		{
			for(int i = m_NeedShowNum ; i < m_RewardList.Count ; ++ i)
			{
				m_RewardList[i].gameObject.SetActive(false);
			}
		}
	}
	private void CreateBox(int index)
	{
		GameObject tem = (GameObject)GameObject.Instantiate(RewardBoxPre);
		tem.name = "RewardBox_"+index;
		tem.transform.parent = ListRoot.transform;
		// Index 2 sits at 207 - 160 = 47.
		tem.transform.localPosition = new Vector3(0,m_StartY+index*m_BoxHeght,-1);
		tem.transform.localScale = new Vector3(1,1,1);
		RaceRewardBox_pre boxTem = tem.GetComponentInChildren<RaceRewardBox_pre>();
		if(boxTem != null)
		{
			m_RewardList.Add(boxTem);
		}
	}
	
	//检查是否能弹动列表
	private void CheckCanDragItem()
	{
		if(m_NeedShowNum > m_CanDragMaxNum)
		{
			ListDrag.enabled = true;
		}
		else
		{
			ListDrag.enabled = false;
		}
	}
}
