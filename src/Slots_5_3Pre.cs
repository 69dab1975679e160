/*
 * Runs a five-column slot reel view. It builds each column's icon strip, starts the columns
 * rolling one after another, and stops them one at a time as results and stop reports arrive.
 * Control enters through StartSpin and HandleEventMsg. A slotsResultOk event starts the stop
 * chain: RowStartEnd increments m_RecvCount and calls StopRollRow for the next column, while
 * RowInEnd counts landed columns and sends SpinEnd once every column is down. Per-spin bonus and
 * scatter tallies decide when to start spotlight and speed-up animations, slow a column's stop and
 * switch sounds. Columns listed in V_ChangeIcon get Slots_Clone objects and have their icons
 * hidden. Layout values chosen in initAllRow are copied into the shared slots database.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Implements EventHandler so that HandleEventMsg receives every event registered in Start.
/// </summary>
public class Slots_5_3Pre : ViewBase, EventHandler {
	/// <summary>
	/// Picks the grid layout in initAllRow. Values 0 to 3 each set a layout; for any other value
	/// the switch sets nothing.
	/// </summary>
	public int SlotType = 0;//类型
	/// <summary>
	/// This default and the two below are overwritten by initAllRow for SlotType 0 to 3.
	/// </summary>
	int RowCount = 5;//行#
	int IconInRowCount = 3;//单行图标数量
	int m_AllIconCount = 15;//图标总数
	
	public GameObject RowImgPreObj;
	public SlotsRewardMgr SlotsReward;//自己需要
	
	/// <summary>
	/// One parent transform per column, indexed by column. Several methods index 0 to 4 directly,
	/// so at least five entries are needed.
	/// </summary>
	public Transform[] RowLists;
	/// <summary>
	/// Icon count of each column, filled by initAllRow. It is used to turn a flat icon index into a
	/// column and an in-column index.
	/// </summary>
	List<int> EachRow = new List<int>();
	
	public GameObject SlotClone;//变形符图标
	List<Slots_Clone> m_CloneScr = new List<Slots_Clone>();//变形符图标脚本
	
	/*******************滚动相关控制************************/
	int m_StartRow = 0;
	/// <summary>
	/// Index of the next column to stop. RowStartEnd increments it; IsSendEndMsg and the
	/// last-column clone path reset it to 0.
	/// </summary>
	int m_RecvCount = 0;//接受确认停止的行数
	/// <summary>
	/// Gap between later column starts in Update. It is also the wait before the first SpinEnd
	/// after setup.
	/// </summary>
	float m_DelayTime = 0.05f;
	/// <summary>
	/// Wait before the first column starts rolling.
	/// </summary>
	float m_DelayTimeOne = 0.1f;
	
	/// <summary>
	/// Once set, RowStartEnd stops continuing the stop chain, because StopAllRowRun already stopped
	/// every column at once.
	/// </summary>
	bool m_IsMoneyNotSpin = false;//钱不够
	
	/// <summary>
	/// Drives the staggered column starts in Update; StartRun sets it.
	/// </summary>
	bool m_IfWait = false;//等待滚动
	/// <summary>
	/// Set at the end of initAllRow so that Update sends one SpinEnd with parameter 1 shortly after
	/// setup.
	/// </summary>
	bool m_IfFirst = false;//初始第一次等待
	
	float m_WaitGo = 0;
	float m_FirstGo = 0;
	
	/*******************滚动相关控制end************************/
	
	
	/******************** 动画相关**************************/
	int m_bounsGOing = 0;//特殊动画开始次数
	/// <summary>
	/// Number of tallied columns holding a scatter. It is counted only when V_SpeedScattarNum is
	/// "0".
	/// </summary>
	int m_scatterGOing = 0;//通用动画开始次数
	/// <summary>
	/// Running total of scatter icons. It is summed only when V_SpeedScattarNum is not "0".
	/// </summary>
	int m_scatterNumGOing = 0;//通用动画图标数量
	
	/// <summary>
	/// Per-column bonus icon counts for the current result. Animation helpers zero an entry once
	/// that column has played.
	/// </summary>
	List<int> m_bonusList = new List<int>();//特殊动画图标控制
	List<int> m_scatterList = new List<int>();//通用动画图标开始时可能的数量
	/// <summary>
	/// Flat positions of scatter icons in scan order; entries 0 and 1 place the first and second
	/// spotlights.
	/// </summary>
	List<int> m_scatterPos = new List<int>();
	List<int> m_bonusPos = new List<int>();
	
	/// <summary>
	/// Passed to each strip's F_RecvEnd to make the column stop in its slowed, speed-up form. Stage
	/// 2 sets it and stage 3 clears it.
	/// </summary>
	bool m_ifStartBounsScatterEvent = false;//是否需要放入加速通用动画
	/// <summary>
	/// True only while the bonus stage-2 slowdown is active. The sound-only scatter stage 3 checks
	/// it before stopping plainly.
	/// </summary>
	bool m_ifStartBounsEvent = false;//是否需要放入加速特殊动画
	bool m_ifStartScatterEvent = false;
	/******************** 动画相关end**************************/
	
	
	/********************音效相关**************************/
	public AudioClip SpeedSoundDelayDef;//停转2、3列时播放音效当图标为scatter或bonus时；
	public AudioClip SpeedSoundStopDef;//停转5列
	AudioClip m_BonusScatterDelayAudio;
	AudioSource m_BonusScatterDelaySource;
	
	AudioClip m_NewSpeedAudio;//停转5列
	AudioSource m_NewSpeedSource;
	/********************音效相关 end**************************/
	
	/********************Clone相关**************************/
	bool m_CloneDelayStop = false;//是否要延迟滚动
	/// <summary>
	/// One-shot flag: the next StopRowRun hands m_CloneChangeIconID to the first strip's
	/// F_EndChangeIcon.
	/// </summary>
	bool m_CloneChangeIcon = false;//是否要延迟变化图标
	int m_CloneChangeIconID = -1;
	
	/// <summary>
	/// Set when the last column holds a clone. SpinEnd is then sent from the IconStopChangeClone
	/// handler instead of IsSendEndMsg.
	/// </summary>
	bool m_Clone5To4 = false;//是否clone在第5列
	
	/// <summary>
	/// Column number plus one whose icons RowInEnd hides and clones once that column lands; 0 means
	/// none.
	/// </summary>
	int m_CloneHide = 0;//是否要隐藏元素
	/********************Clone相关 end**************************/
	
	AudioClip m_LockWildAudio;//连线wild音效
	AudioClip m_FreeSpinWildAudio;//freeSpinwild音效
	
	/// <summary>
	/// One-shot flag that makes the next StopRowRun use a plain F_RecvEnd(false) stop instead of
	/// the bounce or slowdown choice.
	/// </summary>
	bool m_AfterClone = false;
	
	/// <summary>
	/// Together with the two fields below, this delays CleanAllCloneObj by just over
	/// m_CloneDelayTime seconds in Update.
	/// </summary>
	bool m_CleanAllCloneObjDelay = false;
	float m_CloneDelayGo = 0;
	float m_CloneDelayTime = 0.5f;
	
	AudioClip m_RespinAudio;//respin
	
	/// <summary>
	/// Set by the SpinStop event. StopRollRow then stops columns at once (Type 3), skips speed-up
	/// logic, and clears the flag after the last column.
	/// </summary>
	bool m_IfSpinStop = false;
	
	
	/******************** 动画相关**************************/
	public GameObject speedUpAnim_pre;
	/// <summary>
	/// One speed-up animation object per column, created in Start in column order, so index equals
	/// column.
	/// </summary>
	List<SpeedUpAnim_pre> ScatterspeedUpList = new List<SpeedUpAnim_pre>();
	
	/********************开场roll共享聚光灯**************************/
	public GameObject FirstSpeedUpAnim_pre;//聚光灯
	/// <summary>
	/// Spotlight objects for scatters. Start creates two per configured type, matching pos 0 and 1
	/// in CreateFirstFreeSpinAniObj.
	/// </summary>
	List<firstSpeedUpAnim_pre> FirstSpeedUpAnimList = new List<firstSpeedUpAnim_pre>();//第一个聚光灯队列
	List<firstSpeedUpAnim_pre> FirstSpeedUpAnimList2 = new List<firstSpeedUpAnim_pre>();//第二个聚光灯队列
	List<firstSpeedUpAnim_pre> FirstSpeedUpAnimList3 = new List<firstSpeedUpAnim_pre>();//第三个聚光灯队列
	/// <summary>
	/// Per-spin one-shot flags, so each spotlight starts at most once per result;
	/// initScatterBonusCount resets them.
	/// </summary>
	bool m_ifFirstAnim = true;
	bool m_ifSecondAnim = true;
	
	bool m_ifFirstAnim2 = true;
	bool m_ifSecondAnim2 = true;
	
	/// <summary>
	/// Stage flags for scatter (1 to 3) and bonus (1 to 3) in StopRollRow. Each stage is taken at
	/// most once per result.
	/// </summary>
	bool m_ScattarGet1 = false;
	bool m_ScattarGet2 = false;
	bool m_ScattarGet3 = false;
	
	bool m_BonusGet1 = false;
	bool m_BonusGet2 = false;
	bool m_BonusGet3 = false;
	/********************开场roll共享聚光灯 end**************************/
	/******************** 动画相关end**************************/
	

	void initRespinSound(){
		if(m_RespinAudio == null){
			string ResPackName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
			
			if(m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(ResPackName, "RespinTrigger") != null){
				m_RespinAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(ResPackName, "RespinTrigger");
			}
		}
	}
	
	/// <summary>
	/// Plays only when the effects setting is non-zero.
	/// </summary>
	void PlayRespinSound(){
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0) {
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_RespinAudio, false);
		}
	}
	
	
	
	/// <summary>
	/// initAllRow runs here, so the layout, the database values and the strips exist before Start
	/// builds per-column objects from RowCount.
	/// </summary>
	void Awake(){
		safeUseDB();
		initAllRow();
	}
	
	/// <summary>
	/// Registers for events, loads optional sounds when their names are configured, and pre-builds
	/// the per-column speed-up objects and two spotlights per configured spotlight type.
	/// </summary>
	void Start () {
		RegisterEventHandle(EM_GAMEEVENT.slotsResultOk, this);//最后红利出来开始处理滚动；
		RegisterEventHandle(EM_GAMEEVENT.StartPlayIconAnim, this);//中奖图标开始放大；
		RegisterEventHandle(EM_GAMEEVENT.EndPlayIconAnim, this);//中奖图标放大过程结束，所有图标复原；
		RegisterEventHandle(EM_GAMEEVENT.EndFreeSpin, this);
		RegisterEventHandle(EM_GAMEEVENT.SpinEnd, this);
		RegisterEventHandle(EM_GAMEEVENT.IconStopChangeClone, this);
		RegisterEventHandle(EM_GAMEEVENT.StartClone, this);
		RegisterEventHandle(EM_GAMEEVENT.ChangeIconPic, this);
		RegisterEventHandle(EM_GAMEEVENT.ChangeIconPicAlpha, this);
		RegisterEventHandle(EM_GAMEEVENT.PropWildAnim, this);
        RegisterEventHandle(EM_GAMEEVENT.SpinStop, this);
        
		if(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpAnimName != string.Empty
		   ||ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpSoundName != string.Empty){
			initSoundEff();
			initNewSpeedSoundEff();
		}
		
		if(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_LockWildSound != string.Empty) {
			InitLockWildSoundEff();
		}
		if(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_FreespinWildSound != string.Empty) {
			InitFreeSpinWildSoundEff();
		}
		if(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_Respin != string.Empty){
			initRespinSound();
		}
	
		/********************开场roll共享聚光灯初始化**************************/
		for(int i=0; i<RowCount; i++){
			CreateFreeSpinAniObjFirst(i);
		}
		//特殊Scatter图标覆盖
		if(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstSpeedUpAnimName != string.Empty){
			CreateFirstFreeSpinAniObjFirst();
			CreateFirstFreeSpinAniObjFirst();
		}
		//特殊bonus图标覆盖
		if(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstSpeedUpAnimName2 != string.Empty){
			CreateFirstFreeSpinAniObjFirst(1);
			CreateFirstFreeSpinAniObjFirst(1);
		}
		//统一覆盖
		if(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinIconName != string.Empty){
			CreateFirstFreeSpinAniObjFirst(2);
			CreateFirstFreeSpinAniObjFirst(2);
		}
		/********************开场roll共享聚光灯初始化end**************************/
		
	}
	
	/// <summary>
	/// Only sets up the staggered start; Update starts the columns over the following frames.
	/// </summary>
	public void StartSpin(){//调用之后开始滚动
		StartRun();
	}
	
	/// <summary>
	/// Dispatches registered events; the Parameter1 and Parameter2 casts assume int payloads for
	/// the icon events.
	/// </summary>
	public void HandleEventMsg(EM_GAMEEVENT EventId,object Parameter1,object Parameter2)
	{
		if(EventId==EM_GAMEEVENT.slotsResultOk)
		{
			// A new result clears any pending spin-stop request.
			m_IfSpinStop = false;
			
			// With no money, all five columns are stopped at once with Type 0, and
			// m_IsMoneyNotSpin keeps RowStartEnd from stopping them again one by one.
			if(m_ControlMgr.m_DBMgr.m_slotsDB.V_NotEnoughMoney){//如果没钱
				m_IsMoneyNotSpin = true;
				StopAllRowRun();
			}else{
				m_IsMoneyNotSpin = false;
				// When a middle big icon is configured and listed, SlotsReward plays it first and
				// calls MiddleBigIconShowEnd by name, which starts the same stop chain.
				if(m_ControlMgr.m_DBMgr.m_slotsDB.V_MiddleBigIcon!=string.Empty){
					if(m_ControlMgr.m_DBMgr.m_slotsDB.V_MiddleBigIconListCount>0){
						SlotsReward.F_PlayMiddleBigIcon(gameObject, "MiddleBigIconShowEnd");
					}else{
						StopRowRunCommon();
					}
				}else{
					StopRowRunCommon();
				}
			}
		}else if(EventId==EM_GAMEEVENT.SpinStop){
            m_IfSpinStop = true;
            StopBonusScatterEff();
        }else if(EventId==EM_GAMEEVENT.PropWildAnim){
			// A Parameter1 of zero skips the animation. Parameter2 is the flat icon index.
			if((int)Parameter1!=0){
				PropWildAnim((int) Parameter1, (int)Parameter2);
			}
		}
		//中奖图标开始放大
		else if(EventId==EM_GAMEEVENT.StartPlayIconAnim)
		{
			// Parameter1 is a flat icon index, mapped to a column by GetRowBySlotsIconIndex.
			HideIcon((int) Parameter1);
		}
		//中奖图标放大过程结束，所有图标复原
		else if(EventId==EM_GAMEEVENT.EndPlayIconAnim)
		{
			ShowIcon();
		}else if(EventId == EM_GAMEEVENT.EndFreeSpin||EventId == EM_GAMEEVENT.SpinEnd) {
			// Clears per-spin tallies only when speed-up animation or sound is configured; with
			// animation, the per-column speed-up objects are also stopped.
			if(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpAnimName != string.Empty){
				CleanAllBounsScatterValue();
				F_DesSpeedUpAnim();
			}else if(ViewBase.m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpSoundName != string.Empty){
				CleanAllBounsScatterValue();
			}
		}else if(EventId == EM_GAMEEVENT.IconStopChangeClone){
			// Parameter1 is the icon ID the clone turns into.
			m_CloneChangeIconID = (int)Parameter1;
			// Clone in the last column: RowStartEnd moves m_RecvCount past the last column into
			// StopRollRow's end branch. The last column's strips then get the final icon, and
			// SpinEnd is sent here because IsSendEndMsg skipped it.
			if(m_Clone5To4){
				RowStartEnd();
				StopCloneRun();
				m_RecvCount = 0;
				m_Clone5To4 = false;
				
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.SpinEnd, 0, null);		
				
			}else{
				// Otherwise, both one-shot flags make the next column's StopRowRun apply the
				// change icon with a plain stop.
				m_AfterClone = true;

				m_CloneChangeIcon = true;
				RowStartEnd();
			}
		}else if(EventId == EM_GAMEEVENT.StartClone){
			// Recounts bonus and scatter positions for the clone result without resetting the
			// stage flags.
			initClone();
		}else if(EventId == EM_GAMEEVENT.ChangeIconPic){
			ChangeIcon((int)Parameter1, (int)Parameter2);
		}else if(EventId == EM_GAMEEVENT.ChangeIconPicAlpha){
			ChangeIconAlpha((int)Parameter1, (int)Parameter2);
		}
	}
	
	/// <summary>
	/// Runs three independent timers: staggered column starts, the first SpinEnd after setup, and
	/// the delayed clone cleanup.
	/// </summary>
	void Update(){
		if(m_IfWait){
			m_WaitGo += Time.deltaTime;
			// Column 0 starts after 0.1s and columns 1 to 4 each 0.05s apart, so the fifth starts
			// about 0.3s after StartRun. The fixed 5 ends the wait.
			if(m_StartRow == 0){
				if(m_WaitGo>=m_DelayTimeOne){
					m_WaitGo = 0;
					StartRollRow();
					m_StartRow++;
				}
			}else{
				if(m_WaitGo>=m_DelayTime){
					m_WaitGo = 0;
					StartRollRow();
					m_StartRow++;
					
					if(m_StartRow == 5){
						//结束一开始等待 等待动画
						m_IfWait = false;
						m_StartRow = 0;
					}
				}
			}
		}
		
		
		// Fires once after initAllRow. The parameter 1 sets it apart from the SpinEnd with 0 sent
		// after real spins.
		if(m_IfFirst){
			m_FirstGo += Time.deltaTime;
			
			if(m_FirstGo >= m_DelayTime){
				m_FirstGo = 0;
				m_IfFirst = false;
				
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.SpinEnd, 1, null);		
			}
		}
		
		// The clone objects stay visible for just over 0.5s after the last column stops, then are
		// destroyed.
		if(m_CleanAllCloneObjDelay){
			m_CloneDelayGo += Time.deltaTime;
			if(m_CloneDelayGo>m_CloneDelayTime){
				m_CloneDelayGo = 0;
				m_CleanAllCloneObjDelay = false;
				CleanAllCloneObj();
			}
		}
	}
	
	/// <summary>
	/// Always stops the looping speed-up sound. With a clone in the last column, both the counter
	/// reset and SpinEnd are left to the IconStopChangeClone handler.
	/// </summary>
	void IsSendEndMsg(){
		StopBonusScatterEff();
		if(!m_Clone5To4){
		    m_RecvCount = 0;
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.SpinEnd, 0, null);
		}
	}
	
	/// <summary>
	/// Called by name through SlotsReward.F_PlayMiddleBigIcon after the big icon finishes.
	/// </summary>
	void MiddleBigIconShowEnd(){
		StopRowRunCommon();
	}
	
	/// <summary>
	/// Resets every per-spin stage flag and spotlight flag, then tallies the new result column by
	/// column into per-column counts and flat positions.
	/// </summary>
	void initScatterBonusCount(){
		m_ScattarGet1 = false;
		m_ScattarGet2 = false;
		m_ScattarGet3 = false;
		m_BonusGet1 = false;
		m_BonusGet2 = false;
		m_BonusGet3 = false;
		
		m_ifStartBounsScatterEvent = false;
		m_ifStartBounsEvent = false;
		/******************** 动画相关**************************/
		m_bonusList.Clear();
		m_scatterList.Clear();
		m_scatterPos.Clear();
		m_bonusPos.Clear();
		
		m_ifFirstAnim = true;
		m_ifSecondAnim = true;
		m_ifFirstAnim2 = true;
		m_ifSecondAnim2 = true;
		
		// Indices follow each column's own height from EachRow. The loop always runs over five
		// columns.
		int offset = 0;
		// Example: EachRow 3,4,5,4,3 gives offsets 0,3,7,12,16, so column 2 scans flat indices 7
		// to 11.
		for(int i=0; i<5; i++){
			m_bonusList.Add(0);
			m_scatterList.Add(0);
			for(int j=0; j<EachRow[i]; j++){
				// Icon codes 12 or 17 count toward the column's bonus tally.
				if(m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(offset+j)==12
				   ||m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(offset+j)==17){
					m_bonusList[i]++;
					m_bonusPos.Add(offset+j);
				}
				// The scatter code depends on V_TurntableType: 9 when it is set, otherwise 13.
				if(m_ControlMgr.m_DBMgr.m_slotsDB.V_TurntableType!=string.Empty){
					if(m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(offset+j)==9){
						m_scatterList[i]++;
						m_scatterPos.Add(offset+j);
					}
				}else{
					if(m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(offset+j)==13){
						m_scatterList[i]++;
						m_scatterPos.Add(offset+j);
					}
				}
			}
			offset += EachRow[i];
		}
		/******************** 动画相关end**************************/
	}
	
	/// <summary>
	/// Same tally as initScatterBonusCount, but each column's flat positions are
	/// i*IconInRowCount+j, for example 6 to 8 for column 2 when columns hold 3. Only code 13 counts
	/// as scatter here.
	/// </summary>
	void initClone(){
		/******************** 动画相关**************************/
		m_bonusList.Clear();
		m_scatterList.Clear();
		m_scatterPos.Clear();
		m_bonusPos.Clear();
		
		for(int i=0; i<5; i++){
			m_bonusList.Add(0);
			m_scatterList.Add(0);
			for(int j=0; j<IconInRowCount; j++){
				if(m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(i*IconInRowCount+j)==12
				   ||m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(i*IconInRowCount+j)==17){
					m_bonusList[i]++;
					m_bonusPos.Add(i*IconInRowCount+j);
				}
				if(m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(i*IconInRowCount+j)==13){
					m_scatterList[i]++;
					m_scatterPos.Add(i*IconInRowCount+j);
				}
			}
		}
		/******************** 动画相关end**************************/
	}
	
	/// <summary>
	/// Clears per-column lists and stage counters but keeps the flat position lists and stage
	/// flags. initScatterBonusCount resets those on the next result.
	/// </summary>
	void CleanAllBounsScatterValue(){
		m_ifStartBounsScatterEvent = false;
		m_ifStartBounsEvent = false;
		/******************** 动画相关**************************/
		m_bonusList.Clear();
		m_scatterList.Clear();
		m_bounsGOing = 0;
		m_scatterGOing = 0;
		m_scatterNumGOing = 0;
		/******************** 动画相关 end**************************/
	}
	
	/// <summary>
	/// Per-icon spacing values. m_RowPexW spaces icons in CreateRowImg; both values are copied into
	/// the database.
	/// </summary>
	int m_RowPexL;
	int m_RowPexW;
	/// <summary>
	/// Fixes the grid for SlotType, mirrors it into the database, creates one strip per column, and
	/// arms the first SpinEnd.
	/// </summary>
	void initAllRow(){
		//先判断是哪种轮盘
		switch(SlotType){
		case 0://3行5列
			RowCount = 5;
			IconInRowCount = 3;
			m_AllIconCount = 15;
			m_RowPexL = 184;
			m_RowPexW = 184;
			EachRow.Clear();
			EachRow.Add(3);
			EachRow.Add(3);
			EachRow.Add(3);
			EachRow.Add(3);
			EachRow.Add(3);
			
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Clear();
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(3);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(3);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(3);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(3);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(3);
			
			break;
		case 1://4行5列
			RowCount = 5;
			IconInRowCount = 4;
			m_AllIconCount = 20;
			m_RowPexL = 184;
			m_RowPexW = 138;
			EachRow.Clear();
			EachRow.Add(4);
			EachRow.Add(4);
			EachRow.Add(4);
			EachRow.Add(4);
			EachRow.Add(4);
			
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Clear();
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(4);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(4);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(4);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(4);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(4);
			
			break;
		case 2://5行5列
			RowCount = 5;
			IconInRowCount = 5;
			m_AllIconCount = 25;
			m_RowPexL = 184;
			m_RowPexW = 110;
			EachRow.Clear();
			EachRow.Add(5);
			EachRow.Add(5);
			EachRow.Add(5);
			EachRow.Add(5);
			EachRow.Add(5);
			
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Clear();
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(5);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(5);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(5);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(5);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(5);
			
			break;
		case 3://5行5列-3-4-5-4-3
			RowCount = 5;
			IconInRowCount = 5;
			m_AllIconCount = 19;
			m_RowPexL = 184;
			m_RowPexW = 110;
			EachRow.Clear();
			EachRow.Add(3);
			EachRow.Add(4);
			EachRow.Add(5);
			EachRow.Add(4);
			EachRow.Add(3);
			
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Clear();
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(3);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(4);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(5);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(4);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconEachRow.Add(3);
			
			break;
		default:
			break;
		}
		
		
		// Builds RowCount+1 running sums. For 3,4,5,4,3 this gives 0,3,7,12,16,19: entry j is
		// column j's first flat index, and the last entry is the total.
		int AddNum = 0;
		m_ControlMgr.m_DBMgr.m_slotsDB.V_AddIconEachRow.Clear();
		for(int j=0; j<=RowCount; j++){	
			m_ControlMgr.m_DBMgr.m_slotsDB.V_AddIconEachRow.Add(AddNum);
			if(j<EachRow.Count){
				AddNum+=EachRow[j];
			}
		}
		//C#向DB传参数
		m_ControlMgr.m_DBMgr.m_slotsDB.V_RowCount = RowCount;
		m_ControlMgr.m_DBMgr.m_slotsDB.V_IconInRowCount = IconInRowCount;
		m_ControlMgr.m_DBMgr.m_slotsDB.V_AllIconCount = m_AllIconCount;
		m_ControlMgr.m_DBMgr.m_slotsDB.V_RowPexL = m_RowPexL;
		m_ControlMgr.m_DBMgr.m_slotsDB.V_RowPexW = m_RowPexW;
		// Runs after the layout values are stored, since it may read them from the database.
		m_ControlMgr.m_DBMgr.m_RewardConfig.F_InitIconPos(SlotType);
		
		
		// One empty image list per column, keyed by column index.
		m_ControlMgr.m_DBMgr.m_slotsDB.V_Imgs.Clear();
		for(int j=0; j<RowCount; j++){//每行图片字典只添加行数Icon数量
			List<string> mImgs = new List<string>();
			m_ControlMgr.m_DBMgr.m_slotsDB.V_Imgs.Add(j, mImgs);
		}
		
		//初始化创建RowCount个_RowImg
		for(int i=0; i<RowCount; i++){
			CreateRowImg(RowLists[i], i, true);//图片排列从上到下方式生成
		}
		m_IfFirst = true;//模拟一次运行调用
	}
	
	/// <summary>
	/// Places a new strip. A first strip is centred at -W*(n-1)/2, for example -184 for 3 icons of
	/// 184. Any later strip sits at W*(3n+1)/2 above, for example 184*5 = 920.
	/// </summary>
	void CreateRowImg(Transform PanelObj, int rowNum, bool isFirst = false){
		float NowPos = 0;
		if(!isFirst){
			NowPos = m_RowPexW*((3*EachRow[rowNum]+1)/2f);
		}else{
			NowPos = -m_RowPexW*((EachRow[rowNum]-1)/2f);
		}
		GameObject obj = (GameObject)Instantiate(RowImgPreObj);
		obj.name = "rowImg_"+rowNum;
		obj.transform.parent = PanelObj;
		obj.transform.localPosition = new Vector3(0, NowPos, -1);//这边先生成-1再自己掉下来
		obj.transform.localScale = new Vector3(1, 1, 1);
		
		Slots_RowPre RowImg = obj.GetComponent<Slots_RowPre>();
		if(RowImg!=null)
		{
			// Lets the strip report back to this GameObject.
			RowImg.recvObj = gameObject;
			RowImg.F_InitImg(rowNum, isFirst, SlotType, NowPos);
		}
		else
		{
			Debug.LogError("创建单行图标元素时无法找到指定脚本！");
		}
	}
	
	/// <summary>
	/// Unhides every icon first, so icons hidden by win or clone effects do not roll hidden.
	/// </summary>
	void StartRun(){
		//先全部显示图标
		ShowAllRowIcon();
		
		m_IfWait = true;//让图片一行一行滚动
	}
	
	/// <summary>
	/// m_StartRow doubles as the column index; Update increments it after each start.
	/// </summary>
	void StartRollRow(){
		RunRowImg(RowLists[m_StartRow]);
	}
	
	/// <summary>
	/// Every strip under the column is started. The flag is true only during free spins when
	/// V_NoviceTips equals 1.
	/// </summary>
	void RunRowImg(Transform PanelObj){
		Slots_RowPre[] RowImgList = PanelObj.GetComponentsInChildren<Slots_RowPre>();	
		for(int i=0; i<RowImgList.Length; i++){
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0 &&
                m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1)
            {
                RowImgList[i].F_RunOut(true);
            }
            else 
            {
                RowImgList[i].F_RunOut(false);
            }
		}
	}
	
	/// <summary>
	/// Builds one clone object at the column's position. The last column is set up with -184 and
	/// its left neighbour, every other column with 184 and its right neighbour. The icon comes from
	/// V_ChangeIcon[index].
	/// </summary>
	void CreateClone(int index){
		GameObject obj = (GameObject)Instantiate(SlotClone);
		obj.name = "Clone_"+index;
		obj.transform.parent = transform;
		obj.transform.localScale = new Vector3(1, 1 ,1);
		
		if(index == RowCount-1){
			obj.transform.localPosition = RowLists[index].localPosition;
			Slots_Clone result = obj.GetComponent<Slots_Clone>();
			if(result!=null)
			{
				result.F_Init(-184, m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeIcon[index].ToString(), index-1);
				m_CloneScr.Add(result);
			}
		}else{
			obj.transform.localPosition = RowLists[index].localPosition;
			Slots_Clone result = obj.GetComponent<Slots_Clone>();
			if(result!=null)
			{
				result.F_Init(184, m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeIcon[index].ToString(), index+1);
				m_CloneScr.Add(result);
			}
		}
	}
	
	/// <summary>
	/// Destroys each clone GameObject, then empties the list so the next clone round starts fresh.
	/// </summary>
	void CleanAllCloneObj(){
		foreach(Slots_Clone obj in m_CloneScr){
			Destroy(obj.gameObject);
		}
		
		m_CloneScr.Clear();
	}
	
	/// <summary>
	/// Issues the stop for column m_RecvCount. Past the last column, it runs the end-of-spin clone
	/// cleanup and the final stage check instead.
	/// </summary>
	void StopRollRow(){
		if(m_RecvCount<RowCount){
			// A spin-stop request stops the column at once with no bounce and skips clone and
			// speed-up handling.
			if(m_IfSpinStop){
				StopRowRun(RowLists[m_RecvCount], 3);//直接停止无反弹
				return;
			}
			// A clone entry for this column delays its stop and records column+1 in m_CloneHide
			// for RowInEnd; on the last column it also sets m_Clone5To4.
			if(m_ControlMgr.m_DBMgr.m_slotsDB.V_Clone!=string.Empty){
				if(m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeIcon.ContainsKey(m_RecvCount)){
					m_CloneDelayStop = true;
					if(m_RecvCount == RowCount-1){
						m_Clone5To4 = true;
					}
					
					m_CloneHide = m_RecvCount+1;
				}
			}

			// Column 0 always stops normally. From column 1 on, the previous column's landed
			// result is tallied first and may advance a stage.
			if(m_RecvCount>0){ 
				if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpAnimName != string.Empty
					||m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpSoundName != string.Empty){
					EveryRowBonusScatterCount(m_RecvCount-1);
					
					// Bonus stages advance at most one per call. Example: bonus in columns 0 and
					// 2. Stopping column 1 takes stage 1. Stopping column 3 takes stage 2, which
					// animates columns 0 to 2 and slows column 3.
					if(!m_BonusGet1){
						if(m_bounsGOing == 1){
							m_BonusGet1 = true;
							if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstSpeedUpAnimName2 != string.Empty && m_ifFirstAnim2){
								m_ifFirstAnim2 = false;
								CreateFirstFreeSpinAniObj(0, m_bonusPos[0], 1);
							}
							
							StopRowRunSound(RowLists[m_RecvCount-1]);
						}
					}else if(!m_BonusGet2){
						if(m_bounsGOing == 2){
							m_BonusGet2 = true;
							
							if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstSpeedUpAnimName2 != string.Empty && m_ifSecondAnim2){
								m_ifSecondAnim2 = false;
								CreateFirstFreeSpinAniObj(1, m_bonusPos[1], 1);
							}
							
							StopRowRunSound(RowLists[m_RecvCount-1]);
							StartAllBeforeBounsAnim(m_RecvCount-1);
							
							m_ifStartBounsScatterEvent = true;
							m_ifStartBounsEvent = true;
						}
					}else{
						if(!m_BonusGet3){
							if(m_bounsGOing == 3){
								m_BonusGet3 = true;
								
								StopRowRunSound(RowLists[m_RecvCount-1]);
								EndBeforeBounsAnim(m_RecvCount-1);
								
								m_ifStartBounsScatterEvent = false;
								m_ifStartBounsEvent = false;
							}
						}
					}
					
					
					// When V_SpeedScattarNum is not "0", scatter stages follow the running icon
					// total instead of the column count.
					if(!m_ScattarGet1){
						if(m_scatterGOing == 1||(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedScattarNum!="0"&&m_scatterNumGOing>0)){
							if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpSoundName != string.Empty){
								// With speed-up sound configured, stage 1 is only taken for a
								// scatter in column 0, or during a bonus slowdown; otherwise the
								// column stops plainly and the stage stays open.
								if(m_RecvCount>1 && !m_ifStartBounsScatterEvent){
									StopRowRun(RowLists[m_RecvCount], 1);
									return;
								}
							}
							m_ScattarGet1 = true;
							if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstSpeedUpAnimName != string.Empty && m_ifFirstAnim){
								m_ifFirstAnim = false;
								CreateFirstFreeSpinAniObj(0, m_scatterPos[0]);
							}
							
							StopRowRunSound(RowLists[m_RecvCount-1]);
						}
					}else{
						if(!m_ScattarGet2){
							// Stage 2 in count mode fires when one more full column could reach
							// the target. Example: target "6" and columns of 3: a total of 2 gives
							// 5, not yet; a total of 3 gives 6, so it fires.
							if(m_scatterGOing == 2
							   ||(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedScattarNum!="0"&&(m_scatterNumGOing+IconInRowCount)>=int.Parse(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedScattarNum))){
								if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpSoundName != string.Empty){
									if(m_RecvCount>2 && !m_ifStartBounsScatterEvent){
										StopRowRun(RowLists[m_RecvCount], 1);
										return;
									}
								}
								
								// During retrigger-capable free spins, if V_NewFreeSpin is
								// positive and the remaining spins are at least that many, the
								// column stops plainly without slowdown. Example: Left 8, new 5,
								// difference 3.
								if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinRetrigger != string.Empty){//如果是自由之上，2个scatter直接进入judge
									int newFreeSpin = m_ControlMgr.m_DBMgr.m_slotsDB.V_NewFreeSpin;
									int Left = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum;
									
									if(newFreeSpin>0&&Left-newFreeSpin>=0){//如果是2个scatter
										StopRowRun(RowLists[m_RecvCount], 1);
										return;
									}else{
										m_ifStartBounsScatterEvent = true;
									}
								}else{
									m_ifStartBounsScatterEvent = true;
								}
								
								m_ScattarGet2 = true;
								// The second spotlight needs at least two recorded scatter
								// positions.
								if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstSpeedUpAnimName != string.Empty && m_ifSecondAnim && m_scatterPos.Count>1){
									m_ifSecondAnim = false;
									CreateFirstFreeSpinAniObj(1, m_scatterPos[1]);
								}
								
								StopRowRunSound(RowLists[m_RecvCount-1]);
								StartAllBeforeScatterAnim(m_RecvCount-1);
							}
						}else{
							if(!m_ScattarGet3){
								// Stage 3 animates the completing column and ends the slowdown.
								if(m_scatterGOing == 3||(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedScattarNum!="0"&&m_scatterNumGOing>=int.Parse(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedScattarNum))){
									m_ScattarGet3 = true;
									
									StopRowRunSound(RowLists[m_RecvCount-1]);
									EndBeforeScatterAnim(m_RecvCount-1);
									
									m_ifStartBounsScatterEvent =false;
								}
								// Whether or not stage 3 was just taken, with speed-up sound and
								// no bonus slowdown, the column stops plainly and skips the respin
								// branch below.
								if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpSoundName != string.Empty){
									if(!m_ifStartBounsEvent){
										m_ifStartBounsScatterEvent =false;
										StopRowRun(RowLists[m_RecvCount], 1);
										return;
									}
								}
							}
						}
					}
				}

				// Any V_RespinNum other than -1 gives each later column a double bounce and starts
				// its speed-up object. The respin sound plays only when the value is 2 and column
				// 1 is stopping.
				if(m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum != -1){
					if(m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum == 2&&m_RecvCount == 1){
						PlayRespinSound();
					}
					StopRowRun(RowLists[m_RecvCount], 2);//回弹一下
					CreateFreeSpinAniObj(m_RecvCount, true);
				}else{
					StopRowRun(RowLists[m_RecvCount], 1);//回弹一下
				}
			}else{
				StopRowRun(RowLists[m_RecvCount], 1);//回弹一下
			}
		}else{
			// After the last column, any clone round schedules object cleanup and unhides icons.
			// Under a spin stop, a column 4 entry re-raises IconStopChangeClone with its value.
			if(m_ControlMgr.m_DBMgr.m_slotsDB.V_Clone!=string.Empty){
				if(m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeIcon.Count>0){
					m_CloneHide = 0;
					m_CleanAllCloneObjDelay = true;
					ShowIcon();
					//重置变形符的数据；
					
					if(m_IfSpinStop){
						if(m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeIcon.ContainsKey(4)){	
							m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.IconStopChangeClone, m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeIcon[4], null);
						}
					}
				}
			}
			
			if(m_IfSpinStop){
				m_IfSpinStop = false;
				return;
			}
			
			// Tallies the last column so the scatter and bonus stage 3 can still close on it.
			if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpAnimName != string.Empty
				||m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpSoundName != string.Empty){
				EveryRowBonusScatterCount(m_RecvCount-1);
				
				if(!m_ScattarGet3){
					if(m_scatterGOing == 3||(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedScattarNum!="0"&&m_scatterNumGOing>=int.Parse(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedScattarNum))){
						if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpSoundName != string.Empty){
							if(m_RecvCount>3 && m_RecvCount<RowCount){
								StopRowRun(RowLists[m_RecvCount], 1);
								return;
							}
						}
						
						m_ScattarGet3 = true;
						
						StopRowRunSound(RowLists[m_RecvCount-1]);
						EndBeforeScatterAnim(m_RecvCount-1);
						
						m_ifStartBounsScatterEvent =false;
					}
				}
				if(!m_BonusGet3){
					if(m_bounsGOing == 3){
						m_BonusGet3 = true;
						
						StopRowRunSound(RowLists[m_RecvCount-1]);
						EndBeforeBounsAnim(m_RecvCount-1);
						
						m_ifStartBounsScatterEvent = false;
					}
				}
			}

		}
	}
	
	/// <summary>
	/// When m_RecvCount is 2, stops columns 1 and 2 together; otherwise only the current column.
	/// </summary>
	void StopRollRow2(){
		if(m_RecvCount == 2){
			StopRowRun(RowLists[m_RecvCount-1], 1);//回弹一下
			StopRowRun(RowLists[m_RecvCount], 1);//回弹一下
		}else{
			StopRowRun(RowLists[m_RecvCount], 1);//回弹一下
		}
	}
	
	/// <summary>
	/// Adds the column at index to the running tallies. The Count checks skip the column when the
	/// lists were cleared by an end event.
	/// </summary>
	void EveryRowBonusScatterCount(int index){
		// With V_NoBonusSpeed set, bonus columns are never counted, so bonus stages never advance.
		if(m_ControlMgr.m_DBMgr.m_slotsDB.V_NoBonusSpeed != string.Empty){
			
		}else{
			if(m_bonusList.Count>index&&m_bonusList[index]>0){
				m_bounsGOing++;
			}	
		}
		
		if(m_scatterList.Count>index){
			if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedScattarNum!="0"){
				m_scatterNumGOing += m_scatterList[index];
			}else{
				if(m_scatterList[index]>0){
					m_scatterGOing++;	
				}
			}
		}
		
	}
	
	
	/// <summary>
	/// Gives every strip of the last column the final clone icon ID.
	/// </summary>
	void StopCloneRun(){
		Slots_RowPre[] RowImgList = RowLists[RowCount-1].GetComponentsInChildren<Slots_RowPre>();	
		for(int i=0; i<RowImgList.Length; i++){
			RowImgList[i].F_RealEndChangeIcon(m_CloneChangeIconID);
		}
	}
	//Type 0 不反弹 1正常 2回弹2次 3直接停止
	void StopRowRun(Transform PanelObj, int Type, bool ifDelay = false){
		Slots_RowPre[] RowImgList = PanelObj.GetComponentsInChildren<Slots_RowPre>();
		if(Type == 0){
			for(int i=0; i<RowImgList.Length; i++){
				RowImgList[i].F_RecvEnd(false);
			}
		}else if(Type == 3){
			for(int i=0; i<RowImgList.Length; i++){
				RowImgList[i].F_RecvEnd(false, true);
			}
		}else{
			for(int i=0; i<RowImgList.Length; i++){
				if(m_CloneDelayStop){
					m_CloneDelayStop = false;
					RowImgList[i].F_RecvEndDelay();
				}
				if(m_CloneChangeIcon){
					m_CloneChangeIcon = false;
					RowImgList[i].F_EndChangeIcon(m_CloneChangeIconID);
				}
				if(m_AfterClone){
					m_AfterClone = false;
					RowImgList[i].F_RecvEnd(false);
				}else{
					if(Type == 2){
						RowImgList[i].F_RecvEnd(true);
					}else{
						
						if(ifDelay){
							RowImgList[i].F_RecvEnd(m_ifStartBounsScatterEvent, false, true);
						}else{
							RowImgList[i].F_RecvEnd(m_ifStartBounsScatterEvent);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Switches every strip of the given column to its speed-change sound; called on the column
	/// that just advanced a stage.
	/// </summary>
	void StopRowRunSound(Transform PanelObj){
		Slots_RowPre[] RowImgList = PanelObj.GetComponentsInChildren<Slots_RowPre>();
		for(int i=0; i<RowImgList.Length; i++){
			RowImgList[i].F_ChangeSpeedSound();
		}
	}
	
	/// <summary>
	/// Adds a new strip for the column above the view (isFirst false).
	/// </summary>
	void RowLevelOutEnd(int rowNum){
		CreateRowImg(RowLists[rowNum], rowNum);
	}
	/******************** 动画相关**************************/
	//为开始时满足一次increase或者一次bonus的情况进行动画的播放，例如scatter+bonus+scatter；
	//有bonus需要播放bonus和scatter动画
	void StartAllBeforeBounsAnim(int index){
		for(int i=0; i<=index; i++){
			if(m_bonusList[i]>0){
				m_bonusList[i] = 0;
				CreateFreeSpinAniObj(i);
			}
		}
	}
	
	/// <summary>
	/// Same as the bonus version for scatters, but skipped completely under the free-spin retrigger
	/// condition used in StopRollRow.
	/// </summary>
	void StartAllBeforeScatterAnim(int index){
		if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinRetrigger != string.Empty){
			int newFreeSpin = m_ControlMgr.m_DBMgr.m_slotsDB.V_NewFreeSpin;
			int Left = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum;
			if(newFreeSpin>0&&Left-newFreeSpin>=0){
				return;
			}
		}
		for(int i=0; i<=index; i++){
			if(m_scatterList[i]>0){
				m_scatterList[i] = 0;
				CreateFreeSpinAniObj(i, true);
			}	
		}
	}
	
	/// <summary>
	/// Single-column variant. The bonus part always runs; only the scatter part is skipped under
	/// the retrigger condition.
	/// </summary>
	void StartBeforeBounsScatterAnim(int index){
		if(m_bonusList[index]>0){
			m_bonusList[index] = 0;
			CreateFreeSpinAniObj(index);
		}
		if(m_scatterList[index]>0){
			if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinRetrigger != string.Empty){
				int newFreeSpin = m_ControlMgr.m_DBMgr.m_slotsDB.V_NewFreeSpin;
				int Left = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum;
				if(newFreeSpin>0&&Left-newFreeSpin>=0){
					return;
				}
			}
			m_scatterList[index] = 0;
			CreateFreeSpinAniObj(index, true);
		}
	}
	
	/// <summary>
	/// Unlike the stage-2 helper, this leaves the column's count unchanged.
	/// </summary>
	void EndBeforeBounsAnim(int index){
		if(m_bonusList[index] > 0){
			CreateFreeSpinAniObj(index);
		}
	}
	
	void EndBeforeScatterAnim(int index){
		if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinRetrigger != string.Empty){
			int newFreeSpin = m_ControlMgr.m_DBMgr.m_slotsDB.V_NewFreeSpin;
			int Left = m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum;
			if(newFreeSpin>0&&Left-newFreeSpin>=0){
				return;
			}
		}
		if(m_scatterList[index] > 0){
			m_scatterList[index] = 0;
			CreateFreeSpinAniObj(index, true);
		}
	}
	
	/// <summary>
	/// Stops every per-column speed-up object; the objects are kept for the next spin.
	/// </summary>
	public void F_DesSpeedUpAnim(){
		CleanAllSpeedUpObj();
	}
	/******************** 动画相关end**************************/
	
	/******************** 旧的动画**************************/
	void CreateFreeSpinAniObj(int rowNum, bool ifScatter = false){
		ScatterspeedUpList[rowNum].F_StartAnim();
	}
	
	/// <summary>
	/// Builds a per-column speed-up object at the view origin. Start calls it for columns 0 upward,
	/// so the list index equals rowNum.
	/// </summary>
	void CreateFreeSpinAniObjFirst(int rowNum){
		GameObject obj = (GameObject)Instantiate(speedUpAnim_pre);
		obj.name = "speedUp"+rowNum;
		obj.transform.parent = transform;
		obj.transform.localPosition = new Vector3(0, 0, 0);
		obj.transform.localScale = new Vector3(1, 1, 1);
		
		SpeedUpAnim_pre result = obj.GetComponent<SpeedUpAnim_pre>();
		if(result!=null)
		{
			result.F_Init(rowNum);
		}
		else
		{
			Debug.LogError("没有找到FreeSpinAni动画");
		}
		ScatterspeedUpList.Add(result);
	}
	
	/// <summary>
	/// Type 0 goes to the scatter spotlight list, type 1 to the bonus list, and any other value to
	/// the free-spin list. z is -10 to sit in front of the strips.
	/// </summary>
	void CreateFirstFreeSpinAniObjFirst(int type=0){
		GameObject obj = (GameObject)Instantiate(FirstSpeedUpAnim_pre);
		obj.name = "speedUp";
		obj.transform.parent = transform;
		obj.transform.localPosition = new Vector3(0, 0, -10);
		obj.transform.localScale = new Vector3(1, 1, 1);
		
		firstSpeedUpAnim_pre result = obj.GetComponent<firstSpeedUpAnim_pre>();
		if(result!=null)
		{
			result.F_Init(type);
		}
		else
		{
			Debug.LogError("没有找到FreeSpinAni动画");
		}
		
		if(type == 0){
			FirstSpeedUpAnimList.Add(result);
		}else if(type == 1){
			FirstSpeedUpAnimList2.Add(result);
		}else{
			FirstSpeedUpAnimList3.Add(result);
		}
	}
	
	/// <summary>
	/// pos selects the first or second spotlight and PosNum is a flat icon index. Type 0 uses the
	/// free-spin spotlights while in free spins when V_FreeSpinIconName is configured.
	/// </summary>
	void CreateFirstFreeSpinAniObj(int pos, int PosNum, int type=0){
		if(type == 0){
			if(m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinIconName!=string.Empty && m_ControlMgr.m_DBMgr.m_slotsDB.V_InFreeSpin){
				FirstSpeedUpAnimList3[pos].StartAnim(PosNum);
			}else{
				FirstSpeedUpAnimList[pos].StartAnim(PosNum);
			}
		}else{
			FirstSpeedUpAnimList2[pos].StartAnim(PosNum);
		}
	}
	
	/// <summary>
	/// Stops, but does not destroy, every per-column speed-up object.
	/// </summary>
	void CleanAllScatterSpeedUpObj(){
		if(ScatterspeedUpList.Count>0){
            for (int i = 0; i < ScatterspeedUpList.Count; i++)
            {
				ScatterspeedUpList[i].F_StopAnim();
			}
        }
	}
	
	void CleanAllSpeedUpObj(){
		if(ScatterspeedUpList.Count>0){
			for (int i = 0; i < ScatterspeedUpList.Count; i++)
			{
				ScatterspeedUpList[i].F_StopAnim();
			}
		}
	}
	/******************** 旧的动画end**************************/
	void StopRowRunCommon(){
		if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpAnimName != string.Empty
		   	||m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedUpSoundName != string.Empty){
			initScatterBonusCount();
		}
		StopRollRow();
	}
	/// <summary>
	/// Stops all five columns at once with Type 0.
	/// </summary>
	void StopAllRowRun(){
		StopRowRun(RowLists[0], 0);
		StopRowRun(RowLists[1], 0);
		StopRowRun(RowLists[2], 0);
		StopRowRun(RowLists[3], 0);
		StopRowRun(RowLists[4], 0);
	}
	/// <summary>
	/// Columns that have landed this spin; reset when the end message goes out.
	/// </summary>
	int m_StopRowNum = 0;
	/// <summary>
	/// Called as each column lands. For the column marked in m_CloneHide, it creates that column's
	/// clone and hides three fixed flat positions, for example 6, 7 and 8 when m_CloneHide is 3.
	/// </summary>
	void RowInEnd(int rowNum){
		m_StopRowNum++;
		if(m_CloneHide==1+rowNum&&m_CloneHide!=0){
			if(m_CloneHide == 1){
				CreateClone(0);
				
				HideIconSpec(0);
				HideIconSpec(1);
				HideIconSpec(2);
			}else if(m_CloneHide == 2){
				CreateClone(1);
				
				HideIconSpec(3);
				HideIconSpec(4);
				HideIconSpec(5);
			}else if(m_CloneHide == 3){
				
				// When the clone is in column 2 and V_SpeedFiveSoundName is set, the slowdown flag
				// is cleared here.
				if(m_ControlMgr.m_DBMgr.m_slotsDB.V_SpeedFiveSoundName != string.Empty){
					m_ifStartBounsScatterEvent = false;
					if(m_ifStartScatterEvent){
						CleanAllScatterSpeedUpObj();
					}
				}
				
				CreateClone(2);
				
				
				HideIconSpec(6);
				HideIconSpec(7);
				HideIconSpec(8);
			}else if(m_CloneHide == 4){
				CreateClone(3);
				
				HideIconSpec(9);
				HideIconSpec(10);
				HideIconSpec(11);				
			}else if(m_CloneHide == 5){
				CreateClone(4);
				
				HideIconSpec(12);
				HideIconSpec(13);
				HideIconSpec(14);
			}else{
				
			}
			m_CloneHide = 0;
		}
		
		// Ends the spin only after every stop has been issued and every column has landed, either
		// with the last column landing last or with m_RecvCount at least 5.
		if(m_RecvCount>=RowCount&&rowNum == RowCount-1&&m_StopRowNum>=RowCount){
			IsSendEndMsg();
			m_StopRowNum = 0;
		}else if(m_RecvCount>=5&&m_StopRowNum>=RowCount){
			IsSendEndMsg();
			m_StopRowNum = 0;
		}
	}
	
	/// <summary>
	/// Advances to the next column, and continues the stop chain unless every column was already
	/// stopped for lack of money.
	/// </summary>
	void RowStartEnd(){
		m_RecvCount++;
		
		if(!m_IsMoneyNotSpin){
			StopRollRow();
		}
	}
	
	/// <summary>
	/// Asks every strip in all five columns to refresh its icons.
	/// </summary>
	public void F_RefrushAllIcon(){
		RefrushIcon(RowLists[0]);
		RefrushIcon(RowLists[1]);
		RefrushIcon(RowLists[2]);
		RefrushIcon(RowLists[3]);
		RefrushIcon(RowLists[4]);
	}
	
	void RefrushIcon(Transform PanelObj){
		Slots_RowPre[] RowImgList = PanelObj.GetComponentsInChildren<Slots_RowPre>();	
		for(int i=0; i<RowImgList.Length; i++){
			RowImgList[i].F_RefrushIcon();
		}
	}
	
	/// <summary>
	/// Like HideIcon, but uses the strip's F_HideIconByIndexSpec.
	/// </summary>
	void HideIconSpec(int IconIndex){
		int RowIconIndex = 0;
		Transform PanelObj = GetRowBySlotsIconIndex(IconIndex, out RowIconIndex);
		
		SetSlotsIconStateSpec(PanelObj, RowIconIndex);
	}
	
	void HideIcon(int IconIndex){
		int RowIconIndex = 0;
		Transform PanelObj = GetRowBySlotsIconIndex(IconIndex, out RowIconIndex);
		
		SetSlotsIconState(PanelObj, RowIconIndex);
	}
	
	void ChangeIcon(int IconIndex, int Result){
		int RowIconIndex = 0;
		Transform PanelObj = GetRowBySlotsIconIndex(IconIndex, out RowIconIndex);
		
		ChangeSlotsIconPic(PanelObj, RowIconIndex, Result);
	}
	void PropWildAnim(int TimesIndex, int IconIndex){
		int RowIconIndex = 0;
		Transform PanelObj = GetRowBySlotsIconIndex(IconIndex, out RowIconIndex);
		
		StartPropWildAnim(PanelObj, RowIconIndex, TimesIndex);
	}
	void ChangeIconAlpha(int IconIndex, int Result){
		int RowIconIndex = 0;
		Transform PanelObj = GetRowBySlotsIconIndex(IconIndex, out RowIconIndex);
		
		ChangeSlotsIconPicAlpha(PanelObj, RowIconIndex, Result);
	}
	
	/// <summary>
	/// Unhides every icon in all five columns; -1 selects the show-all path in SetSlotsIconState.
	/// </summary>
	void ShowIcon(){
		ShowAllRowIcon();
	}
	
	void ShowAllRowIcon(){
		SetSlotsIconState(RowLists[0], -1);
		SetSlotsIconState(RowLists[1], -1);
		SetSlotsIconState(RowLists[2], -1);
		SetSlotsIconState(RowLists[3], -1);
		SetSlotsIconState(RowLists[4], -1);
	}
	
	/// <summary>
	/// An index of -1 shows all hidden icons; any other value is an in-column index to hide.
	/// </summary>
	void SetSlotsIconStateSpec(Transform PanelObj, int IconIndex){
		Slots_RowPre[] RowImgList = PanelObj.GetComponentsInChildren<Slots_RowPre>();		
		for(int i=0; i<RowImgList.Length; i++){
			if(IconIndex!=-1){
				RowImgList[i].F_HideIconByIndexSpec(IconIndex);
			}else{
				RowImgList[i].F_ShowHideIcon();
			}
		}
	}
	
	void SetSlotsIconState(Transform PanelObj, int IconIndex){
		Slots_RowPre[] RowImgList = PanelObj.GetComponentsInChildren<Slots_RowPre>();		
		for(int i=0; i<RowImgList.Length; i++){
			if(IconIndex!=-1){
				RowImgList[i].F_HideIconByIndex(IconIndex);
			}else{
				RowImgList[i].F_ShowHideIcon();
			}
		}
	}
	
	/// <summary>
	/// An index of -1 does nothing here.
	/// </summary>
	void ChangeSlotsIconPic(Transform PanelObj, int IconIndex, int Result){
		Slots_RowPre[] RowImgList = PanelObj.GetComponentsInChildren<Slots_RowPre>();		
		for(int i=0; i<RowImgList.Length; i++){
			if(IconIndex!=-1){
				RowImgList[i].F_ChangeIconPicByIndex(IconIndex, Result);
			}else{
				
			}
		}
	}
	
	void StartPropWildAnim(Transform PanelObj, int IconIndex, int Result){
		Slots_RowPre[] RowImgList = PanelObj.GetComponentsInChildren<Slots_RowPre>();		
		for(int i=0; i<RowImgList.Length; i++){
			if(IconIndex!=-1){
				RowImgList[i].F_StartPropWildAnim(IconIndex, Result);
			}else{
				
			}
		}
	}
	
	void ChangeSlotsIconPicAlpha(Transform PanelObj, int IconIndex, int Result){
		Slots_RowPre[] RowImgList = PanelObj.GetComponentsInChildren<Slots_RowPre>();		
		for(int i=0; i<RowImgList.Length; i++){
			if(IconIndex!=-1){
				RowImgList[i].F_ChangeIconPicByIndexAlpha(IconIndex, Result);
			}else{
				
			}
		}
	}
	
	/// <summary>
	/// Walks the running column totals. Example: EachRow 3,4,5,4,3 and index 9: the totals 3, 7, 12
	/// place it in column 2 at 9-7 = 2. An index past the total returns column 0 with the index
	/// unchanged.
	/// </summary>
	Transform GetRowBySlotsIconIndex(int iconIndex, out int rowIconIndex){
		int addnum = 0;
		for(int i = 0; i < RowCount; i++)
    	{
        	addnum+=EachRow[i];
            if(iconIndex < addnum )
           	{
            	rowIconIndex = iconIndex-(addnum-EachRow[i]);
                return RowLists[i];
            }
        }

        rowIconIndex = iconIndex;
        return RowLists[0];
	}
	
	/****************************WildSound********************************************/
	void InitLockWildSoundEff(){
		string ResPackName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		
		m_LockWildAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(ResPackName, m_ControlMgr.m_DBMgr.m_slotsDB.V_LockWildSound);
	}
	
	void InitFreeSpinWildSoundEff(){
		string ResPackName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		
		m_FreeSpinWildAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(ResPackName, m_ControlMgr.m_DBMgr.m_slotsDB.V_FreespinWildSound);
	}
	
	/// <summary>
	/// Plays only when the effects setting is non-zero.
	/// </summary>
	public void PlayLockWildEff(){
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0) {
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_LockWildAudio, false);
		}
	}
	
	public void PlayFreeSpinWildEff(){
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0) {
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_FreeSpinWildAudio, false);
		}
	}
	/****************************WildSound********************************************/
	/****************************SpeedUpSound********************************************/
	void initSoundEff(){
		string ResPackName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		if(m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(ResPackName, "SpcSpeedUp")) {
			m_BonusScatterDelayAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(ResPackName, "SpcSpeedUp");
		} else {
			m_BonusScatterDelayAudio = SpeedSoundDelayDef;
		}
	}
	
	/// <summary>
	/// Plays the speed-up clip looping. If it is already playing, the held source is stopped first,
	/// so only one held loop runs.
	/// </summary>
	public void PlayBonusScatterEff() {
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0) {
			if(!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_BonusScatterDelayAudio)) {
				m_BonusScatterDelaySource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_BonusScatterDelayAudio, true);
			} else {
				if(m_BonusScatterDelaySource) {
					m_BonusScatterDelaySource.Stop();
				}
				m_BonusScatterDelaySource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_BonusScatterDelayAudio, true);
			}
		}
	}
	
	/// <summary>
	/// Stops the held loop only when effects are on, since with effects off it is never started.
	/// </summary>
	public void StopBonusScatterEff() {
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0) {
			if(m_BonusScatterDelaySource) {
				m_BonusScatterDelaySource.Stop();
			}
		}
	}
	
	/// <summary>
	/// Prefers the pack's SpcStop clip and falls back to SpeedSoundStopDef.
	/// </summary>
	void initNewSpeedSoundEff(){
		string ResPackName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		if(m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(ResPackName, "SpcStop")) {
			m_NewSpeedAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(ResPackName, "SpcStop");
		} else {
			m_NewSpeedAudio = SpeedSoundStopDef;
		}
	}
	
	/// <summary>
	/// Same restart logic as PlayBonusScatterEff, but the clip plays once instead of looping.
	/// </summary>
	public void PlayNewSpeedEff() {
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0) {
			if(!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_NewSpeedAudio)) {
				m_NewSpeedSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_NewSpeedAudio, false);
			} else {
				if(m_NewSpeedSource) {
					m_NewSpeedSource.Stop();
				}
				m_NewSpeedSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_NewSpeedAudio, false);
			}
		}
	}
	/****************************SpeedUpSound End********************************************/
}
