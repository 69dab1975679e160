/*
 * Plays a looping standing-wild animation for one icon. F_Init records the icon id. Start then
 * loads the loop sheet for it, with icon 9 using V_LoopResName1 and any other id using
 * V_LoopResName. It starts playback with CheckNeedReptIndex as the callback and shows the x2 or x3
 * effect according to V_StandWildRate.
 */
using UnityEngine;

public class StandWildAnim_pre : ViewBase {

	public UISprite AnimSprite;
	
	public UIAtlas StandWildStart;
	public UIAtlas StandWildLoop;
	public GameObject EffMutil2;
	public GameObject EffMutil3;
	
	
	private int m_IconId;
	
	private AnimHandle m_animObj = new AnimHandle();
	private int m_MaxAnimIndex = 22;
	private int m_NewStartAnimIndex = 1;
	
	// Use this for initialization
	public void F_Init(int RowNum, int IconId){
		// Start reads this value, so F_Init must run first; otherwise the id stays 0 and
		// V_LoopResName is used.
		m_IconId = IconId;
	}
	
	void Start () {
		safeUseDB();
		string missionName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		string resArr = string.Empty;
		if( m_IconId == 9 ){
			resArr = m_ControlMgr.m_DBMgr.m_slotsDB.V_LoopResName1;
		}else{
			resArr = m_ControlMgr.m_DBMgr.m_slotsDB.V_LoopResName;
		}
		
		Texture2D tex = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(missionName, resArr);
        AnimSprite.atlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(tex, resArr, StandWildLoop, "StandWild");
		
		m_animObj.F_AddAnimAtlas(AnimSprite.atlas);
		m_animObj.F_SetPlayAnimObj(AnimSprite);
		m_animObj.AnimPlaySpeed = 8;
		
		m_animObj.F_StartPlayAnim(true,false,this.gameObject, "CheckNeedReptIndex");
		AnimSprite.MakePixelPerfect();
		
		// show mutil wild
		ShowMutilWild();
	}
	
	void ShowMutilWild(){
		if( m_ControlMgr.m_DBMgr.m_slotsDB.V_StandWildRate == 2)
			EffMutil2.SetActive(true);
		else if( m_ControlMgr.m_DBMgr.m_slotsDB.V_StandWildRate == 3)
			EffMutil3.SetActive(true);
	}
	
	
	// Update is called once per frame
	void Update () {
		m_animObj.F_Update();
	}
	
	/// <summary>
	/// When the callback sees frame 22, it rewinds to frame 1 and restarts with the same callback,
	/// so playback keeps cycling.
	/// </summary>
	void CheckNeedReptIndex(){
		if( m_animObj.AnimPlayIndex == m_MaxAnimIndex ){
			m_animObj.AnimPlayIndex = m_NewStartAnimIndex;
			m_animObj.F_StartPlayAnim(false,false,this.gameObject, "CheckNeedReptIndex");
		}
	}
	
}
