/*
 * Fills one leaderboard row from the settings database, choosing the table by ranking type and
 * period. F_initTopInfo must run before Start: it stores the 1-based rank string and both styles.
 * Start then looks up m_info and shows it. F_StartGetIcon later loads the player's Facebook
 * picture from the atlas cache or with one request. It reads m_info without a null check, so it
 * needs Start to have found an entry.
 */
using UnityEngine;
using Facebook;

public class TopInfo_pre : ViewBase
{
	public UISprite UserHeadIcon;
	public UISprite UserRank;
	public UISprite SelfTag;
	public UISprite InfoTypeImg;
	public UILabel RankNum;
	public UILabel UserLevel;
	public UILabel UserName;
	
	public GameObject VipObj;
	public UILabel VipLv;
	
	SettingDB.RankInfo m_info = null;
	
	/// <summary>
	/// Rank as a 1-based string, the key the lookup methods take.
	/// </summary>
	string m_index; 
	
	/// <summary>
	/// m_style picks LvTop, BestWin, WinRatio or Contests; m_styleLeft picks ThisWeek, ThisMonth
	/// or, for any other value, the table without a period.
	/// </summary>
	EM_TopStyle m_style;
	EM_TopStyle m_styleLeft;
	
	/// <summary>
	/// Medal sprites for the first three places, plus info-type icons: m_start for LvTop and
	/// WinRatio, m_gold for BestWin and Contests.
	/// </summary>
	string m_top1 ="Top1";
	string m_top2 ="Top2";
	string m_top3 ="Top3";
	string m_start = "LvImg";
	string m_gold = "ConisImg";
	
	bool m_IsDownLoadIcon = false;
	
	public void F_initTopInfo(int index,EM_TopStyle style,EM_TopStyle left)
	{
		//用到数据库的方法首先先保证数据库有实例化数据
		safeUseDB();
		// For example, index 4 is stored as "5".
		m_index = (index+1).ToString();
		m_style = style;
		m_styleLeft = left;
	}
	
	// Use this for initialization
	void Start ()
	{
		safeUseDB();
		//根据id获取API
		GetInfoByStyle();
		
		//设置界面数据
		if (m_info != null)
		{
			ShowInfo();
		}
		
	}
	
	void ShowInfo()
	{
		// Ranks "1" to "3", compared as strings, show a medal sprite and hide the number; any
		// other Index hides the medal and shows the Index text.
		if(m_info.Index =="1")
		{
			UserRank.spriteName = m_top1;
			UserRank.enabled = true;
			RankNum.enabled = false; 
		}
		else if(m_info.Index == "2")
		{
			UserRank.spriteName = m_top2;
			UserRank.enabled = true;
			RankNum.enabled = false; 
		}
		else if(m_info.Index == "3")
		{
			UserRank.spriteName = m_top3;
			UserRank.enabled = true;
			RankNum.enabled = false; 
		}
		else
		{
			UserRank.enabled = false;
			RankNum.text = m_info.Index;
			RankNum.enabled = true;
		}
		
		UserName.text = m_info.Nick;
		UserLevel.text = m_info.info;
		

		if(m_info.vipLv >0) {
			VipObj.SetActive(true);
			// The format string fetched by id 30022 receives vipLv; a level of 0 or less hides the
			// VIP badge.
			VipLv.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30022),m_info.vipLv);
		}else {
			VipObj.SetActive(false);
		}
		
		// SelfTag is shown only on the row whose uid equals the current user's id.
		if(m_info.uid == m_ControlMgr.m_DBMgr.m_LvDB.V_UserId)
		{
			SelfTag.enabled = true;
		}
		else
		{
			SelfTag.enabled = false;
		}
		
		
	}
	
	public void F_StartGetIcon(){
		
		// An FBId of "0" skips the picture. A cached atlas image is used when present; otherwise
		// the flag allows one 64x64 request.
		if (m_info.FBId!="0") {
			if (m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(m_info.FBId,"AllPngWH")) {
				m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(UserHeadIcon,m_info.FBId,"AllPngWH",string.Empty);
			}else if(!m_IsDownLoadIcon){
				m_IsDownLoadIcon = true;
				FB.API(FaceBookHelper.GetPictureURL(m_info.FBId,64,64,null), Facebook.HttpMethod.GET, Picture_Callback);		
			}	
		}
	}
	
	/// <summary>
	/// On error it only logs; on success the texture is stored under the player's Facebook id, and
	/// the head icon is scaled to 76x76.
	/// </summary>
	void Picture_Callback(FBResult result)
    {
        if (result.Error != null)
        {
			Debug.LogError("头像获取失败，错误信息为：" + result.Error);
            return;
        }
		 Debug.Log("排行头像加载完成");
        if (UserHeadIcon != null)
        {
			m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(UserHeadIcon,result.Texture,m_info.FBId,"AllPngWH","FBHead");
			UserHeadIcon.transform.localScale = new Vector3 (76,76,1);
		}
    }
	
	/// <summary>
	/// Each known board type also sets InfoTypeImg. An unknown m_style leaves m_info null, so Start
	/// skips ShowInfo.
	/// </summary>
	void GetInfoByStyle()
	{
		//get data by style and type
		switch (m_style)
		{
		case EM_TopStyle.LvTop:
			if(m_styleLeft == EM_TopStyle.ThisWeek)
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWeekRankByIndex(m_index);
			}
			else if(m_styleLeft == EM_TopStyle.ThisMonth)
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMonthRankByIndex(m_index);
			}
			else
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetRankByIndex(m_index);
			}
			InfoTypeImg.spriteName = m_start;
			break;
		case EM_TopStyle.BestWin:
			if(m_styleLeft == EM_TopStyle.ThisWeek)
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWeekWinByIndex(m_index);
			}
			else if(m_styleLeft == EM_TopStyle.ThisMonth)
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMonthWinByIndex(m_index);
			}
			else
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWinByIndex(m_index);
			}
			InfoTypeImg.spriteName = m_gold;
			break;
		case EM_TopStyle.WinRatio:
			if(m_styleLeft == EM_TopStyle.ThisWeek)
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWeekRatioByIndex(m_index);
			}
			else if(m_styleLeft == EM_TopStyle.ThisMonth)
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMonthRatioByIndex(m_index);
			}
			else
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetRatioByIndex(m_index);
			}
			InfoTypeImg.spriteName = m_start;
			break;
		case EM_TopStyle.Contests:
			if(m_styleLeft == EM_TopStyle.ThisWeek)
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWeekContByIndex(m_index);
			}
			else if(m_styleLeft == EM_TopStyle.ThisMonth)
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMonthContByIndex(m_index);
			}
			else
			{
				m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetContByIndex(m_index);
			}
			InfoTypeImg.spriteName = m_gold;
			break;
		default:
			break;
			
		}
	}
	
}
