/*
 * The rank tab lists pooled RaceRankBox_pre rows. The row count comes from V_GetReawardNum, the
 * same count the reward tab uses. Missing rows are created, extra ones hidden, and each visible
 * row is filled by its index. The pool never shrinks. Dragging is enabled only above 4 rows.
 */
using UnityEngine;
using System.Collections.Generic;
public class RaceRank_pre : ViewBase {
	public GameObject RankBoxPre;
	public GameObject ListRoot;
	public UIDraggablePanel ListDrag;

	private int m_NeedShowNum = 0;				//需要显示的对象数量
	private int m_BoxHeght = -112;				//每个对象的间隔
	private int m_StartY = 220;					//从这个Y值开始生成
	private List<RaceRankBox_pre> m_RankList = new List<RaceRankBox_pre>();
	private int m_CanDragMaxNum = 4;				//列表中弹出阀值
	
	//对外初始化列表
	public void F_InitAllRank()
	{
		safeUseDB();
		m_NeedShowNum = m_ControlMgr.m_DBMgr.m_RaceDB.V_GetReawardNum;
		CheckEnoughBox();
		
		for(int i = 0 ; i < m_NeedShowNum ; ++i)
		{
			m_RankList[i].gameObject.SetActive(true);
			m_RankList[i].F_InitRankBox(i);
		}
		CheckCanDragItem();
	}
	
	//检查并生成足够的格子
	private void CheckEnoughBox()
	{
		//需要生成对象过多
		if(m_NeedShowNum > m_RankList.Count)
		{
			for(int i = m_RankList.Count ; i < m_NeedShowNum; ++i)
			{
				CreateBox(i);
			}
		}
		//列表对象过多，需要隐藏
		else if(m_NeedShowNum < m_RankList.Count)
		{
			for(int i = m_NeedShowNum ; i < m_RankList.Count ; ++ i)
			{
				m_RankList[i].gameObject.SetActive(false);
			}
		}
	}
	private void CreateBox(int index)
	{
		GameObject tem = (GameObject)GameObject.Instantiate(RankBoxPre);
		tem.name = "RankBox_"+index;
		tem.transform.parent = ListRoot.transform;
		// Rows stack downward from y 220 in steps of 112; index 3 sits at -116.
		tem.transform.localPosition = new Vector3(0,m_StartY+index*m_BoxHeght,-1);
		tem.transform.localScale = new Vector3(1,1,1);
		RaceRankBox_pre boxTem = tem.GetComponentInChildren<RaceRankBox_pre>();
		if(boxTem != null)
		{
			// The fill loop indexes m_RankList up to m_NeedShowNum, so it relies on every instance
			// containing RaceRankBox_pre.
			m_RankList.Add(boxTem);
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
