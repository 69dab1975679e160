/*
 * Plays a looping free-spin sprite animation over one reel cell or over a tall icon spanning
 * several cells. F_Init picks the atlas from slots data, loads it through InitWildAnimRes, hands
 * it to m_FreeSpinLongIconAnim and places Father at the icon's position. Start then begins
 * playback, and Update advances frames while m_PlayAnim is set. Start plays whatever F_Init
 * configured, so F_Init has to run first.
 */
using UnityEngine;

public class FreeSpinAniAnim_pre : ViewBase {
	
	public UIAtlas LongIconAtlas;
	public UIAtlas SpecAnimAtlas;
	public UIAtlas SpecAnimAtlas256;
	
	public UISprite SpecAnimImg;
	public UISprite SpecAnimImgOnce;
	
	public GameObject EffX2;
	public GameObject EffX3;
	
	public GameObject Father;
	
	private Vector3 m_IconPos;
	
	private bool m_PlayAnim;
	
	private AnimHandle m_FreeSpinLongIconAnim = new AnimHandle();

	public void F_Init(int pos , int RowNum, int startIndex){
		safeUseDB();
		// A startIndex of -1 or lower selects the single-cell path below; otherwise the tall-icon
		// sheet is used and its vertical placement comes from startIndex.
		if( startIndex > -1 ){
			string ResName = m_ControlMgr.m_DBMgr.m_slotsDB.V_LongIconFreeSpinAniName;
			SpecAnimImg.atlas = InitWildAnimRes(ResName, LongIconAtlas);
			SpecAnimImg.spriteName = "01";
			SpecAnimImg.MakePixelPerfect();
			m_FreeSpinLongIconAnim.F_AddAnimAtlas(SpecAnimImg.atlas);
			m_FreeSpinLongIconAnim.F_SetPlayAnimObj(SpecAnimImg);
			m_FreeSpinLongIconAnim.AnimPlaySpeed = 10;
			
			Vector3 TempPos = Vector3.zero;
			float startPosY = 0;
			int EachPos = (int)(-((m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow[RowNum] - 1) / 2.0f ) * m_ControlMgr.m_DBMgr.m_slotsDB.V_RowPexW);
			TempPos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex( pos );
			// EachPos is the offset of the lowest cell from the column centre: with 3 icons per
			// row and V_RowPexW 100 it is -100, so startIndex 1 gives -100 and startIndex 3 gives
			// 100.
			startPosY = EachPos + (m_ControlMgr.m_DBMgr.m_slotsDB.V_RowPexW * (startIndex - 1));
			Father.transform.localPosition = new Vector3(TempPos.x , startPosY, 5);
		}else{
			// When V_FreeSpinChangeWild is set the cell keeps its icon: multiplier effects may
			// show, icons 8 and 9 get their own 256 atlases, and any other icon keeps the sprite's
			// current atlas.
			if( m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinChangeWild != string.Empty ){
				if( m_ControlMgr.m_DBMgr.m_slotsDB.V_MutilHigh != string.Empty && m_ControlMgr.m_DBMgr.m_slotsDB.V_MutliHighValue == 11){
					if( m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectEffType == 1 || m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinSelectEffType == 0){
						if( m_ControlMgr.m_DBMgr.m_slotsDB.v_MutilWild == 2)
							EffX2.SetActive(true);
						else if(m_ControlMgr.m_DBMgr.m_slotsDB.v_MutilWild == 3)
							EffX3.SetActive(true);
					}
				}
				if(m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(pos) == 8){
					SpecAnimImg.atlas = InitWildAnimRes("icon_8_AnimEff", SpecAnimAtlas256);
				}else if(m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(pos) == 9){
					SpecAnimImg.atlas = InitWildAnimRes("icon_9_AnimEff", SpecAnimAtlas256);
				}
			}else{
				// Otherwise the cell is turned into icon 11, both on screen through the event and
				// in the slots data, before the wild sheet is chosen.
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ChangeIconPicAlpha, pos , 11);
				m_ControlMgr.m_DBMgr.m_slotsDB.F_SetIconIntByIndex(pos, 11);
				if(m_ControlMgr.m_DBMgr.m_slotsDB.V_New256 == string.Empty){
					SpecAnimImg.atlas = InitWildAnimRes("WildAnim", SpecAnimAtlas);
				}else{
					if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinIconName != string.Empty)
						SpecAnimImg.atlas = InitWildAnimRes("WildAnimFree", SpecAnimAtlas256);
					else
						SpecAnimImg.atlas = InitWildAnimRes("WildAnim", SpecAnimAtlas256);
				}
			}
			
			
			SpecAnimImg.spriteName = "01";
			SpecAnimImg.MakePixelPerfect();
			
			m_FreeSpinLongIconAnim.F_AddAnimAtlas(SpecAnimImg.atlas);
			m_FreeSpinLongIconAnim.F_SetPlayAnimObj(SpecAnimImg);
			m_FreeSpinLongIconAnim.AnimPlaySpeed = 7;

			m_IconPos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(pos);
			
			
			if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotsIconNumLow.Count > 0 || m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotsIconNumHigh.Count > 0){
				// Values in V_AddIconDList move the sprite slightly along z per cell: a value of 3
				// gives 5 - 0.003 - 0.2 = 4.797.
				float z = 5 - m_ControlMgr.m_DBMgr.m_slotsDB.V_AddIconDList[pos] * 0.001f - 0.2f;
				Father.transform.localPosition = new Vector3(m_IconPos.x, m_IconPos.y, z);
			}else{
				Father.transform.localPosition = new Vector3(m_IconPos.x, m_IconPos.y, 5);
			}
		}
	}
	
	void CreateAnimOnce(string AnimString, UIAtlas AnimAtlas){
	}
	
	// Use this for initialization
	void Start () {
		safeUseDB();
		m_PlayAnim = true;
		SpecAnimImg.enabled = true;
		if(!m_FreeSpinLongIconAnim.IsPlayingAnim)
			m_FreeSpinLongIconAnim.F_StartPlayAnim(true);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(m_PlayAnim)
			m_FreeSpinLongIconAnim.F_Update();
	}
	
	/// <summary>
	/// Returns the cached atlas for resName, or builds one from the current mission's texture using
	/// modelAtlas as the template.
	/// </summary>
	private UIAtlas InitWildAnimRes(string resName , UIAtlas modelAtlas){
    	// set and get all array resource
	    UIAtlas tempAtlas = m_ControlMgr.m_AtlasMgr.F_IsResInResDic(resName);
		if( tempAtlas == null){
			string missionName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
	        Texture2D tex = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(missionName, resName);
	        tempAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(tex, resName , modelAtlas, "FreeSpinAni");
		}
		return tempAtlas;
	}
}
