/*
 * One row of the full rank list. The numeric rank chooses between a plain number and a top-3 medal
 * sprite. A VIP level overrides the background. The score is shown like RacePlayer_pre's, as pts
 * truncated and divided by 100. The current user gets SelfFlag. The avatar follows the same
 * cache-or-Facebook path, at scale 72.
 */
using UnityEngine;
using LitJson;
using Facebook;
using System.Globalization;
//RacePanel排名对象
public class RaceRankBox_pre : ViewBase {

	public UISprite TopNumIcon;		//前3的头像
	public UILabel NickName;
	public UILabel ScoreNum;
	public UILabel RankNum;
	//自己的话用来区分颜色
	public GameObject SelfFlag;
	public UISprite HeadIcon;
	public UIAtlas NorImgAtlas;
	public UISprite HeadClip;
	public UISprite VipFlag;
	public UISprite RankBack;
	
	//文字名
	private RaceDB.RankInfo m_Rank = null;
	private string m_Top1Str = "Top1";
	private string m_Top2Str = "Top2";
	private string m_Top3Str = "Top3";
	private string m_TopOtherStr = "TopOther";
	private string m_RankTop = "TopRankOther";
	private string m_RankNotTop = "RankOther";
	private string m_RankVip = "RankVip";
	public void F_InitRankBox(int index)
	{
		safeUseDB();
		m_Rank = m_ControlMgr.m_DBMgr.m_RaceDB.F_GetAllRankInfoByIndex(index);
		if (null != m_Rank)
		{
			SetRankInfo();
		}
	}
	private void SetRankInfo()
	{
		// int.Parse throws if the rank text is not a whole number.
		int rankNum = int.Parse(m_Rank.rank);
		if (rankNum > 3)
		{
			TopNumIcon.enabled = false;
			RankNum.enabled = true;
			RankNum.text = m_Rank.rank;
			// TopNumIcon is re-enabled after the branch for every rank, so ranks above 3 show the
			// TopOther sprite as well as the number.
			TopNumIcon.spriteName = m_TopOtherStr;
			RankBack.spriteName = m_RankNotTop;
		}
		else
		{
			RankNum.enabled = false;
			RankBack.spriteName = m_RankTop;
			switch (rankNum)
			{
				case 1:
					TopNumIcon.spriteName = m_Top1Str;
					break;
				case 2:
					TopNumIcon.spriteName = m_Top2Str;
					break;
				case 3:
					TopNumIcon.spriteName = m_Top3Str;
					break;
				// A rank of 0 or below lands here and keeps whatever medal sprite the row had
				// before.
				default:
				break;
			}
		}
		TopNumIcon.enabled= true;
		TopNumIcon.MakePixelPerfect();
		
		//Vip标志
		if(m_Rank.VipLv>0)
		{
			// The VIP background replaces whichever rank background was chosen above.
			RankBack.spriteName = m_RankVip;
			VipFlag.enabled = true;
		}
		else
		{
			VipFlag.enabled = false;
		}

		int scoreTem = (int)(float.Parse(m_Rank.pts, CultureInfo.InvariantCulture));
		scoreTem = scoreTem/100;
		ScoreNum.text =  string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10023),scoreTem.ToString("n0"));
		NickName.text = m_Rank.Nick;
		if (m_Rank.UserId == m_ControlMgr.m_DBMgr.m_LvDB.V_UserId)
		{
			SelfFlag.SetActive(true);
		}
		else
		{
			SelfFlag.SetActive(false);
		}	
		
		//FBUI
		if(m_Rank.FBID != "0")
		{
			//判断是否有图片资源，否则加载FB头像
			if(m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(m_Rank.FBID,"AllPngWH"))
			{
				m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(HeadIcon,m_Rank.FBID,"AllPngWH",string.Empty);
				HeadIcon.transform.localScale = new Vector3(72,72,1);
			}
			else
			{
				HeadIcon.atlas = NorImgAtlas;
				HeadIcon.spriteName = "RankNotPic";
				FB.API(FaceBookHelper.GetPictureURL(m_Rank.FBID,128,128), HttpMethod.GET, Picture_Callback);
			}
		}
		else
		{
			HeadIcon.atlas = NorImgAtlas;
			HeadIcon.spriteName = "RankNotPic";
		}
	}
	
	//pic Callback
	private void Picture_Callback(FBResult result)
	{
		if(result.Error != null)
		{
        	Debug.LogError("头像获取失败，错误信息为："+result.Error);
        	return;
    	}
		m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(HeadIcon,result.Texture,m_Rank.FBID,"AllPngWH","FBHead");
		HeadIcon.transform.localScale = new Vector3(72,72,1);
		/*给界面上对应的Image赋值*/
        Debug.Log("头像加载完成");
	}
}
