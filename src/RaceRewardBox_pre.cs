/*
 * A reward-list row shows the reward and rank strings of the RankInfo at its index, and leaves the
 * labels unchanged when no info exists.
 */
using UnityEngine;
//比赛奖励列表组件
public class RaceRewardBox_pre : ViewBase {
	public UILabel rewardNum;
	public UILabel RankNum;
	
	private RaceDB.RankInfo m_Rank = null;
	
	public void F_InitRankBox(int index)
	{
		safeUseDB();
		m_Rank = m_ControlMgr.m_DBMgr.m_RaceDB.F_GetAllRankInfoByIndex(index);
		if (m_Rank != null)
		{
			SetRankInfo();
		}
	}
	
	//显示奖励和排名
	private void SetRankInfo()
	{
		rewardNum.text = m_Rank.reward;
		RankNum.text = m_Rank.rank;
	}
}
