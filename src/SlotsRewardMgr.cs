using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the features a spin awards over the reels, each with its effect script, and calls the
/// caller back by name (SendMessage) when the feature is done: after the effect's own end message
/// (N-to-N wild, wild prop, big icon) or after m_AnimTime. Cells turned into another icon are
/// changed on the reels (ChangeIconPic) and in the reel data. A spin's effects stay until the next
/// spin (StartSpin); the free-spin overlays stay until F_DesFreeSpinAniAnim and the respin holds
/// until CleanAllRespin.
/// </summary>
public class SlotsRewardMgr : ViewBase
{
	public GameObject StandWildPre;			//StandWildAnim_pre
	public GameObject ChangeWildPre;		//ChangeWildAnim_pre
	public GameObject IconAnimPre;			//ICONAnim_pre
	public GameObject BigRankWildPre;		//BigRankWildAnim_pre
	public GameObject CombBlockPre;			//CombBlockAnim_pre
	public GameObject BigIconPre;			//BigIconAnim_pre
	public GameObject PositionBonusPre;		//PositionBonusAnim_pre
	public GameObject NtoNWildPre;			//NtoNWildSon_pre
	public GameObject WildPropPre;			//WildPropMain_pre
	public GameObject FreeSpinAniPre;		//FreeSpinAniAnim_pre
	public GameObject RespinPre;			//RewardAnim_pre
	public AudioClip NtoNWildSound;

	private const int m_WildIcon = 11;

	private List<GameObject> m_AnimList = new List<GameObject>();
	private List<GameObject> m_FreeSpinAniList = new List<GameObject>();
	private List<GameObject> m_RespinList = new List<GameObject>();
	private bool m_IfRespinStart = false;

	private GameObject m_CallBackObj;
	private string m_CallBackFun = string.Empty;
	private bool m_IfDelay = false;
	private float m_DelayGo = 0;
	private float m_AnimTime = 2.0f;

	void Update()
	{
		if (m_IfDelay)
		{
			m_DelayGo += Time.deltaTime;
			if (m_DelayGo >= m_AnimTime)
			{
				m_IfDelay = false;
				CallBack();
			}
		}
	}

	/// <summary>
	/// Removes the effects of the last spin.
	/// </summary>
	public void StartSpin()
	{
		DestroyList(m_AnimList);
	}

	/// <summary>
	/// Expanding wilds: V_StandWildPos lists the columns that turn wild whole.
	/// </summary>
	public void F_PlayStandWildAnim(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		foreach (string s in slotsDB.V_StandWildPos.Split(','))
		{
			int row = int.Parse(s);
			int first = slotsDB.V_AddIconEachRow[row];
			Vector3 pos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(first);
			GameObject obj = CreateAnim(StandWildPre, new Vector3(pos.x, 0, 0));
			obj.GetComponent<StandWildAnim_pre>().F_Init(row, m_WildIcon);
			for (int i = 0; i < slotsDB.V_IconEachRow[row]; i++)
			{
				ChangeIcon(first + i, m_WildIcon);
			}
		}
		DelayCallBack(CallBackObj, CallBackFun);
	}

	public void F_StartChangeWildAnim(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		foreach (int index in m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeWildIndex)
		{
			CreateAnimOnIcon(ChangeWildPre, index);
			ChangeIcon(index, m_WildIcon);
		}
		DelayCallBack(CallBackObj, CallBackFun);
	}

	/// <summary>
	/// IconWild: the cells of V_ChangeWildIndex2 become V_ChangeWildIcon2.
	/// </summary>
	public void F_CreateIconWildMain(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		int icon = m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeWildIcon2;
		foreach (int index in m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeWildIndex2)
		{
			CreateAnimOnIcon(IconAnimPre, index).GetComponent<ICONAnim_pre>().InitICONAnim(icon, 0);
			ChangeIcon(index, icon);
		}
		DelayCallBack(CallBackObj, CallBackFun);
	}

	/// <summary>
	/// BigRankWild: one column-high wild over each column that holds cells of V_BigRankWildIndex,
	/// which become V_BigRankWildIcon.
	/// </summary>
	public void F_CreateBigRankWildMain(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		List<int> rows = new List<int>();
		foreach (int index in slotsDB.V_BigRankWildIndex)
		{
			int row = slotsDB.F_GetRowNum(index);
			if (!rows.Contains(row))
			{
				rows.Add(row);
				Vector3 pos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(index);
				CreateAnim(BigRankWildPre, new Vector3(pos.x, 0, 0)).GetComponent<BigRankWildAnim_pre>().InitBigRankWildAnim(1);
			}
			ChangeIcon(index, slotsDB.V_BigRankWildIcon);
		}
		DelayCallBack(CallBackObj, CallBackFun);
	}

	/// <summary>
	/// A 2x2 or 3x3 block of one icon, whose first cell is V_BlockStartIconIndex.
	/// </summary>
	public void F_StartBlockIconAnim(EM_IconBlockType BlockType)
	{
		safeUseDB();
		int start = m_ControlMgr.m_DBMgr.m_slotsDB.V_BlockStartIconIndex;
		CreateAnim(CombBlockPre, GetBlockPos(start, (int)BlockType)).GetComponent<CombBlockAnim_pre>().Init(BlockType);
	}

	/// <summary>
	/// The big 3x3 icon from V_BigIconAdminIndex; BigIconAnim_pre calls the caller back itself.
	/// </summary>
	public void F_StartBigIconAnim(EM_BigAdminType AdminType, GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		int start = m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminIndex;
		CreateAnim(BigIconPre, GetBlockPos(start, 3)).GetComponent<BigIconAnim_pre>().Init(AdminType, CallBackObj, CallBackFun);
	}

	/// <summary>
	/// No movie player is here: the caller goes on after the usual time.
	/// </summary>
	public void F_StartMoviePlay(GameObject CallBackObj, string CallBackFun)
	{
		DelayCallBack(CallBackObj, CallBackFun);
	}

	public void F_PlayJackPot(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		PlayIconAnim(m_ControlMgr.m_DBMgr.m_slotsDB.F_GetJackPotPosData());
		DelayCallBack(CallBackObj, CallBackFun);
	}

	public void F_PlayDragons(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		PlayIconAnim(m_ControlMgr.m_DBMgr.m_slotsDB.V_DragonsPosList);
		ShowBonus(m_ControlMgr.m_DBMgr.m_slotsDB.V_DragonsBonus);
		DelayCallBack(CallBackObj, CallBackFun);
	}

	public void F_PlayHotSymbol(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		PlayIconAnim(m_ControlMgr.m_DBMgr.m_slotsDB.V_HotSymbolPos);
		ShowBonus(m_ControlMgr.m_DBMgr.m_slotsDB.V_HotSymbolBonus);
		DelayCallBack(CallBackObj, CallBackFun);
	}

	public void F_PlayPositionBonus(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		foreach (int index in m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonusPos)
		{
			CreateAnimOnIcon(PositionBonusPre, index);
		}
		ShowBonus(m_ControlMgr.m_DBMgr.m_slotsDB.V_PositionBonusBonus);
		DelayCallBack(CallBackObj, CallBackFun);
	}

	/// <summary>
	/// The compass wild at V_CompassWildStartPos turns the cells of V_CompassWildEndPos wild.
	/// </summary>
	public void F_PlayCompassWild(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		CreateAnimOnIcon(IconAnimPre, slotsDB.V_CompassWildStartPos).GetComponent<ICONAnim_pre>().InitICONAnim(m_WildIcon, 0);
		foreach (int index in slotsDB.V_CompassWildEndPos)
		{
			CreateAnimOnIcon(ChangeWildPre, index);
			ChangeIcon(index, m_WildIcon);
		}
		DelayCallBack(CallBackObj, CallBackFun);
	}

	/// <summary>
	/// NtoNWildSon_pre plays on the start cells and sends EndNtoNWild when it is done.
	/// </summary>
	public void F_PlayNtoNWild(GameObject CallBackObj, string CallBackFun)
	{
		SetCallBack(CallBackObj, CallBackFun);
		CreateAnim(NtoNWildPre, Vector3.zero).GetComponent<NtoNWildSon_pre>().Init(gameObject);
	}

	void PlayNtoNSound()
	{
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
		{
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(NtoNWildSound, false);
		}
	}

	void EndNtoNWild()
	{
		foreach (int index in m_ControlMgr.m_DBMgr.m_slotsDB.V_NtoNWildEndPos)
		{
			ChangeIcon(index, m_WildIcon);
		}
		CallBack();
	}

	/// <summary>
	/// The cells of V_RevealList fade into the icon V_RevealIconIndex.
	/// </summary>
	public void F_PlayReveal(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		int icon = int.Parse(slotsDB.V_RevealIconIndex);
		foreach (int index in slotsDB.V_RevealList)
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ChangeIconPicAlpha, index, icon);
			slotsDB.F_SetIconIntByIndex(index, icon);
		}
		DelayCallBack(CallBackObj, CallBackFun);
	}

	/// <summary>
	/// WildPropMain_pre runs the wild prop's rounds over the reels and sends EndWildProp at the end.
	/// </summary>
	public void F_PlayWildProp(GameObject CallBackObj, string CallBackFun)
	{
		SetCallBack(CallBackObj, CallBackFun);
		CreateAnim(WildPropPre, Vector3.zero).GetComponent<WildPropMain_pre>().Init(gameObject);
	}

	void EndWildProp()
	{
		CallBack();
	}

	/// <summary>
	/// The middle big icon shown while the reels stop (Slots_5_3Pre waits for the call back).
	/// </summary>
	public void F_PlayMiddleBigIcon(GameObject CallBackObj, string CallBackFun)
	{
		F_PlayMiddleBigIconEff(CallBackObj, CallBackFun);
	}

	public void F_PlayMiddleBigIconEff(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		List<int> list = new List<int>();
		foreach (string s in m_ControlMgr.m_DBMgr.m_slotsDB.V_MiddleBigIconList)
		{
			list.Add(int.Parse(s));
		}
		PlayIconAnim(list);
		DelayCallBack(CallBackObj, CallBackFun);
	}

	/// <summary>
	/// A respin: the held cells of V_RespinAnim (column, then cells in the column) stay lit until
	/// CleanAllRespin. The first respin of a round sends Respin 1 (SlotsAndRewardMgr builds the
	/// respin bar and shows the start notice); each later one shows the respin count notice, whose
	/// close calls the caller back.
	/// </summary>
	public void F_PlayRespin(GameObject CallBackObj, string CallBackFun, bool IfThisSpin)
	{
		safeUseDB();
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		DestroyList(m_RespinList);
		foreach (int row in slotsDB.V_RespinAnim.Keys)
		{
			foreach (int i in slotsDB.V_RespinAnim[row])
			{
				GameObject obj = CreateAnimOnIcon(RespinPre, slotsDB.V_AddIconEachRow[row] + i);
				m_AnimList.Remove(obj);
				m_RespinList.Add(obj);
			}
		}
		if (IfThisSpin && !m_IfRespinStart)
		{
			m_IfRespinStart = true;
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.Respin, 1, null);
			DelayCallBack(CallBackObj, CallBackFun);
		}
		else
		{
			m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Respin, "1", CallBackObj, CallBackFun);
		}
	}

	/// <summary>
	/// The respin round is over: the holds go and Respin 0 removes the respin bar.
	/// </summary>
	public void CleanAllRespin()
	{
		DestroyList(m_RespinList);
		m_IfRespinStart = false;
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.Respin, 0, null);
	}

	/// <summary>
	/// The free-spin overlays on the cells of V_FreeSpinAniPos; a column with a long icon gets the
	/// long icon's overlay from its first cell.
	/// </summary>
	public void F_PlayFreeSpinAniAnim()
	{
		safeUseDB();
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		foreach (string s in slotsDB.V_FreeSpinAniPos.Split(','))
		{
			int index = int.Parse(s);
			int row = slotsDB.F_GetRowNum(index);
			int start = -1;
			if (slotsDB.F_GetExitsBigIconByRow(row) != -1)
			{
				start = slotsDB.F_GetExitsBigIconStartByRow(row);
			}
			GameObject obj = CreateAnim(FreeSpinAniPre, Vector3.zero);
			m_AnimList.Remove(obj);
			m_FreeSpinAniList.Add(obj);
			obj.GetComponent<FreeSpinAniAnim_pre>().F_Init(index, row, start);
		}
	}

	public void F_DesFreeSpinAniAnim()
	{
		DestroyList(m_FreeSpinAniList);
	}

	GameObject CreateAnim(GameObject Pre, Vector3 Pos)
	{
		GameObject obj = (GameObject)Instantiate(Pre);
		obj.transform.parent = transform;
		obj.transform.localPosition = new Vector3(Pos.x, Pos.y, -1);
		obj.transform.localScale = new Vector3(1, 1, 1);
		m_AnimList.Add(obj);
		return obj;
	}

	GameObject CreateAnimOnIcon(GameObject Pre, int IconIndex)
	{
		return CreateAnim(Pre, m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(IconIndex));
	}

	/// <summary>
	/// The icon's own animation on each cell.
	/// </summary>
	void PlayIconAnim(List<int> IconIndexList)
	{
		foreach (int index in IconIndexList)
		{
			int icon = m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(index);
			CreateAnimOnIcon(IconAnimPre, index).GetComponent<ICONAnim_pre>().InitICONAnim(icon, 0);
		}
	}

	/// <summary>
	/// The middle of a Size x Size block whose lowest cell of its first column is Start.
	/// </summary>
	Vector3 GetBlockPos(int Start, int Size)
	{
		SlotsMachineDB slotsDB = m_ControlMgr.m_DBMgr.m_slotsDB;
		int end = Start + (Size - 1) * slotsDB.V_IconEachRow[slotsDB.F_GetRowNum(Start)] + Size - 1;
		return (m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(Start) + m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(end)) / 2;
	}

	void ChangeIcon(int IconIndex, int IconId)
	{
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ChangeIconPic, IconIndex, IconId);
		m_ControlMgr.m_DBMgr.m_slotsDB.F_SetIconIntByIndex(IconIndex, IconId);
	}

	/// <summary>
	/// The "+amount" that floats up from the coins.
	/// </summary>
	void ShowBonus(float Bonus)
	{
		if (Bonus > 0)
		{
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdminFloat, Bonus, 0);
		}
	}

	void SetCallBack(GameObject CallBackObj, string CallBackFun)
	{
		safeUseDB();
		m_CallBackObj = CallBackObj;
		m_CallBackFun = CallBackFun;
	}

	void DelayCallBack(GameObject CallBackObj, string CallBackFun)
	{
		SetCallBack(CallBackObj, CallBackFun);
		m_DelayGo = 0;
		m_IfDelay = true;
	}

	void CallBack()
	{
		if (m_CallBackObj != null)
		{
			m_CallBackObj.SendMessage(m_CallBackFun);
		}
	}

	void DestroyList(List<GameObject> ObjList)
	{
		foreach (GameObject obj in ObjList)
		{
			if (obj != null)
			{
				Destroy(obj);
			}
		}
		ObjList.Clear();
	}
}
