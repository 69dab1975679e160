/*
 * Shows a friend's name, level and Facebook profile picture in one list row. F_initGiftsInfo
 * stores the Facebook id and fills the labels. F_StartGetIcon then uses the cached atlas image, or
 * requests a 64x64 picture once, and Picture_Callback applies it at a scale of 76x76.
 */
using UnityEngine;
using Facebook;

public class GameFriendInfo_pre : ViewBase
{
	public UISprite GiftsIcon;
	public UILabel GiftsName;
	public UILabel GiftsLv;
	
	bool m_IsDownLoadIcon = false;
	
	string m_FBID = string.Empty;
	
	public void F_initGiftsInfo(int level,string FBID,string name,GameObject parent){
		//用到数据库的方法首先先保证数据库有实例化数据
		safeUseDB();
		
		m_FBID = FBID;
		
		GiftsName.text = name;
		
		
		GiftsLv.text = level.ToString();
	}
	
	public void F_StartGetIcon(){
		
		// An id of "0" skips the picture. A cached image is applied at once; otherwise the flag
		// lets only one request go out even if this method is called again.
		if (m_FBID!="0") {
			if (m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(m_FBID,"AllPngWH")) {
				m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(GiftsIcon,m_FBID,"AllPngWH",string.Empty);
			}else if(!m_IsDownLoadIcon){
				m_IsDownLoadIcon = true;
				FB.API(FaceBookHelper.GetPictureURL(m_FBID,64,64,null), Facebook.HttpMethod.GET, Picture_Callback);			
			}	
			
			
			
		}
	}
	
	/// <summary>
	/// On error it only logs, and the icon keeps whatever image it already had.
	/// </summary>
	void Picture_Callback(FBResult result)
    {
        if (result.Error != null)
        {
			Debug.LogError("头像获取失败，错误信息为：" + result.Error);
            return;
        }
		 Debug.Log("排行头像加载完成");
        if (GiftsIcon != null)
        {
			m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(GiftsIcon,result.Texture,m_FBID,"AllPngWH","FBHead");
			GiftsIcon.transform.localScale = new Vector3 (76,76,1);
		}
    }
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
}
