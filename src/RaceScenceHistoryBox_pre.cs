/*
 * One race history row. F_InitHistoryBox only stores the index; the labels are filled in Start.
 * The index must therefore be set before the object's first frame, and later index changes are not
 * shown. The rank, reward and win time go through localized format strings 30029 to 30031. The
 * icon is loaded from "icon/<missionName>.png" only when that file exists in the resources.
 */
using UnityEngine;
using LitJson;
using Facebook;

//比赛关卡履历列表组件实现
public class RaceScenceHistoryBox_pre : ViewBase {

	//接口
	public UILabel RewardNum;
	public UILabel RankNum;
	public UILabel MissionName;
	public UILabel WinTime;
	public UISprite MissionIcon;
	
	private int m_HistoryIndex;
	private SettingDB.ScenceHistoryInfo m_info;
	public void F_InitHistoryBox(int index)
	{
		safeUseDB();
		m_HistoryIndex = index;
		
	}
	// Use this for initialization
	void Start () 
	{
		setHistoryInfo();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	//初始化信息信息
	private void setHistoryInfo()
	{
		// Nothing is filled when no history exists at the index.
		m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetScenceHistoryByIndex(m_HistoryIndex);
		if(m_info != null)
		{
			RankNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30029),m_info.rank);
			RewardNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30030),m_info.reward);
			MissionName.text = m_info.missionName;
			WinTime.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30031),m_info.WinTime);
			//查看是否有图片
			string url = "icon/"+m_info.missionName+".png";
			if(ViewBase.m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(url))
			{
				Texture2D raceImg = ViewBase.m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(url);
				ViewBase.m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIcon,m_info.missionName,raceImg,"AllPngWH","history");
			}
			// Applied even when no icon file was found.
			MissionIcon.transform.localScale = new Vector3(120,120,1);
		}
	}
}
