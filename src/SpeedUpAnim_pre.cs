/*
 * Shows a speed-up effect for one reel, either as an instantiated effect prefab or as a
 * sprite-sheet animation. F_Init chooses the mode and prepares it. F_StartAnim and F_StopAnim show
 * or hide it, and Update advances the sheet while m_PlayAnim is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpeedUpAnim_pre : ViewBase {
	
	public UIAtlas m_speedUpAtlas;
	
	public UISprite SpecAnimImg;
	public List<GameObject> SpeedEffList;
	private Vector3 m_IconPos;
	
	private int m_rowNum;
	
	private bool m_PlayAnim;

	private int m_AnimMaxCount = 15;
	private int m_AnimCount;
	
	private bool m_IfPlayEff;
	private GameObject tempEff;
	
	private AnimHandle m_SpeedUpAnim = new AnimHandle();
	
	
	// Use this for initialization
	public void F_Init(int rowNum){
		safeUseDB();		
		m_rowNum = rowNum;
		// The row's entry in V_AddIconEachRow is the icon index whose position is used to place
		// the effect.
		int target = m_ControlMgr.m_DBMgr.m_slotsDB.V_AddIconEachRow[rowNum];
		if( m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpType != string.Empty ){
			m_IfPlayEff = true;
		}else{
			string ResName = m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpAnimName;
			UIAtlas tempAtlas = InitWildAnimRes(ResName, m_speedUpAtlas);
			// if res not exist.
			if( tempAtlas == null ){
				m_IfPlayEff = true;
			}else{
				// Temp is half the column height: 3 icons per row and V_RowPexW 100 give (3 - 1) /
				// 2 * 100 = 100, which is added to the icon's y.
				int Temp = (int)((m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow[rowNum] - 1) / 2.0f * m_ControlMgr.m_DBMgr.m_slotsDB.V_RowPexW);
				Vector3 TempPos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex( target );
				float YPos = TempPos.y + Temp;
				SpecAnimImg.transform.localPosition = new Vector3(TempPos.x , YPos, -0.5f);
				SpecAnimImg.atlas = InitWildAnimRes(ResName, m_speedUpAtlas);
				SpecAnimImg.spriteName = "01";
				SpecAnimImg.MakePixelPerfect();
				
				m_SpeedUpAnim.F_AddAnimAtlas(SpecAnimImg.atlas);
				m_SpeedUpAnim.F_SetPlayAnimObj(SpecAnimImg);
				m_SpeedUpAnim.AnimPlaySpeed = 15;
			}
		}
		
		if( m_IfPlayEff ){
			if( m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpType != string.Empty){
				// V_SpeedUpType holds a 1-based prefab number, so "2" picks SpeedEffList[1]; a
				// non-numeric value makes int.Parse throw.
				int resId = int.Parse(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpType);
				tempEff = (GameObject)Instantiate(SpeedEffList[resId - 1]);
			}else{
				tempEff = (GameObject)Instantiate(SpeedEffList[0]);
			}
			tempEff.name = "SpeedEff";
			tempEff.transform.parent = this.transform;
			tempEff.transform.localScale = new Vector3(1,1,1);
			
			m_IconPos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex( target );
			tempEff.transform.localPosition = new Vector3(m_IconPos.x , 0 , -20);
			// The effect stays hidden until F_StartAnim activates it.
			tempEff.gameObject.SetActive(false);
		}else{
		}
	}
	
	public void F_StartAnim(){
		if(m_IfPlayEff){
			if(!tempEff.gameObject.activeSelf){
				tempEff.gameObject.SetActive(true);
			}
		}else{
			if(!m_SpeedUpAnim.IsPlayingAnim){
				m_PlayAnim = true;
				SpecAnimImg.enabled = true;
				// PlayAnimLastFrame is passed as the callback and is used to count finished
				// cycles.
				m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
			}
		}
	}
	
	public void F_StopAnim(){
		if(m_IfPlayEff){
			tempEff.gameObject.SetActive(false);
		}else{
			m_PlayAnim = false;
			SpecAnimImg.enabled = false;
			m_SpeedUpAnim.F_StopPlayAnim();
		}
	}
	
	void Start () {
		
	}
	
	void Update () {
		if(m_PlayAnim)
			m_SpeedUpAnim.F_Update();
	}
	
	
	/// <summary>
	/// Returns null when the mission's resource pack has no texture for resName, which F_Init
	/// treats as the signal to fall back to the effect prefab.
	/// </summary>
	private UIAtlas InitWildAnimRes(string resName , UIAtlas modelAtlas){
    	// set and get all array resource
	    UIAtlas tempAtlas = m_ControlMgr.m_AtlasMgr.F_IsResInResDic(resName);
		if( tempAtlas == null){
			string missionName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
	        Texture2D tex= m_ControlMgr.m_ResHelper.F_GetTextureInResPack(missionName, resName);
			if( tex == null)
				return null;
	        tempAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(tex, resName , modelAtlas);
		}
		
		return tempAtlas;
	}
	
	/// <summary>
	/// After 15 counted callbacks, F_PlayAnimEnd resets the count and restarts the sheet with the
	/// same callback, so playback keeps going until F_StopAnim is called.
	/// </summary>
	private void PlayAnimLastFrame(){
		m_AnimCount++;
		if(m_AnimCount >= m_AnimMaxCount)
			F_PlayAnimEnd();
	}
	
	public void F_PlayAnimEnd(){
		m_AnimCount = 0;
		m_SpeedUpAnim.F_StopPlayAnim();
		m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
	}
}
