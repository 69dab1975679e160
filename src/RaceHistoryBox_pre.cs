using UnityEngine;

// one row of the race history list
/// <summary>
/// One row of RaceHistory_pre: a past race on this level from RaceDB, its mission icon loaded under
/// the "raceHistory" tag that RaceMorePanel_pre frees.
/// </summary>
public class RaceHistoryBox_pre : ViewBase {

	public UILabel RewardNum;
	public UILabel RankNum;
	public UILabel MissionName;
	public UILabel WinTime;
	public UISprite MissionIcon;

	private RaceDB.HistoryInfo m_info;

	public void F_InitHistoryBox(int index)
	{
		safeUseDB();
		m_info = m_ControlMgr.m_DBMgr.m_RaceDB.F_GetHistoryByIndex(index);
		if(m_info != null)
		{
			RankNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30029),m_info.rank);
			RewardNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30030),m_info.reward);
			MissionName.text = m_info.missionName;
			WinTime.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30031),m_info.WinTime);
			string url = "icon/"+m_info.missionName+".png";
			if(m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(url))
			{
				Texture2D raceImg = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(url);
				m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIcon,m_info.missionName,raceImg,"AllPngWH","raceHistory");
			}
			MissionIcon.transform.localScale = new Vector3(120,120,1);
		}
	}
}
