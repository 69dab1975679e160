/*
 * Builds one inbox message box from the settings database entry at an index. It stretches the
 * background and the collider to fit the text and an optional link button.
 */
using UnityEngine;

public class InBoxListBox_pre : ViewBase
{

	public UILabel Title;
	public UILabel Info;
	public Transform Img_BackGround;
	public BoxCollider BoxSize;
	
	public GameObject UrlBtn;
	public UILabel BtnLab;
	
	SettingDB.NewInfo m_info = null;
	float m_boxH=150;
	
	int m_InfoFontSize = 32;
	// Use this for initialization
	void Start ()
	{
	
	}

	public void F_InitInfo(int index)
	{	
		safeUseDB();
		m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetNewByIndex(index);
		if (m_info != null) {
			Title.text = m_info.title;
			Info.text = m_info.info;
			
			// Height starts at 150 and adds 32 for each line beyond the first. For example,
			// relativeSize.y 3 gives 150+64=214; a button is then placed at y=-214, and 150 more
			// makes 364.
			m_boxH += (Info.relativeSize.y-1)*m_InfoFontSize;
			if(m_info.HasBtn)
			{
				UrlBtn.transform.localPosition = new Vector3(0,-m_boxH,-1);
				
				BtnLab.text = m_info.BtnName;
				
				UrlBtn.SetActive(true);
				
				m_boxH += 150;
			}
			
			Img_BackGround.localScale = new Vector3(Img_BackGround.localScale.x,m_boxH,Img_BackGround.localScale.z);
			// The collider height is twice the background's y scale.
			BoxSize.size = new Vector3(Img_BackGround.localScale.x,2*m_boxH,Img_BackGround.localScale.z);
			
		}
	}
	
	/// <summary>
	/// Reports the background's y scale, which F_InitInfo sets to the computed height when an entry
	/// was found.
	/// </summary>
	public float V_BoxH{
		get{
			return Img_BackGround.localScale.y;
		}
	}
	
	void ClickUrlBtn()
	{
		Application.OpenURL(m_info.Url);
	}
}
