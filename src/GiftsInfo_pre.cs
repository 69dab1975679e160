/*
 * One selectable friend row for sending gifts. It shows the friend's name and Facebook picture and
 * adds or removes the player id in the owning GiftSystem_pre. F_initGiftsInfo must run before any
 * click, because both click handlers use the parent it stores.
 */
using UnityEngine;
using Facebook;

public class GiftsInfo_pre : ViewBase
{

	public UISprite GiftsIcon;
	public UILabel GiftsName;

	public GameObject BtnYes;
	public GameObject BtnAdd;

	GiftSystem_pre m_parentScr;
	
	bool m_IsDownLoadIcon = false;
	
	string m_PlayerID = string.Empty;
	string m_FBID = string.Empty;
	
	public void F_initGiftsInfo(string PlayerID,string FBID,string name,GameObject parent){
		//用到数据库的方法首先先保证数据库有实例化数据
		safeUseDB();
		m_parentScr = parent.GetComponent<GiftSystem_pre>();
		
		m_PlayerID = PlayerID;
		
		m_FBID = FBID;
		
		GiftsName.text = name;
	}
	

	
	public void F_StartGetIcon(){
		
		// Uses the cached "AllPngWH" image when present; otherwise it sends one 64x64 picture
		// request, guarded by m_IsDownLoadIcon.
		if (m_FBID!="0") {
			if (m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(m_FBID,"AllPngWH")) {
				m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(GiftsIcon,m_FBID,"AllPngWH",string.Empty);
			}else if(!m_IsDownLoadIcon){
				m_IsDownLoadIcon = true;
				FB.API(FaceBookHelper.GetPictureURL(m_FBID,64,64,null), Facebook.HttpMethod.GET, Picture_Callback);			
			}			
		}
	}
	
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
	
	/// <summary>
	/// Deselects the row: swaps the yes button for the add button and asks the parent to remove
	/// this player id.
	/// </summary>
	public void OnClickYes(){
		
		BtnYes.SetActive(false);
		
		BtnAdd.SetActive(true);
		
		m_parentScr.OnRemoveGifts(m_PlayerID);
		
	}
	
	public void OnClickAdd(){
		
		// Selects the row only while the parent's m_nowSendNumGo is below m_nowSendNum. For
		// example, with both at 5 the click changes no buttons and calls nothing.
		if (m_parentScr.m_nowSendNumGo<m_parentScr.m_nowSendNum) {
			BtnYes.SetActive(true);
		
			BtnAdd.SetActive(false);
		
			m_parentScr.OnAddGifts(m_PlayerID);
		}
		
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
}
