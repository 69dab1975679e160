/*
 * One selectable friend row in an invite list. It shows the friend's name, loads an icon from a
 * given URL, and adds or removes the Facebook id in the owning InviteSystem_pre. F_initInviteInfo
 * stores the id, URL and parent, which the other methods use.
 */
using UnityEngine;

public class InviteInfo_pre : ViewBase
{
	public UISprite InviteIcon;
	public UILabel InviteName;
	public GameObject BtnYes;
	public GameObject BtnAdd;
	
	InviteSystem_pre m_parentScr;
	
	string m_FBID = string.Empty;
	
	string m_url = string.Empty;
	string m_IconImg = string.Empty;
	
	public void F_initInviteInfo(string FBID,string name,string url,GameObject parent){
		//用到数据库的方法首先先保证数据库有实例化数据
		safeUseDB();
		m_parentScr = parent.GetComponent<InviteSystem_pre>();
		m_FBID = FBID;
		m_url = url;
		InviteName.text = name;
	}
	
	public void F_StartGetIcon(){
		
		if (m_FBID!="0") {
			
			
			Debug.LogError("开始获取头像");
			
			
			// The icon is stored per Facebook id as "icon/<id>_Icon.png". An existing file is
			// loaded at once; otherwise it is downloaded from m_url, and DownFinsh_CallBack loads
			// it.
			m_IconImg ="icon/"+m_FBID+"_Icon.png";
			if(m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_IconImg)){
				DownFinsh_CallBack(string.Empty);
			}else{
				m_ControlMgr.m_ResHelper.F_DownLoadFile(m_url,m_IconImg,DownFinsh_CallBack);
			}			
		}
		
	}
	
	/// <summary>
	/// Ignores its argument, reads the saved file into a texture and applies it to the icon under
	/// the Facebook id.
	/// </summary>
	void DownFinsh_CallBack(string xml){
		
		Texture2D tempTexture2d = null;
		tempTexture2d = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_IconImg);
		
		m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(InviteIcon,tempTexture2d,m_FBID,"AllPngWH","FBHead");
		
	}
	
	public void OnClickYes(){
		
		BtnYes.SetActive(false);
		
		BtnAdd.SetActive(true);
		
		m_parentScr.OnRemoveInvite(m_FBID);
		
	}
	
	/// <summary>
	/// Unlike removal, adding checks no count here; it always swaps the buttons and passes the id
	/// to the parent.
	/// </summary>
	public void OnClickAdd(){
		
		BtnYes.SetActive(true);
		
		BtnAdd.SetActive(false);
		
		m_parentScr.OnAddInvite(m_FBID);
		
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
}
