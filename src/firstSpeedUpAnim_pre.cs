/*
 * Plays a short speed-up sprite animation at one icon position. F_Init loads the sheet chosen by
 * type, and StartAnim places the sprite and arms a 0.2 s delay. Update then starts playback and
 * advances frames; after seven cycles, F_PlayAnimEnd stops the animation and hides the sprite.
 */
using UnityEngine;

public class firstSpeedUpAnim_pre : ViewBase {
	
	public UIAtlas m_speedUpAtlas;
	
	public UISprite SpecAnimImg;
	
	private Vector3 m_IconPos;
	
	private bool m_PlayAnim;

	private int m_AnimMaxCount = 7;
	private int m_AnimCount;
	
	private bool m_DelayPlayAnim;
	private float m_DelayPlayAnimTime = 0.2f;
	private float m_DelayPlayAnimGo;
	
	private AnimHandle m_SpeedUpAnim = new AnimHandle();
	
	// Use this for initialization
	public void F_Init( int type = 0){
		string ResName = string.Empty;
		// Type 0 uses V_FirstSpeedUpAnimName, type 1 uses V_FirstSpeedUpAnimName2, and any other
		// value appends "Free" to the first name.
		if( type == 0 ){
			ResName = m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstSpeedUpAnimName;
		}else if( type == 1){
			ResName = m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstSpeedUpAnimName2;
		}else{
			ResName = m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstSpeedUpAnimName;
			ResName += "Free";	
		}
		
		UIAtlas tempAtlas = InitWildAnimRes(ResName, m_speedUpAtlas);

		// When there is no texture for the name, F_Init returns and leaves the sprite and
		// m_SpeedUpAnim unconfigured.
		if( tempAtlas == null )
			return;
		
		safeUseDB();	
		SpecAnimImg.atlas = InitWildAnimRes(ResName, m_speedUpAtlas);
		SpecAnimImg.spriteName = "01";
		SpecAnimImg.MakePixelPerfect();
		
		m_SpeedUpAnim.F_AddAnimAtlas(SpecAnimImg.atlas);
		m_SpeedUpAnim.F_SetPlayAnimObj(SpecAnimImg);
		m_SpeedUpAnim.AnimPlaySpeed = 13;
		
	}
	
	public void StartAnim(int PosNum){
		Vector3 TempPos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(PosNum);
		SpecAnimImg.transform.localPosition = new Vector3(TempPos.x , TempPos.y, -10);
		m_DelayPlayAnim = true;
	}
	
	void Start () {
	
	}
	
	void Update () {
		if( m_DelayPlayAnim){
			m_DelayPlayAnimGo += Time.deltaTime;
			// Playback starts on the first frame where the accumulated time exceeds 0.2 s.
			if( m_DelayPlayAnimGo > m_DelayPlayAnimTime){
				m_DelayPlayAnim = false;
				
				m_PlayAnim = true;
				SpecAnimImg.enabled = true;
				// Resetting the count and stopping first means each start runs a fresh set of
				// seven cycles.
				m_AnimCount = 0;
				m_SpeedUpAnim.F_StopPlayAnim();
				m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
			}
		}
		
		if(m_PlayAnim)
			m_SpeedUpAnim.F_Update();
	}
	
	private UIAtlas InitWildAnimRes(string resName , UIAtlas modelAtlas){
    	// set and get all array resource
	    UIAtlas tempAtlas = m_ControlMgr.m_AtlasMgr.F_IsResInResDic(resName);
		if( tempAtlas == null){
			string missionName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
	        Texture2D tex= m_ControlMgr.m_ResHelper.F_GetTextureInResPack(missionName, resName);
			if( tex == null )
				return null;
	        tempAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(tex, resName , modelAtlas);
		}
		
		return tempAtlas;
	}
	
	/// <summary>
	/// Counts finished cycles; the seventh callback ends the animation.
	/// </summary>
	private void PlayAnimLastFrame(){
		m_AnimCount++;
		if(m_AnimCount >= m_AnimMaxCount)
			F_PlayAnimEnd();
	}
	
	void F_PlayAnimEnd(){
		m_AnimCount = 0;
		m_SpeedUpAnim.F_StopPlayAnim();
		SpecAnimImg.enabled = false;
	}
}
