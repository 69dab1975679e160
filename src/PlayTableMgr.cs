/*
 * Opens the mission's pay table. Start hides the info entry when no table background is
 * configured; each click builds a new background instance under PlayTableBGPlane, activates the
 * PlayTable panel and links the two.
 */
using UnityEngine;

public class PlayTableMgr : ViewBase {

	public GameObject InfoPre;

	public GameObject PlayTableBGPre;

	public Transform PlayTableBGPlane;

	private PlayTablePanel_pre m_PlayTableScr;

	private PlayTableSonBG_pre m_scenceBG;

	public GameObject PlayTable;
	
	public GameObject InfoNotice;
	
	private string m_BackGround = "PlayTable";

	// Use this for initialization
	void Start ()
	{
		safeUseDB ();
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayerTable.BG == string.Empty) {

			InfoPre.SetActive(false);
		}
	}

	private void OnClickPlayTable()
	{
		// The notice is destroyed only while it still exists and is active.
		if (InfoNotice && InfoNotice.activeSelf)
		{
			Destroy(InfoNotice.gameObject);
		}
		
		// The background must exist first, because InitPlayTable passes it to the panel and the
		// final link uses both.
		InitPlayTableBG();
		
		InitPlayTable();
		
		m_scenceBG.F_InitPlayTableFather(m_PlayTableScr.gameObject);

		m_ControlMgr.m_PhoneHelper.GetEventTrack ("click_info", "CLICK", "UI", 1);
	}

	#region 初始化表格背景
	void InitPlayTableBG()
	{
		GameObject newObj = null;
		
		newObj = Instantiate(PlayTableBGPre)as GameObject;
		
		m_scenceBG = newObj.GetComponent<PlayTableSonBG_pre>();
		
		if (m_scenceBG != null)
		{
			m_scenceBG.F_InitPlayTable(m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayerTable.BackGround, m_BackGround);
		}
		
		newObj.name = "MissionGroup_BG";
		
		newObj.transform.parent = PlayTableBGPlane;
		
		newObj.transform.localPosition = new Vector3(0,0,0);
		
		newObj.transform.localScale = new Vector3(1f,1f,1f);

	}
	
	#endregion
	
	#region 初始化表格,表格MISSION
	void InitPlayTable()
	{
		PlayTable.SetActive(true);
		
		m_PlayTableScr = PlayTable.GetComponent<PlayTablePanel_pre>();
		
		if (m_PlayTableScr != null)
		{
			m_PlayTableScr.F_InitPlayTable(m_scenceBG.gameObject, m_BackGround);
		}
		
	}
	#endregion
}
