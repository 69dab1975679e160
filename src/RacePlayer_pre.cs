/*
 * One row of the near-rank list. F_InitRacePlayer fetches the RankInfo at an index, and SetInfo
 * fills the rank, score, highlight, effects and avatar. For the current user, a zero score shows
 * WinToRank instead of a rank. Otherwise a rank change spawns RaceEff, and with Multiply above 1 a
 * score change restarts Eff. Avatars come from the "AllPngWH" atlas cache when present. If not,
 * they are requested from Facebook, and the callback stores the texture under the FBID.
 */
using UnityEngine;
using LitJson;
using Facebook;
using System.Globalization;
//显示玩家比赛列表的排名信息组件
public class RacePlayer_pre : ViewBase
{
	public UISprite HeadIcon;
	public UISprite BackImg;
	public UIAtlas NorImgAtlas;
	public GameObject SelfImg;
	public UISprite VipFlag;
	public UISprite RankBack;
	public UILabel WinToRank;
	public UILabel RankNum;
	public UILabel ScoreNum;
	
	//当前本组件的信息
	private int m_index;
	private RaceDB.RankInfo m_PlayerRankInfo = null;
	
	//特效
	public GameObject Eff;
	public GameObject RaceEff;			//领先动态ui特效
	private GameObject m_RaceEff = null;
	
	private string m_BKIsMe = "MyBg";
	private string m_BKNotVip = "OtherBg";
	
	//初始化比赛信息
	public void F_InitRacePlayer(int index)
	{
		safeUseDB();
		m_index = index;
		m_PlayerRankInfo = m_ControlMgr.m_DBMgr.m_RaceDB.F_GetNearRankInfoByIndex(m_index);
		if(m_PlayerRankInfo != null)
		{
			SetInfo();
		}
	}

	/// <summary>
	/// Removes the spawned lead effect and resets the row to the other-player background.
	/// </summary>
	public void F_HideEff()
	{
		if(m_RaceEff != null)
		{
			GameObject.Destroy(m_RaceEff.gameObject);
		}
		SelfImg.SetActive(false);
		BackImg.spriteName = m_BKNotVip;
	}
	
	//设置对应比赛信息显示
	private void SetInfo()
	{
		// pts is parsed with the invariant culture and truncated, and the score is later shown
		// divided by 100. For example, "123456.7" gives 123456, then 1234, shown as "1,234" under
		// an English culture.
		int scoreTem = (int)(float.Parse(m_PlayerRankInfo.pts, CultureInfo.InvariantCulture));
		//是否是自己
		if(m_PlayerRankInfo.UserId == m_ControlMgr.m_DBMgr.m_LvDB.V_UserId)
		{
			SelfImg.SetActive(true);
			BackImg.spriteName = m_BKIsMe;
			if(scoreTem == 0)
			{	
				if(m_RaceEff != null)
				{
					Destroy(m_RaceEff.gameObject);
				}
					
			
				WinToRank.enabled = true;
				RankNum.enabled = false;
				RankBack.enabled = false;
			}
			else
			{
				// Compares with the label's previous text, so it must run before the rank label is
				// overwritten below.
				if(RankNum.text != m_PlayerRankInfo.rank)
				{
					CreateEff();
				}
				
				WinToRank.enabled = false;
				RankNum.enabled = true;
				RankBack.enabled = true;
				//2倍分数刷新
				if(m_PlayerRankInfo.Multiply > 1)
				{
					// Compares with the score text still on the label from the last fill. Toggling
					// Eff off and on restarts it.
					if(ScoreNum.text !=  string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10023),(scoreTem/100).ToString("n0")))
					{
						Eff.SetActive(false);
						Eff.SetActive(true);
					}
				}
			}
		}
		else
		{
			if(m_RaceEff != null)
			{
				GameObject.Destroy(m_RaceEff.gameObject);
			}
			SelfImg.SetActive(false);
			BackImg.spriteName = m_BKNotVip;
			WinToRank.enabled = false;
			RankNum.enabled = true;
			RankBack.enabled = true;
		}
		
		//排名
		RankNum.text = m_PlayerRankInfo.rank;
		
		//底框
		BackImg.MakePixelPerfect();
		
		//分数
		scoreTem = scoreTem/100;
		ScoreNum.text =  string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10023),scoreTem.ToString("n0"));
		//FBUI
		if(m_PlayerRankInfo.FBID != "0")
		{
			//判断是否有图片资源，否则加载FB头像
			if(m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(m_PlayerRankInfo.FBID,"AllPngWH"))
			{
				m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(HeadIcon,m_PlayerRankInfo.FBID,"AllPngWH",string.Empty);
				HeadIcon.transform.localScale = new Vector3(60,60,1);
			}
			else
			{
				HeadIcon.atlas = NorImgAtlas;
				HeadIcon.spriteName = "NotFBHead";
				// Shows the default head until Picture_Callback replaces it.
				FB.API(FaceBookHelper.GetPictureURL(m_PlayerRankInfo.FBID,128,128), HttpMethod.GET, Picture_Callback);
			}
		}
		else
		{
			HeadIcon.atlas = NorImgAtlas;
			HeadIcon.spriteName = "NotFBHead";
		}
	}
	
	//pic Callback
	private void Picture_Callback(FBResult result)
	{
		// On an error, the default head stays and only a log entry is written.
		if(result.Error != null)
		{
        	Debug.LogError("头像获取失败，错误信息为："+result.Error);
        	return;
    	}
		m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(HeadIcon,result.Texture,m_PlayerRankInfo.FBID,"AllPngWH","FBHead");
		HeadIcon.transform.localScale = new Vector3(60,60,1);
		/*给界面上对应的Image赋值*/
        Debug.Log("头像加载完成");
	}

	//生成比赛UI动态ui特效
	void CreateEff()
	{
		// The effect is parented to this row and its local scale and position are reset, so it
		// sits at the row's origin.
		m_RaceEff = (GameObject)Instantiate(RaceEff);
		m_RaceEff.name = "RaceEff";
		m_RaceEff.transform.parent = this.transform;
		m_RaceEff.transform.localScale = new Vector3(1, 1, 1);
		m_RaceEff.transform.localPosition = new Vector3(0, 0, 0);
	}
}
