/*
 * Runs the slot machine's bottom control bar: it turns spin, long-press auto-spin, bet and shop
 * clicks into spins, and turns game events from HandleEventMsg into button states, rolling coin
 * and win counters, and sounds. Events and clicks mostly set a flag or a target value, and Update
 * then advances each timer or counter frame by frame until it ends, sometimes firing a follow-up
 * event or server request. Every method reads and writes the shared m_ControlMgr.m_DBMgr
 * databases, so the order of calls matters: the database must already hold the new points, win and
 * spin counts when StartGoldChange or WinNumChange reads them.
 */
using UnityEngine;
using System.Globalization;

public class GameConsole_pre : ViewBase,EventHandler{
	
	public SlotsWinLineMgr SlotsWinLineMgr;
	public SlotsRewardMgr SlotsRewardMgr;
	public Slots_5_3Pre Slots_5_3Pre;
	public Slots_5_3Pre Slots_5_4Pre;
	
	public GameObject NoviceTipsActiveObj;
	public NoviceTipsGame_pre NoviceTipsObj;
	
	public PropPanel_pre SlotPropPanel;
	
	public UILabel PlayLine;
	public UILabel GoldNum;
	public UILabel Bet;
	public UILabel TotalBet;
	public UILabel WinNum;
	
	public BoxCollider SpinBox;
	public UISprite SpinBG;
	public BoxCollider AddBox;
	public UISprite AddBG;
	public BoxCollider MinBox;
	public UISprite MinBG;
	public BoxCollider SettingBox;
	public BoxCollider VipBox;
	public BoxCollider CollcetBox;
	public BoxCollider Video777Box;
	public BoxCollider BuyBox;
	public UISprite BuyBG;
	public BoxCollider PlayTableBox;
	public UISprite PlayTableBG;
	
	public ScenceAddCoins_pre AddCoinAnim;
	public WaitSpin_pre WaitSpinAnim;
	public NoviceTipsGame_pre NoviceTipScr;
	
	public UISprite Auto100Pic;
	public UISprite Auto30Pic;
	public UISprite Auto10Pic;
	public UISprite Auto5Pic;
	public GameObject AutoSpinPlane;
	public UILabel AutoSpinNum;
	public TweenAlpha EffPreAlpha;
	public TweenScale EffPreScale;
	
	public UILabel MoveGoldNum;
	public GameObject GoleNumFather;
	public GameObject BuyEff;
	
	public GameObject InfoNotice;
	
	public GameObject Eff;
	public GameObject PropDoubleEff;
	public GameObject PropDoubleFather;
	public GameObject Hand;
	
	
	/// <summary>
	/// Set after the first spin in novice-tips mode (V_NoviceTips == 0), so the next CanSpin rolls
	/// in V_LastWin as a bonus and starts the OnSpinOK timer.
	/// </summary>
	private bool m_ifNoviceTips = false;
	private bool m_noviceTipsStart = false;
	/// <summary>
	/// Countdown in seconds, not an accumulator: Update subtracts from it, and the server request
	/// fires when it drops below zero.
	/// </summary>
	private float m_noviceTipsTime = 4.0f;
	
	private bool m_StartChange = false;		//开始改变玩家金额
	
	
	private bool m_isSpinRoll;
	private bool m_IsWinChange;	//开始数字滚动
	private bool m_ISCanNextFreeSpin = false;
	private bool m_IsNeedAddCoinAnim = false;
	/// <summary>
	/// Number now shown on GoldNum; the rolling animation moves it toward m_newGoldNum.
	/// </summary>
	private double m_GoldNum = 0;			//玩家的存储金额
	private double m_newGoldNum = 0;		//玩家最终的增加或者减少的金额
	private double m_ChangeGoldNum;		//玩家增加或者减少的最终改变值
	private double m_ChangeingGold = 0;	//改变的玩家金额(实际)
	/// <summary>
	/// Coins per second added to m_ChangeingGold in Update; negative while counting down.
	/// </summary>
	private double m_GoldChangeSpeed = 500;	//玩家金额改变的速度
	private bool m_NewGoldAddNum;	//新的玩家钱数是不是增加的
	
	private float m_winNum;
	private float m_NewWinNum;
	private float m_ChangeWinNum;		//押注显示
	/// <summary>
	/// Seconds the previous win stays on WinNum after a new spin starts, before it is cleared to 0.
	/// </summary>
	private float m_WinStayCount = 0.5f;
	private float m_WinChangeSpeed = 400;
	
	private bool m_ShowAllWinNum = false;
	private float m_WinTimeCount;
	private bool m_IfFreeSpinCool = false;
	/// <summary>
	/// Delay in seconds between a CanSpin that leaves free spins or respins pending and the next
	/// automatic StartFreeSpin.
	/// </summary>
	private float m_FreeSpinCoolTime = 0.5f;
	private float m_FreeSpinCoolGo = 0;
	
	private bool m_IfAutoSpinGo = false;
	private float m_AutoSpinGo = 0;
	/// <summary>
	/// Wait before the next auto spin, set per result: m_AutoSpinCoolTimeLong (4 s) for gold
	/// rewards, m_AutoSpinCoolTime (0.5 s) otherwise, and 0 for the last spin.
	/// </summary>
	private float m_AutoSpinTime = 1;
	private float m_AutoSpinCoolTime = 0.5f;
	private float m_AutoSpinCoolTimeLong = 4.0f;
	
	private float m_addCoinAnim = 2;
	private float m_addCoinAnimCount = 0;
	private bool m_ifAddCoinAnimStart = false;
	
	
	private AudioClip m_SpinAudio;
	private AudioSource m_SpinSource;
	public AudioClip m_SpinAudioEff;
	private AudioClip m_PlusBtnAudio;
	private AudioClip m_MinusBtnAudio;
	
	private AudioClip m_FreeSpinAudio;
	private AudioSource m_FreeSpinSource;
	private AudioClip m_BGSoundAudio;
	private AudioSource m_BGSoundSource;
	private AudioClip m_BGFreeAudio;
	private AudioSource m_BGFreeSource;
	
	/// <summary>
	/// Sprite names for the button states; SpinBG.spriteName doubles as state, as
	/// OnClickSpinRelease compares it with m_CanAutoSpin.
	/// </summary>
	private string m_CanSpin = "spin";
	private string m_SpinStop = "spinStop";
	private string m_NotSpin = "spinNot";
	private string m_FreeSpinCanSpin = "spinFree";
	private string m_CanAutoSpin = "AutoStop";
	private string m_NotAutoSpin = "AutoSpinNot";
	private string m_CanAdd = "add";
	private string m_NotAdd = "addNot";
	private string m_CanMin = "minus";
	private string m_NotMin = "minusNot";
	
	private string m_CanBuy = "buy_icon";
	private string m_NotBuy = "NotBuyIcon";
	private string m_CanPlayTable = "PlayTable";
	private string m_NotPlayTable = "PlayTableGray";
	
	private bool m_ifSpining = false;
	private float m_spiningTimeGo = 0;
	/// <summary>
	/// After a real spin press, this many seconds pass before F_RandFromServer is requested.
	/// </summary>
	private float m_spiningTime = 0.8f;
	
	private bool m_onSpinOK = false;
	private float m_onSpinOKTimeGo = 0;
	private float m_onSpinOKTime = 2;
	
	private bool m_IfStartDiaBonus = false;
	private float m_StartDiaBonusTimeGo = 0;
	/// <summary>
	/// Seconds after a DiamondBonus event before DiamondBonusEnd is sent.
	/// </summary>
	private float m_StartDiaBonusTime = 4;
	
	private bool m_IfStartPressSpin = false;
	private float m_StartPressSpinTimeGo = 0;
	/// <summary>
	/// How long Spin must be held before the press counts as a long press that opens the auto-spin
	/// panel.
	/// </summary>
	private float m_StartPressSpinTime = 1.0f;
	private bool m_IfAutoSpin = false;
	private bool m_IfAutoSpinGoing = false;
	private bool m_IfStartNextAutoSpin = false;
	private bool m_IfAutoSpinLastTime = false;
	private bool m_IfAutoSpinLastTimeEnd = false;
	
	public GameObject BuyEffect;
	
	/// <summary>
	/// True while the Spin button can act as a stop button for the current spin; a press then sends
	/// SpinStop instead of a new spin.
	/// </summary>
	private bool m_CanStop = false;
	
	
	private bool m_IfFreeSpinClickSpin = false;
	
	
	private bool m_DelayPause = false;
	private float m_DelayPauseGo = 0;
	/// <summary>
	/// Delay before looping spin sounds are paused after a spin ends; SpinEnd sets it to 3, 5 or 8
	/// seconds depending on the result.
	/// </summary>
	private float m_DelayPauseAll = 3.0f;
	
	
	private bool m_DelayPause2 = false;
	private float m_DelayPauseGo2 = 0;
	/// <summary>
	/// One-shot timer started in Start; when it runs out, the background music for the entry state
	/// is started.
	/// </summary>
	private float m_DelayPauseAll2 = 4.0f;
	
	
	
	// Use this for initialization
	void Awake () {
		// Runs before the first m_ControlMgr read below.
		safeUseDB();
		
		// Novice tips are shown only while the setting is still 0.
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
			Debug.Log ("NoviceTipsActiveObj");
			NoviceTipsActiveObj.SetActive(true);
			NoviceTipsObj.F_Init();
		}
	}
	
	
	
	
	// Use this for initialization
	void Start () {
		//注册事件
		RegisterEventHandle(EM_GAMEEVENT.CanSpin,this);
		RegisterEventHandle(EM_GAMEEVENT.slotsResultOk,this);
		RegisterEventHandle(EM_GAMEEVENT.slotsInfoChange,this);
		RegisterEventHandle(EM_GAMEEVENT.slotsInfoChangeFirst,this);
		
		RegisterEventHandle(EM_GAMEEVENT.FreeSpin,this);
		RegisterEventHandle(EM_GAMEEVENT.SpinEnd,this);
		RegisterEventHandle(EM_GAMEEVENT.StartSpin,this);
		RegisterEventHandle(EM_GAMEEVENT.CheckPay,this);
		RegisterEventHandle(EM_GAMEEVENT.EndFreeSpin,this);
		
		RegisterEventHandle(EM_GAMEEVENT.LevelUpAddCoinAinm,this);
		RegisterEventHandle(EM_GAMEEVENT.RaceEndAddCoinAinm,this);
		RegisterEventHandle(EM_GAMEEVENT.DelayCoinsAdd,this);
		
		RegisterEventHandle(EM_GAMEEVENT.DiamondBonus,this);
		RegisterEventHandle(EM_GAMEEVENT.GoldChangeSpec,this);
		RegisterEventHandle(EM_GAMEEVENT.StopWinSound,this);
		RegisterEventHandle(EM_GAMEEVENT.PlayTableInfo,this);
		
		RegisterEventHandle(EM_GAMEEVENT.FreeSpinShowSpin,this);
		
		RegisterEventHandle(EM_GAMEEVENT.OnlyAddCoinAdmin,this);
		RegisterEventHandle(EM_GAMEEVENT.OnlyAddCoinAdminFloat,this);
		RegisterEventHandle(EM_GAMEEVENT.Respin,this);
		
		RegisterEventHandle(EM_GAMEEVENT.FreeSpinClickSpinStart,this);
		
		
		RegisterEventHandle(EM_GAMEEVENT.StopAutoSpinOutSide,this);
		
		
		
		// Starting gold leaves out any mini-game gain, and that gain is cleared once it has been
		// read.
		m_GoldNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint - m_ControlMgr.m_DBMgr.m_RedoubleDB.V_PlayMiniGameGet;
		
		if (m_ControlMgr.m_DBMgr.m_RedoubleDB.V_PlayMiniGameGet > 0) {
			m_ControlMgr.m_DBMgr.m_RedoubleDB.V_PlayMiniGameGet = 0;
		}
		
		
		
		// V_BuyEffect is a string flag; "1" means the buy effect object is shown and then follows
		// the button states.
		if (m_ControlMgr.m_DBMgr.m_ShopDB.V_BuyEffect == "1") {
			BuyEffect.SetActive(true);
		}
		ShowAllInfo();
		
		// Buttons start locked, as if a spin were rolling, until the first CanSpin event unlocks
		// them.
		m_isSpinRoll = true;
		ChangeBtnState();
		
		InitScenceSpinEff();
		
		// Background music starts 4 seconds later, from Update.
		m_DelayPause2 = true;
		InitInStart();
	}
	
	void InitInStart()
	{
		
		// Clearing these bonus flags and the respin bonus list stops the first StartGoldChange()
		// from subtracting bonuses left over from before.
		m_ControlMgr.m_DBMgr.m_LvDB.V_GetLvUpBonue = false;
		m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRankBonus = false;
		m_ControlMgr.m_DBMgr.m_slotsDB.v_SpinBonus.Clear();
		
		// The bet-line hint picks one of two string-table formats depending on whether OpenRule is
		// above 1000, and fills in the OpenRule value.
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.OpenRule > 1000) {
			PlayLine.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10290),m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.OpenRule.ToString());
		}
		else {
			PlayLine.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10282),m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.OpenRule.ToString());		//初始的押注号
		}
		
		// For missions with isNew 6 the bet cannot be changed; every method that re-enables
		// buttons repeats this override.
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.isNew == 6) {
			AddBox.enabled = false;
			MinBox.enabled = false;
			AddBG.spriteName = m_NotAdd;
			MinBG.spriteName = m_NotMin;
		}
	}
	
	
	
	/// <summary>
	/// Single entry point for the events registered in Start; Parameter1 and Parameter2 are cast
	/// per event, so a sender must pass the matching type (int, string, bool or float).
	/// </summary>
	public void HandleEventMsg(EM_GAMEEVENT EventId,object Parameter1,object Parameter2)
	{
		switch (EventId) {
			
		case EM_GAMEEVENT.slotsInfoChange:
			ShowAllInfo();
			break;
		case EM_GAMEEVENT.slotsInfoChangeFirst:
			ShowAllInfo2();
			break;
		
		case EM_GAMEEVENT.StopAutoSpinOutSide:

				
				if (m_IfAutoSpinGoing) {
				StopAutoSpin();	
				}
			break;
			
		case EM_GAMEEVENT.FreeSpinClickSpinStart:
			m_IfFreeSpinClickSpin = true;
			break;
			
		// Sent when a spin's result has been fully shown. The first block decides whether the
		// buttons stay locked (free spins or respins still pending) or unlock; the next block
		// syncs gold; the auto-spin block schedules the next auto spin or ends auto mode.
		case EM_GAMEEVENT.CanSpin:
			
			//处理点击Spin的事情
			if ((m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0)) {
				// In novice-tips mode free spins do not chain automatically; the buttons unlock
				// and the player presses again.
				if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
					m_isSpinRoll = false;
				}else {
					m_isSpinRoll = true;
					// Update sets m_ISCanNextFreeSpin 0.5 s later, and that calls StartFreeSpin.
					m_IfFreeSpinCool = true;	//免费slot的计算时间开始
				}
				
			}
			else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Respin != "") {
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum > 0) {
					if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
						m_isSpinRoll = false;
					}else {
						m_isSpinRoll = true;
						m_IfFreeSpinCool = true;	//免费slot的计算时间开始
					}
					
				}else {
					m_isSpinRoll = false;
					// The info notice opens only once: V_InfoNotice is set to 1 right after, and
					// each button click destroys the object.
					if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1 && m_ControlMgr.m_DBMgr.m_SettingDB.V_InfoNotice == 0) {
						
						if (InfoNotice) {
							InfoNotice.SetActive(true);
						}
						m_ControlMgr.m_DBMgr.m_SettingDB.V_InfoNotice = 1;
					}
				}
				
			}else {
				m_isSpinRoll = false;
				if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1 && m_ControlMgr.m_DBMgr.m_SettingDB.V_InfoNotice == 0) {
					if (InfoNotice) {
						InfoNotice.SetActive(true);
					}
					m_ControlMgr.m_DBMgr.m_SettingDB.V_InfoNotice = 1;
				}
			}
			
			// After the first novice spin the last win is added as a bonus to the shown gold,
			// instead of being read back from the stored points.
			if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0 && m_ifNoviceTips) {
				m_onSpinOK = true;
				StartGoldChange((int)m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin);
			}else {
			
				StartGoldChange();	//玩家金额改变
			}
			
			
			
			if (m_IfAutoSpinGoing || m_IfAutoSpinLastTime) {
				// While free spins or respins are pending, auto mode is only paused: the counter
				// label is hidden and nothing is scheduled, because the free-spin cooldown drives
				// the next spin.
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IsStartFreeSpin || (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0) || (m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum > 0)) {
					if (!m_isSpinRoll) {
						SlotPropPanel.InitBox();
					}
					
					ChangeBtnState();
					
					if (AutoSpinNum.enabled) {
						AutoSpinNum.enabled = false;
					}
					
				}else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Respin != "") {
					if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum > 0) {
						
						if (!m_isSpinRoll) {
							SlotPropPanel.InitBox();
						}
						
						ChangeBtnState();
						
						if (AutoSpinNum.enabled) {
							AutoSpinNum.enabled = false;
						}
						
					}else {
						
						
						// The respin series has ended, so the auto-spin counter and the stop-auto
						// sprite come back and the next auto spin is scheduled.
						if (m_IfAutoSpinGoing && !AutoSpinNum.enabled) {
							AutoSpinNum.enabled = true;
							SpinBox.enabled = true;
							SpinBG.spriteName = m_CanAutoSpin;
						}
						
						// Gold rewards get the longer 4 s wait before the next auto spin, so the
						// payout animation can run.
						if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.goldReward || m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.multiGoldReward) {
							m_AutoSpinTime = m_AutoSpinCoolTimeLong;
							m_IfAutoSpinGo = true;
						}else {
							m_AutoSpinTime = m_AutoSpinCoolTime;
							m_IfAutoSpinGo = true;
						}
					}
				} else {
					if (!AutoSpinNum.enabled) {
						AutoSpinNum.enabled = true;
						SpinBox.enabled = true;
						SpinBG.spriteName = m_CanAutoSpin;
					}

				
				if (m_IfAutoSpinGoing) {

						if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.goldReward || m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.multiGoldReward) {
							m_AutoSpinTime = m_AutoSpinCoolTimeLong;
							m_IfAutoSpinGo = true;
						}else {
							m_AutoSpinTime = m_AutoSpinCoolTime;
							m_IfAutoSpinGo = true;
						}
				}else if (m_IfAutoSpinLastTime) {
					// After the final auto spin, no wait is needed: Update turns this into
					// m_IfAutoSpinLastTimeEnd and restores the normal buttons on the next frames.
					m_AutoSpinTime = 0;
					m_IfAutoSpinGo = true;
				}
				}
				
			}else {
				if (AutoSpinNum.enabled) {
					AutoSpinNum.enabled = false;
				}
				
				
				// Missions flagged IfRespin keep the buttons locked after a manual spin.
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.IfRespin) {
					m_isSpinRoll = true;
				}
				
				if (!m_isSpinRoll) {
					SlotPropPanel.InitBox();
				}
				
				ChangeBtnState();
			}
			
			
			WinNumChange();
			break;
			
			
			
		case EM_GAMEEVENT.FreeSpin:
			// Starts the free spin first, which snaps the shown gold, then syncs gold and win
			// toward the new stored values.
			StartFreeSpin();
			
			StartGoldChange();	//玩家金额改变
			WinNumChange();
			break;
			
			
			
			
		case EM_GAMEEVENT.StartSpin:
			
			// Respins that still have a count left start without the spin sound.
			if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Respin != "") {
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum > 0) {
					//generate respin doesn't need sound
				}else {
					
					PlaySpinEff();
				}
			}else {
				PlaySpinEff();
			}
			
			
			
			
			m_ControlMgr.m_DBMgr.m_RedoubleDB.V_IsPlayedMiniGame = false;
			// Shows the last win target right away and stops any running win roll; after
			// m_WinStayCount (0.5 s) Update clears the display to 0 and resyncs gold.
			m_winNum = m_NewWinNum;
			ShowWinNum();
			m_IsWinChange = false;
			
			m_ShowAllWinNum = true;
			break;
			
		// Picks how long the looping spin sound keeps playing after the reels stop; Update pauses
		// it when m_DelayPauseAll runs out. When a diamond bar, jackpot or reveal is pending, no
		// pause is set here.
		case EM_GAMEEVENT.SpinEnd:
			if (m_CanStop) {
				Debuger.Log("m_CanStop = false");
				m_CanStop = false;
				SpinBox.enabled = false;
				SpinBG.spriteName =	m_NotSpin;
			}
			
			// V_NoWin is compared as a string; "0" enters the reward checks and any other value
			// falls back to a 3 s pause.
			if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NoWin == "0") {
				
				
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle != EM_RewardStyle.noReward) {
					
					if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DiamondBarName != "") {
						if (!m_ControlMgr.m_DBMgr.m_slotsDB.V_IfGetDiamond) {
							m_DelayPause = true;
							m_DelayPauseGo = 0;
							
							m_DelayPauseAll = 3;
						}
					}else {
						if (!m_ControlMgr.m_DBMgr.m_slotsDB.V_JackPotValue && !m_ControlMgr.m_DBMgr.m_slotsDB.V_IfReveal) {
							m_DelayPause = true;
							m_DelayPauseGo = 0;
							
							m_DelayPauseAll = 3;
						}
					}
					
				}else {
					
					m_DelayPause = true;
					m_DelayPauseGo = 0;
					
					
					// With no reward, the sound runs 5 s during free spins or at the first end of
					// free spins, and 8 s otherwise.
					if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0 || m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin) {
						m_DelayPauseAll = 5;
					}else {
						
						m_DelayPauseAll = 8;
					}
					
				}
				
				
				
			}else {
				m_DelayPause = true;
				m_DelayPauseGo = 0;
				
				
				m_DelayPauseAll = 3;
			}
			
			
			break;
			
			
			
		case EM_GAMEEVENT.slotsResultOk:
			// When there is not enough money, auto spin is ended at once and the spin loops stop;
			// otherwise the Spin button switches to its stop sprite if the spin can be stopped.
			if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NotEnoughMoney) {
				
				
				MoneyNotEnoughInAutoSpin();
				
				StopSpinEff();
				
			}else {
				if (m_CanStop) {
        			SpinBox.enabled = true;
       				SpinBG.spriteName = m_SpinStop;
					}
			}
			break;
		case EM_GAMEEVENT.CheckPay:
			break;
			
		case EM_GAMEEVENT.GoldChangeSpec:
			StartGoldChange();
			WinNumChange();
			break;
			
		case EM_GAMEEVENT.EndFreeSpin:
			// Parameter1 must be a boxed int; 1 ends the free-spin music and the spin loops.
			if ((int)Parameter1 == 1) {		//结束免费spin
				
				StopFreeSpinBGEff();
				
				StopSpinEff();
			}
			break;
			
		case EM_GAMEEVENT.LevelUpAddCoinAinm:
			
			// Parameter1 must be a string: "0" also starts the 2 s timer that sends
			// AddCoinAnimEnd, "1" cancels it, and any other value leaves it as it was.
			if ((string)Parameter1 == "0") {
				m_ifAddCoinAnimStart = true;
			}else if ((string)Parameter1 == "1") {
				m_ifAddCoinAnimStart = false;
			}
			
			m_IsNeedAddCoinAnim = true;
			m_ControlMgr.m_DBMgr.m_LvDB.V_GetLvUpBonue = false;
			
			// The speed is doubled after StartGoldChange sets it, so the roll takes about 2 s
			// instead of 4. Example: bonus 1000 gives 1000/4 = 250, doubled to 500 per second.
			StartGoldChange(m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpGetBonus);
			m_GoldChangeSpeed *= 2;
			break;
			
		case EM_GAMEEVENT.RaceEndAddCoinAinm:
			m_IsNeedAddCoinAnim = true;
			m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRankBonus = false;
			
			// VipMore and Reward are parsed as invariant-culture decimals and summed, then
			// truncated for the gold roll. Example: "12.5" + "300" gives 312.5, rolled as 312.
			float RankBonus = float.Parse(m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.VipMore, CultureInfo.InvariantCulture) + float.Parse(m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.Reward, CultureInfo.InvariantCulture);
			StartGoldChange((int)RankBonus);
			
			m_GoldChangeSpeed *= 2;
			m_ifAddCoinAnimStart = true;
			break;
			
		case EM_GAMEEVENT.OnlyAddCoinAdmin:
			
			m_IsNeedAddCoinAnim = true;
			
			// Parameter1 must be a boxed int here; the same amount also rolls the win counter.
			StartGoldChange((int)Parameter1);
			m_GoldChangeSpeed *= 2;
			
			WinNumChange2((int)Parameter1);
			
			break;
			
		case EM_GAMEEVENT.OnlyAddCoinAdminFloat:
			
			m_IsNeedAddCoinAnim = false;
			
			// Parameter2 must be a boxed int and Parameter1 a boxed float; the coin animation is
			// started directly here, so m_IsNeedAddCoinAnim is cleared to keep StartGoldChange
			// from starting it again.
			if ((int)Parameter2 == 0) {
				AddCoinAnim.F_StartPlay(false);
			}else {
				AddCoinAnim.F_StartPlay(true);
			}
			
			EffPreAlpha.Reset();
			EffPreAlpha.enabled = true;
			EffPreScale.Reset();
			EffPreScale.enabled = true;
			float pNum = (float)Parameter1;
			// The floating label keeps decimals only when the amount has a fractional part.
			// Example: 12.75 shows "+12.75" and the gold rolls by 12, while the win counter rolls
			// to the full 12.75.
			if (pNum - (int)pNum > 0) {
				MoveGoldNum.text = "+" + pNum.ToString("n2");
			}else {
				MoveGoldNum.text = "+" + pNum.ToString("n0");
			}
			
			GoleNumFather.SetActive(true);
			
			StartGoldChange((int)((float)Parameter1));
			m_GoldChangeSpeed *= 2;
			
			WinNumChange2((float)Parameter1);
			
			break;
			
		case EM_GAMEEVENT.Respin:
			if ((int)Parameter1 == 1) {		//停止SPIN声音
				StopSpinEff();
			}
			break;
			
		case EM_GAMEEVENT.DelayCoinsAdd:
			// Slows both counters so each finishes about 10 seconds after this event. Example: a
			// change of 5000 coins gives 500 per second.
			double tSpeed = 0;
			tSpeed = m_ChangeGoldNum / 10;
			m_GoldChangeSpeed = tSpeed;
			
			float twSpeed = 0;
			twSpeed = m_NewWinNum / 10;
			m_WinChangeSpeed= twSpeed;
			break;
			
		case EM_GAMEEVENT.DiamondBonus:
			m_IsNeedAddCoinAnim = true;
			
			// Update sends DiamondBonusEnd 4 seconds later.
			m_IfStartDiaBonus = true;
			StartGoldChange(m_ControlMgr.m_DBMgr.m_slotsDB.V_IconColl);
			WinNumChange2(m_ControlMgr.m_DBMgr.m_slotsDB.V_IconColl);
			break;
			
		case EM_GAMEEVENT.StopWinSound:
			StopSpinEff();
			break;
		case EM_GAMEEVENT.PlayTableInfo:
			
			// Parameter1 must be a boxed bool.
			if ((bool)Parameter1) {
				ChangeBtnStateAfterPlayTable(true);
			}else {
				ChangeBtnStateAfterPlayTable(false);
			}
			break;
			
		case EM_GAMEEVENT.FreeSpinShowSpin:
			
			if ((bool)Parameter1) {
				SpinBox.enabled = true;
				SpinBG.spriteName = m_FreeSpinCanSpin;
			}else {
				SpinBox.enabled = false;
				SpinBG.spriteName = m_NotSpin;
			}
			
			break;
			
		default:
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Each block below is a flag plus a timer: the flag arms it, Update adds Time.deltaTime,
		// and when the limit passes the flag is cleared and the follow-up action runs.
		if (m_DelayPause) {
			m_DelayPauseGo += Time.deltaTime;
			if (m_DelayPauseGo > m_DelayPauseAll) {
				m_DelayPauseGo = 0;
				m_DelayPause = false;
				
				PauseSpinEff();
			}
		}
		
		if (m_DelayPause2) {
			m_DelayPauseGo2 += Time.deltaTime;
			if (m_DelayPauseGo2 > m_DelayPauseAll2) {
				m_DelayPauseGo2 = 0;
				m_DelayPause2 = false;
				
				PlayBGMusicWhenEnterGame();
			}
		}
		
		
		if (m_IfAutoSpinGo) {
			m_AutoSpinGo += Time.deltaTime;
			if (m_AutoSpinGo > m_AutoSpinTime) {
				m_AutoSpinGo = 0;
				m_IfAutoSpinGo = false;
				// Only one of these is live: a running auto series asks for its next spin, and a
				// final spin ends auto mode on the next check.
				if (m_IfAutoSpinGoing) {
					m_IfStartNextAutoSpin = true;
				}else if (m_IfAutoSpinLastTime) {
					m_IfAutoSpinLastTime = false;
					m_IfAutoSpinLastTimeEnd = true;
				}
			}
		}
		
		if (m_IfFreeSpinCool) {
			
			m_FreeSpinCoolGo += Time.deltaTime;
			if (m_FreeSpinCoolGo > m_FreeSpinCoolTime) {
				m_IfFreeSpinCool = false;
				m_FreeSpinCoolGo = 0;
				m_ISCanNextFreeSpin = true;
			}
		}
		
		if (m_IfAutoSpinLastTimeEnd) {
			m_IfAutoSpinLastTimeEnd = false;
			ChangeStopAutoSpinState();
		}
		
		
		if (m_IfStartNextAutoSpin) {
			m_IfStartNextAutoSpin = false;
			if (m_IfAutoSpinGoing) {
				StartNextAutoSpin();
			}
			
		}
		
		// Long press: when Spin has been held for 1 s, m_IfAutoSpin is set and the release logic
		// runs at once, so the later real release, which checks m_IfAutoSpin, does not run it a
		// second time.
		if (m_IfStartPressSpin) {
			m_StartPressSpinTimeGo += Time.deltaTime;
			if (m_StartPressSpinTimeGo >= m_StartPressSpinTime) {
				m_StartPressSpinTimeGo = 0;
				m_IfAutoSpin = true;
				OnClickSpinRelease();
			}
		}
		
		
		
		if (m_IfStartDiaBonus) {
			m_StartDiaBonusTimeGo += Time.deltaTime;
			if (m_StartDiaBonusTimeGo > m_StartDiaBonusTime) {
				m_StartDiaBonusTimeGo = 0;
				m_IfStartDiaBonus = false;
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DiamondBonusEnd,null,null);
			}
		}
		
		
		if (m_noviceTipsStart) {
			m_noviceTipsTime -= Time.deltaTime;
			if (m_noviceTipsTime < 0) {
				m_noviceTipsStart = false;
				m_ControlMgr.m_DBMgr.m_slotsDB.F_RandFromServer();
			}
		}
		
		
		// Runs only while novice tips are still active; tells the tips script the first spin has
		// finished, 2 s after CanSpin.
		if (m_onSpinOK && m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
			m_onSpinOKTimeGo += Time.deltaTime;
			if (m_onSpinOKTimeGo > m_onSpinOKTime) {
				m_onSpinOK = false;
				m_onSpinOKTimeGo = 0;
				NoviceTipScr.OnSpinOK();
			}
		}
		
		
		if (m_ifSpining) {
			m_spiningTimeGo += Time.deltaTime;
			if (m_spiningTimeGo > m_spiningTime) {
				m_ifSpining = false;
				m_spiningTimeGo = 0;
				m_ControlMgr.m_DBMgr.m_slotsDB.F_RandFromServer();
			}
		}
		
		
		
		if (m_StartChange) {
			// The double accumulator carries fractions between frames, while the shown value is
			// truncated to whole coins; the clamp below stops it at m_newGoldNum in the direction
			// given by m_NewGoldAddNum.
			m_ChangeingGold += Time.deltaTime * m_GoldChangeSpeed;
				
			m_GoldNum = (long)m_ChangeingGold;
			
			if (m_NewGoldAddNum) {
				if (m_GoldNum >= m_newGoldNum) {
					m_GoldNum = m_newGoldNum;
					m_StartChange = false;
				}
			}else {
				if (m_GoldNum <= m_newGoldNum) {
					m_GoldNum = m_newGoldNum;
					m_StartChange = false;
				}
			}
			
			
			ShowGoldChange();
		}
		
		
		
		if (m_IsWinChange) {
			m_ChangeWinNum += Time.deltaTime * m_WinChangeSpeed;
			
			// The win roll only counts upward and is clamped at m_NewWinNum.
			if (m_ChangeWinNum >= m_NewWinNum) {
				m_ChangeWinNum = m_NewWinNum;
				m_IsWinChange = false;
			}
			
			// Decimals are shown only when the target win has a fractional part. Example: target
			// 12.5 shows "7.30" on the way, target 12 shows "7".
			float tnums = m_NewWinNum - (int)m_NewWinNum;
			if (tnums > 0) {
				m_winNum = m_ChangeWinNum;
				WinNum.text = m_winNum.ToString("n2");
			}else {
				m_winNum = (int)m_ChangeWinNum;
				WinNum.text = m_winNum.ToString("n0");
			}
			
			
			
		}
		
		
		if (m_ISCanNextFreeSpin) {
			m_ISCanNextFreeSpin = false;
			StartFreeSpin();
		}
		
		
		// Runs once per spin start: after the win has stayed up 0.5 s it is cleared, and gold is
		// resynced with the stored points.
		if (m_ShowAllWinNum) {
			
			m_WinTimeCount += Time.deltaTime;
			if (m_WinTimeCount >= m_WinStayCount) {
				m_WinTimeCount = 0;
				m_ShowAllWinNum = false;
				m_winNum = 0;
				ShowWinNum();
				StartGoldChange();
			}
			
		}
		
		// Sends AddCoinAnimEnd 2 s after a level-up (Parameter1 "0") or race-end coin animation
		// starts.
		if (m_ifAddCoinAnimStart) {
			m_addCoinAnimCount += Time.deltaTime;
			if (m_addCoinAnimCount >= m_addCoinAnim) {
				m_addCoinAnimCount = 0;
				m_ifAddCoinAnimStart = false;
				
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.AddCoinAnimEnd,null,null);
			}
		}
		
	}
	
	
	/// <summary>
	/// No caller in this class; hides the floating "+amount" label.
	/// </summary>
	void AlphaEnd()
	{	
		GoleNumFather.SetActive(false);
	}
	
	
	//=================================玩家金额数=================================
	void ShowGoldChange()
	{
		// "n0" rounds to whole coins and adds the current culture's group separators.
		GoldNum.text = m_GoldNum.ToString("n0");
	}
	
	/// <summary>
	/// Sets a new target for the rolling gold display. With Bonus 0 the target is the stored points
	/// minus bonuses that roll in later through their own events; with a non-zero Bonus the target
	/// is the current value plus Bonus. Increases roll over about 4 s; decreases snap, unless a
	/// roll is already running.
	/// </summary>
	void StartGoldChange(int Bonus=0)
	{
		if (Bonus == 0) {
			m_newGoldNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint;	//最新的存储游戏币
			//减去vip和rank
			
			if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetLvUpBonue) {			//升级 金币奖励去掉
				// Example: 10,000 stored points with a pending 500 level-up bonus gives a target
				// of 9,500; the later LevelUpAddCoinAinm event calls this with Bonus 500 to roll
				// up the rest.
				m_newGoldNum -= m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpGetBonus;
			}
			
			if (m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRankBonus) {			//排名奖励 金币奖励去掉
				float RaceAndVip = float.Parse(m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.VipMore, CultureInfo.InvariantCulture) + float.Parse(m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.Reward, CultureInfo.InvariantCulture);
				m_newGoldNum -= (int)RaceAndVip;
			}
			
			if (m_ControlMgr.m_DBMgr.m_slotsDB.v_SpinBonus.Count > 0 && (m_ControlMgr.m_DBMgr.m_slotsDB.V_SpinBonus != "")) {
				
				// The respin bonus amount is read from element [0] of entry [1] of v_SpinBonus.
				float Respinbonus = m_ControlMgr.m_DBMgr.m_slotsDB.v_SpinBonus[1][0];
				m_newGoldNum -= Respinbonus;
			}
			
			
			
			m_ChangeGoldNum = m_newGoldNum - m_GoldNum; //玩家的最终改变钱数
			
		}else {
			// If a roll is still running, it jumps to its target first so that bonuses stack.
			// Example: rolling from 9,000 toward 9,500 with a 500 bonus jumps to 9,500 and then
			// rolls toward 10,000.
			if (m_StartChange) {
				m_GoldNum = m_newGoldNum;
			}
			m_newGoldNum = Bonus + m_GoldNum;
			m_ChangeGoldNum = Bonus;
		}
		
		
		// A change of zero leaves the current animation as it was.
		if (m_ChangeGoldNum != 0) {
			if (m_ChangeGoldNum > 0) {	//如果是加
				m_NewGoldAddNum = true;
				m_GoldChangeSpeed = ChangeGoldSpeedByValue(m_ChangeGoldNum);
				// The accumulator restarts from the shown value, so the roll continues smoothly
				// instead of jumping.
				m_ChangeingGold = m_GoldNum;
				m_StartChange = true;
				// The floating "+amount" label and the coin animation play only once per request
				// flag, which the events set just before calling this method.
				if (m_IsNeedAddCoinAnim) {
					m_IsNeedAddCoinAnim = false;
					
					AddCoinAnim.F_StartPlay(true);
					EffPreAlpha.Reset();
					EffPreAlpha.enabled = true;
					EffPreScale.Reset();
					EffPreScale.enabled = true;
					
					if (m_ChangeGoldNum - (int)m_ChangeGoldNum > 0) {
						MoveGoldNum.text = "+" + m_ChangeGoldNum.ToString("n2");
					}else {
						MoveGoldNum.text = "+" + m_ChangeGoldNum.ToString("n0");
					}
					
					GoleNumFather.SetActive(true);
				}
			}else {
				m_NewGoldAddNum = false;
				// The speed is made negative so the accumulator counts down; with no roll in
				// progress a decrease is shown at once.
				m_GoldChangeSpeed = -1*ChangeGoldSpeedByValue (m_ChangeGoldNum);
				if (!m_StartChange) {
					m_GoldNum = m_newGoldNum;
					ShowGoldChange();
				}else {
					m_ChangeingGold = m_GoldNum;
					m_StartChange = true;
				}
			}
		}
	}
	
	/// <summary>
	/// The speed is a quarter of the change per second, so a roll always takes about 4 seconds.
	/// Example: 2000 coins rolls at 500 per second.
	/// </summary>
	double ChangeGoldSpeedByValue(double ChangeNum)
	{
		double speed = 0;
		if (ChangeNum < 0) {
			ChangeNum = -ChangeNum;
		}
		
		speed = ChangeNum/4;
		return speed;
	}
	
	
	/// <summary>
	/// Win-roll speed: the change divided by a duration from slotsDB. Wins of at least 1.5 times
	/// the play cost use V_MidWinTime, smaller wins use V_SmallWinTime. Example: cost 100 and win
	/// 150 give 150 / V_MidWinTime per second.
	/// </summary>
	float ChangeGoldSpeedByValueFloat(float ChangeNum)
	{
		float speed = 0;
		if (ChangeNum < 0) {
			ChangeNum = -ChangeNum;
		}
		
		if ((m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost * 1.5f) <= m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin) {
			speed = ChangeNum/m_ControlMgr.m_DBMgr.m_slotsDB.V_MidWinTime;
		} else {
			speed = ChangeNum/ m_ControlMgr.m_DBMgr.m_slotsDB.V_SmallWinTime;
		}
		return speed;
	}
	
	/// <summary>
	/// Win-roll speed for bonus events: the change is spread over about 2 seconds.
	/// </summary>
	float ChangeGoldSpeedByValueFloat2(float ChangeNum)
	{
		float speed = 0;
		if (ChangeNum < 0) {
			ChangeNum = -ChangeNum;
		}
		
		speed = ChangeNum/2;
		return speed;
	}
	//=================================玩家金额数=================================
	
	
	void ShowAllInfo()
	{


		// Jumps the gold display straight to the stored points with no animation; only the labels
		// are refreshed, and m_newGoldNum is left as it was.
		m_GoldNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint;
		GoldNum.text = m_GoldNum.ToString("n0");
		// Bet labels show two decimals only when the value has a fractional part. Example: 2.5
		// shows "2.50", 3 shows "3".
		float tnum = m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost - (int)m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost;
		if (tnum > 0) {
			TotalBet.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost.ToString("n2");
		}else {
			TotalBet.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost.ToString("n0");
		}
		
		
		
		tnum = m_ControlMgr.m_DBMgr.m_slotsDB.V_SelMult - (int)m_ControlMgr.m_DBMgr.m_slotsDB.V_SelMult;
		if (tnum > 0) {
			Bet.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_SelMult.ToString("n2");
		}else {
			Bet.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_SelMult.ToString("n0");
		}
		ShowWinNum();
		
		
	}
	
	void ShowAllInfo2()
	{ 
		//动画
		m_GoldNum = m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint - 999;
		m_newGoldNum = m_GoldNum;
		GoldNum.text = m_GoldNum.ToString("n0");
		float tnum = m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost - (int)m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost;
		if (tnum > 0) {
			TotalBet.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost.ToString("n2");
		}else {
			TotalBet.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost.ToString("n0");
		}
		
		
		tnum = m_ControlMgr.m_DBMgr.m_slotsDB.V_SelMult - (int)m_ControlMgr.m_DBMgr.m_slotsDB.V_SelMult;
		if (tnum > 0) {
			Bet.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_SelMult.ToString("n2");
		}else {
			Bet.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_SelMult.ToString("n0");
		}
		ShowWinNum();
		
	}
	
	
	
	/// <summary>
	/// Each button handler first destroys the one-time info notice if it is still showing.
	/// </summary>
	void OnClickBuy()
	{
		if (InfoNotice) {
			if (InfoNotice.activeSelf) {
				Destroy(InfoNotice.gameObject);
			}
		}
		
		
		//打开Pay
		m_ControlMgr.m_PhoneHelper.F_GooglePlayPay();
		
	}
	
	void OnClickMinus()
	{
		if (InfoNotice) {
			if (InfoNotice.activeSelf) {
				Destroy(InfoNotice.gameObject);
			}
		}
		
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
			NoviceTipScr.OnMinusOK();
		}
		// Bet changes only while no spin is rolling; the sound is chosen before F_SetSlotsMult, so
		// it sees the bet before the change.
		if (!m_isSpinRoll) {
			PlayChangeBet(false);
			m_ControlMgr.m_DBMgr.m_slotsDB.F_SetSlotsMult(false);
		}
		
		//打个点
		m_ControlMgr.m_PhoneHelper.GetEventTrack("click_minus_bet", "CLICK", "UI", 1);
		
		
	}
	
	void OnClickAdd()
	{
		if (InfoNotice) {
			if (InfoNotice.activeSelf) {
				Destroy(InfoNotice.gameObject);
			}
		}
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
			NoviceTipScr.OnAddOK();
		}
		
		if (!m_isSpinRoll) {
			PlayChangeBet(true);
			m_ControlMgr.m_DBMgr.m_slotsDB.F_SetSlotsMult(true);
		}
		
		//打个点
		m_ControlMgr.m_PhoneHelper.GetEventTrack("click_add_bet", "CLICK", "UI", 1);
		
		
	}
	
	/// <summary>
	/// Only records the press; the action runs on release, or after the 1 s hold in Update.
	/// </summary>
	void OnClickSpin()
	{
		if (InfoNotice) {
			if (InfoNotice.activeSelf) {
				Destroy(InfoNotice.gameObject);
			}
		}
		
		m_IfStartPressSpin = true;
	}
	
	/// <summary>
	/// Skipped when the long press has already fired through Update.
	/// </summary>
	void OnClickedSpinRelease()
	{
		if (!m_IfAutoSpin) {
			m_StartPressSpinTimeGo = 0;
			OnClickSpinRelease();
		}
	}
	
	
	void StopAutoSpinOutSide ()
		{
				
				if (m_IfAutoSpinGoing) {
				StopAutoSpin();	
				}
		}
	
	void OnClickSpinRelease()
	{
		// Acts only for a press that started on the Spin button; both press flags are cleared at
		// the end whichever branch ran.
		if (m_IfStartPressSpin) {
			
			
			// This branch covers free spins, the first end of free spins and any V_RespinNum of 0
			// or more; during it Spin can only stop the current spin, end auto mode or request a
			// free-spin click.
			if ((m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0) || m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin ||
				(m_ControlMgr.m_DBMgr.m_slotsDB.V_RespinNum > -1)){	//开始免费旋转
				
				if (m_CanStop) {
					m_CanStop = false;
					SpinBox.enabled = false;
					SpinBG.spriteName = m_NotSpin;
					
					m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.SpinStop,null,null);
					
					
					
				}else if (SpinBG.spriteName == m_CanAutoSpin) {
					//AutoRunSpin
					if (m_IfAutoSpinGoing) {
						m_IfAutoSpinGoing = false;
						AutoLastTime();
					}
				}else {
					if (m_IfFreeSpinClickSpin) {
						m_IfFreeSpinClickSpin = false;

						if (m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.goldReward || m_ControlMgr.m_DBMgr.m_slotsDB.V_RewardStyle == EM_RewardStyle.multiGoldReward || m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
							m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FreeSpinClickSpin,null,null);
							
						}
						
						
					}
					
					if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
						m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.FreeSpinClickSpin,null,null);
					}
				}
			}else {
				// Normal branch, checked in order: stop auto mode, then long press, then stop the
				// running spin, then start a normal spin.
				if (m_IfAutoSpinGoing) {
					//AutoRunSpin
					StopAutoSpin();
				}else if (m_IfAutoSpin) {
					if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
						ShortPressSpin();
						HideAutoSpin();
					}else {
						// A long press outside novice mode opens the auto-spin choices and
						// disables the side buttons; the Spin button stays usable.
						AutoSpinPlane.SetActive(true);
						ChangeBtnWithoutSpin(false);
					}
				}else if (m_CanStop) {
					m_CanStop = false;
					SpinBox.enabled = false;
					SpinBG.spriteName = m_NotSpin;
					m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.SpinStop,null,null);
					
				}else {
					ShortPressSpin();
					
					HideAutoSpin();
				}
			}
			
			
			m_IfStartPressSpin = false;
			m_IfAutoSpin = false;
		}
	}
	
	
	/// <summary>
	/// Ends auto mode immediately, with no last spin, and restores the normal buttons; this also
	/// runs when auto mode was not active.
	/// </summary>
	void MoneyNotEnoughInAutoSpin()
	{
				
				m_IfAutoSpinGoing = false;
				m_IfAutoSpinLastTime = false;
				m_IfAutoSpinLastTimeEnd = false;
			
		
				ChangeStopAutoSpinState();
		
	}
	
	
	/// <summary>
	/// The running spin becomes the last one: the next CanSpin schedules it with zero delay, and
	/// Update then restores the buttons.
	/// </summary>
	void StopAutoSpin()
	{
		m_IfAutoSpinGoing = false;
		m_IfAutoSpinLastTime = true;
		AutoLastTime();
	}
	
	/// <summary>
	/// Starts one paid spin when the reels are idle. The shown gold snaps to its pending target
	/// before the play cost is taken, and novice mode skips the charge and uses its own 4 s server
	/// timer instead of the 0.8 s one.
	/// </summary>
	void ShortPressSpin()
	{
		
		if (Hand.activeSelf) {
			Hand.SetActive(false);
		}
		
		if (!m_isSpinRoll) {
			Debuger.Log("EM_GAMEEVENT.CanSpinSpin");
			
			if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1) {
				// Spins can only be stopped by hand outside novice mode and outside auto mode.
				if (m_IfAutoSpinGoing || m_IfAutoSpinLastTime) {
					m_CanStop = false;
				}else {
					m_CanStop = true;
				}
				
			}else {
				m_CanStop = false;
			}
			
			if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
				NoviceTipScr.OnSpin();
				m_ifNoviceTips = true;
				
				m_noviceTipsStart = true;
			}
			
			m_isSpinRoll = true;
			
			// During auto mode ChangeStartAutoSpinState has already set the buttons, so they are
			// not reset here.
			if (!m_IfAutoSpinGoing && (!m_IfAutoSpinLastTime)) {
				ChangeBtnState();
			}
			
			
			m_NewGoldAddNum = false;
			m_GoldNum = m_newGoldNum;	//计分变化
			m_StartChange = false;
			ShowGoldChange();
			
			
			if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1) {
				//发1次Spin请求		
				//玩家扣钱
				m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPoint(-(long)m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost);
			}
			
			//旋转的声音
			if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1) {
				m_ifSpining = true;
			}
			
			
			
			
			//屏蔽点击并滚动
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StartSpin,null,null);
			
			//玩家的操作
			StartSpin();
			
			
			if (PlayLine.enabled) {
				PlayLine.enabled = false;
			}
			
			SlotPropPanel.StartSpin ();
			// A new spin cancels any pending sound pause from the previous spin.
			m_DelayPause = false;
			m_DelayPauseGo = 0;
			
			m_DelayPauseAll = 3;
		}
	}
	
	void StartSpin()
	{
		// A V_SlotPanel of 0 spins the 5×3 reel set and FourToFive spins Slots_5_4Pre; for other
		// values only the win-line and reward managers are started.
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotPanel == 0) {
			Slots_5_3Pre.StartSpin();
		}else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotPanel == EM_SlotPanelType.FourToFive) {
			Slots_5_4Pre.StartSpin();
		}
		
		SlotsWinLineMgr.StartSpin();
		SlotsRewardMgr.StartSpin();
	}
	
	
	/// <summary>
	/// Starts a free spin with no play cost; it otherwise follows ShortPressSpin, but always allows
	/// stopping outside novice mode and leaves the button states unchanged.
	/// </summary>
	void StartFreeSpin()
	{
		
		if (Hand.activeSelf) {
			Hand.SetActive(false);
		}
		
		if (m_IfFreeSpinClickSpin) {
			m_IfFreeSpinClickSpin = false;
		}
		
		Debuger.Log("EM_GAMEEVENT.CanSpinFree");
		
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1) {
			m_CanStop = true;
		}else {
			m_CanStop = false;
		}
		
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 0) {
			NoviceTipScr.OnSpin();
			m_ifNoviceTips = true;
			
			m_noviceTipsStart = true;
		}
		
		m_NewGoldAddNum = false;
		m_StartChange = false;
		m_GoldNum = m_newGoldNum;	//计分变化
		ShowGoldChange();
		
		
		
		Debuger.Log("StartSpin");
		//屏蔽点击并滚动
		m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.StartSpin,null,null);
		
		//玩家的操作
		StartSpin();
		
		
		m_DelayPause = false;
		m_DelayPauseGo = 0;
		
		m_DelayPauseAll = 3;
		
		
		if (PlayLine.enabled) {
			PlayLine.enabled = false;
		}
		
		
		SlotPropPanel.StartSpin ();
		
		
		//旋转的声音
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1) {
			m_ifSpining = true;
		}
	}
	
	
	void HideAutoSpin()
	{
		AutoSpinPlane.SetActive(false);
	}
	
	/// <summary>
	/// Changes the state of the button.
	/// </summary>
	void ChangeBtnState()
	{
		
		// The waiting animation plays only while the buttons are usable.
		if (m_isSpinRoll) {
			WaitSpinAnim.F_StopPlay();
		}else {
			WaitSpinAnim.F_StartPlay();
		}
		
		// All main buttons are usable exactly when no spin is rolling; isNew 6 then disables the
		// bet buttons again.
		bool mIfSpin = !m_isSpinRoll;
		
		
		SpinBox.enabled = mIfSpin;
		AddBox.enabled = mIfSpin;
		MinBox.enabled = mIfSpin;
		BuyBox.enabled = mIfSpin;
		
		
		SettingBox.enabled = mIfSpin;
		VipBox.enabled = mIfSpin;
		CollcetBox.enabled = mIfSpin;
		Video777Box.enabled = mIfSpin;
		
		if (m_ControlMgr.m_DBMgr.m_ShopDB.V_BuyEffect == "1") {
			BuyEffect.SetActive(mIfSpin);
		}
		
		PlayTableBox.enabled = mIfSpin;
		
		if (mIfSpin) {
			SpinBG.spriteName = m_CanSpin;
			AddBG.spriteName = m_CanAdd;
			MinBG.spriteName = m_CanMin;
			BuyBG.spriteName = m_CanBuy;
			
			PlayTableBG.spriteName = m_CanPlayTable;
			
		}else {
			SpinBG.spriteName = m_NotSpin;
			AddBG.spriteName = m_NotAdd;
			MinBG.spriteName = m_NotMin;
			BuyBG.spriteName = m_NotBuy;
			
			PlayTableBG.spriteName = m_NotPlayTable;
		}
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.isNew == 6) {
			AddBox.enabled = false;
			MinBox.enabled = false;
			AddBG.spriteName = m_NotAdd;
			MinBG.spriteName = m_NotMin;
		}
	}
	
	/// <summary>
	/// Changes the state of the button after play table.
	/// </summary>
	public void ChangeBtnStateAfterPlayTable(bool CanUseState)
	{
		// Unlike ChangeBtnState, this leaves the buy, setting, VIP, collect and video buttons
		// unchanged.
		if (CanUseState) {
			WaitSpinAnim.F_StartPlay();
		}else {
			WaitSpinAnim.F_StopPlay();
		}
		
		SpinBox.enabled = CanUseState;
		AddBox.enabled = CanUseState;
		MinBox.enabled = CanUseState;
		PlayTableBox.enabled = CanUseState;
		
		
		if (CanUseState) {
			SpinBG.spriteName = m_CanSpin;
			AddBG.spriteName = m_CanAdd;
			MinBG.spriteName = m_CanMin;
			PlayTableBG.spriteName = m_CanPlayTable;
		}else {
			SpinBG.spriteName = m_NotSpin;
			AddBG.spriteName = m_NotAdd;
			MinBG.spriteName = m_NotMin;
			PlayTableBG.spriteName = m_NotPlayTable;
		}
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.isNew == 6) {
			AddBox.enabled = false;
			MinBox.enabled = false;
			AddBG.spriteName = m_NotAdd;
			MinBG.spriteName = m_NotMin;
		}
	}
	
	/// <summary>
	/// Toggles only the side buttons; the long-press path uses it so the auto-spin panel can open
	/// while Spin stays live.
	/// </summary>
	public void ChangeBtnWithoutSpin(bool CanUseState)
	{
		BuyBox.enabled = CanUseState;
		SettingBox.enabled = CanUseState;
		VipBox.enabled = CanUseState;
		CollcetBox.enabled = CanUseState;
		Video777Box.enabled = CanUseState;
		PlayTableBox.enabled = CanUseState;
		
		if (m_ControlMgr.m_DBMgr.m_ShopDB.V_BuyEffect == "1") {
			BuyEffect.SetActive(CanUseState);
		}
		
		if (CanUseState) {
			BuyBG.spriteName = m_CanBuy;
			PlayTableBG.spriteName = m_CanPlayTable;
		}else {
			BuyBG.spriteName = m_NotBuy;
			PlayTableBG.spriteName = m_NotPlayTable;
		}
	}
	
	
	/// <summary>
	/// Rolls the win counter from the shown value up to V_LastWin; a win that is not larger than
	/// the shown value is ignored. The speed uses the win truncated to whole coins.
	/// </summary>
	void WinNumChange()	//中奖
	{
		
		m_NewWinNum = m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin;
		if (m_NewWinNum>m_winNum) {
			m_ChangeWinNum = m_winNum;
			m_WinChangeSpeed = ChangeGoldSpeedByValueFloat((int)m_NewWinNum);
			m_IsWinChange = true;
			//spin表演之后，特效
			if (m_ControlMgr.m_DBMgr.m_slotsDB.V_UseDoubleCoinResult > 0) {
				
				if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0) {
					m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_SpinAudioEff,false);
				}
				
				// Each doubled result creates a new effect under PropDoubleFather, at its local
				// origin and unit scale.
				GameObject DoubleEff = (GameObject)Instantiate(PropDoubleEff) as GameObject; 
				DoubleEff.transform.parent = PropDoubleFather.transform;
				DoubleEff.transform.localPosition = Vector3.zero;
				DoubleEff.transform.localScale = new Vector3(1,1,1);
			}
			
			
			if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Multiply > 1) {
				
				// Toggling the object off and on restarts its effect even if it is already active.
				Eff.SetActive(false);
				Eff.SetActive(true);
			}
		}
		
	}
	
	/// <summary>
	/// Same as WinNumChange but for bonus amounts, using the fixed 2 s roll speed.
	/// </summary>
	void WinNumChange2(float NewWinNum)
	{
		
		m_NewWinNum = NewWinNum;
		if (m_NewWinNum>m_winNum) {
			m_ChangeWinNum = m_winNum;
			
			m_WinChangeSpeed = ChangeGoldSpeedByValueFloat2((int)m_NewWinNum);
			
			m_IsWinChange = true;
		}
		
	}
	
	void ShowWinNum()
	{
		// Two decimals only when the value has a fractional part.
		float tnums = m_winNum - (int)m_winNum;
		if (tnums > 0) {
			
			WinNum.text = m_winNum.ToString("n2");
			
		}else {
			
			WinNum.text = m_winNum.ToString("n0");
			
		}
		
		
	}
	/// <summary>
	/// No caller in this class; stops the win roll where it is.
	/// </summary>
	void OnChangeEnd()
	{
		m_IsWinChange = false;
	}
	
	
	//==============================声音========================================
	void InitScenceSpinEff()
	{
		m_PlusBtnAudio = m_ControlMgr.m_SoundMgr.F_GetResAudioClip ("Sound/UI/ClickPlus");
		m_MinusBtnAudio = m_ControlMgr.m_SoundMgr.F_GetResAudioClip ("Sound/UI/ClickMinus");
		
		
		// Spin and background clips are looked up in the resource pack named after the current
		// mission; background clips are loaded only when their names are not empty.
		string path = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		m_SpinAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(path,"Spin");
		m_FreeSpinAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(path,"FreeSpin");
		
		string tstr = m_ControlMgr.m_DBMgr.m_slotsDB.V_BGSound;		//添加背景音乐
		if (tstr != "") {
			m_BGSoundAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(path,tstr);
		}
		tstr = m_ControlMgr.m_DBMgr.m_slotsDB.V_BGFreeSound;
		if (tstr != "") {
			m_BGFreeAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(path,tstr);
		}
	}
	
	void PlayBGMusicWhenEnterGame()
	{
		// Nothing plays on entry during a turntable free spin.
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_IfTurntableFreeSpin) {
			return;
		}
		
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0) {
			// With free spins pending outside novice mode, the normal background loop is stopped
			// and the free-spin loop plays; otherwise the normal background plays.
			if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0 || m_ControlMgr.m_DBMgr.m_slotsDB.V_FirstEndFreeSpin) {
				if(m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1){
					if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGFreeSound != "") {
						if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGSound != "") {
							if (m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_BGSoundAudio) && m_BGSoundSource != null) {
								m_BGSoundSource.Stop();
							}
						}
						
						
						if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_BGFreeAudio)) {
							m_BGFreeSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_BGFreeAudio,true	);
						}
						
					}
				}else {
					if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGSound != "") {
						
						if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_BGSoundAudio)) {
							m_BGSoundSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_BGSoundAudio,true);
						}
						
					}
				}
				
			}else {
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGSound != "") {
					
					if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_BGSoundAudio)) {
						m_BGSoundSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_BGSoundAudio,true);
					}
					
				}
			}
		}
	}
	
	
	/// <summary>
	/// Starts looping spin sounds when effects are on, without starting a clip twice. Sources are
	/// created once through F_PlayNewAudioClip and then reused with Play, so StopSpinEff and
	/// PauseSpinEff can reach them later.
	/// </summary>
	void PlaySpinEff()
	{
		
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0) {
			
			// The free-spin path runs only outside novice mode; it swaps to the free-spin
			// background, and it plays the spin loop only when V_BGAndSpinMusic is not empty.
			if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum > 0 && m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips == 1) {
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGFreeSound != "") {
					if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGSound != "") {
						if (m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_BGSoundAudio) && m_BGSoundSource != null) {
							m_BGSoundSource.Stop();
						}
					}
					
					
					if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_BGFreeAudio)) {
						m_BGFreeSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_BGFreeAudio,true	);
					}
					
					if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGAndSpinMusic != "") {
						// A mission with no FreeSpin clip falls back to the normal spin loop.
						if (m_FreeSpinAudio) {
							if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_FreeSpinAudio)) {
								if (m_FreeSpinSource == null) {
									m_FreeSpinSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_FreeSpinAudio,true	);
								}else {
									m_FreeSpinSource.Play();
								}
								
							}
						}else {
							if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_SpinAudio)) {
								if (m_SpinSource == null) {
									m_SpinSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_SpinAudio,true	);
								}else {
									m_SpinSource.Play();
								}
								
							}
						}
					}
					
				}else {
					if (m_FreeSpinAudio) {
						if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_FreeSpinAudio)) {
							if (m_FreeSpinSource == null) {
								m_FreeSpinSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_FreeSpinAudio,true	);
							}else {
								m_FreeSpinSource.Play();
							}
							
						}
					}else {
						if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_SpinAudio)) {
							if (m_SpinSource == null) {
								m_SpinSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_SpinAudio,true	);
							}else {
								m_SpinSource.Play();
							}
							
						}
					}
				}
				
				
			}else {
				
				
				// With a normal background, the spin loop is added only when V_BGAndSpinMusic is
				// not empty; with no background the spin loop always plays.
				if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGSound != "") {
					
					if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_BGSoundAudio)) {
						m_BGSoundSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_BGSoundAudio,true	);
					}
					
					if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGAndSpinMusic != "") {
						
						if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_SpinAudio)) {
							if (m_SpinSource == null) {
								m_SpinSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_SpinAudio,true	);
							}else {
								m_SpinSource.Play();
							}
							
						}
					}
				}else {
					
					if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_SpinAudio)) {
						if (m_SpinSource == null) {
							m_SpinSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_SpinAudio,true	);
						}else {
							m_SpinSource.Play();
						}
						
					}
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Stops both spin loops; PauseSpinEff only pauses them, so Play can continue them.
	/// </summary>
	void StopSpinEff()
	{
		if (m_FreeSpinSource != null) {
			m_FreeSpinSource.Stop();
		}
		if (m_SpinSource != null) {
			m_SpinSource.Stop();
		}
		
	}
	
	void PauseSpinEff()
	{
		if (m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_FreeSpinAudio)) {
			if (m_FreeSpinSource != null) {
				m_FreeSpinSource.Pause();
			}
		}
		if (m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_SpinAudio)) {
			if (m_SpinSource != null) {
				m_SpinSource.Pause();
			}
		}
		
	}
	
	
	/// <summary>
	/// At the bet limit the opposite sound plays: add at V_MaxBet uses the minus clip, and minus at
	/// V_MinBet uses the plus clip.
	/// </summary>
	void PlayChangeBet(bool isAddBet)
	{
		float m_UseBet = m_ControlMgr.m_DBMgr.m_LvDB.V_UseBet;
		
		if (isAddBet) {
			if (m_UseBet == m_ControlMgr.m_DBMgr.m_LvDB.V_MaxBet) {
				m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_MinusBtnAudio,false);
			}else {
				m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_PlusBtnAudio,false);
			}
		}else {
			if (m_UseBet == m_ControlMgr.m_DBMgr.m_LvDB.V_MinBet) {
				m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_PlusBtnAudio,false);
			}else {
				m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_MinusBtnAudio,false);
			}
		}
	}
	
	void StopFreeSpinBGEff()	//免费spin停止
	{
		// The free-spin background stops only after the free-spin count reaches zero.
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeSpinNum <= 0) {
			if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BGFreeSound != "") {
				if (m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_BGFreeAudio)) {
					m_BGFreeSource.Stop();
				}
			}
		}
	}
	//==============================声音========================================
	
	
	/// <summary>
	/// Auto Spin
	/// </summary>
	/// 
	void OnPress100()
	{
		// Each OnPress/OnRelease pair shows a button highlight only while the button is held;
		// OnClick starts the series.
		Auto100Pic.enabled = true;
		
	}
	void OnRelease100()
	{
		Auto100Pic.enabled = false;
	}
	void OnClick100()
	{
		StartAutoSpin(100);
	}
	
	void OnPress30()
	{
		Auto30Pic.enabled = true;
	}
	void OnRelease30()
	{
		Auto30Pic.enabled = false;
	}
	void OnClick30()
	{
		StartAutoSpin(30);
	}
	
	void OnPress10()
	{
		Auto10Pic.enabled = true;
	}
	void OnRelease10()
	{
		Auto10Pic.enabled = false;
	}
	void OnClick10()
	{
		StartAutoSpin(10);
	}
	
	void OnPress5()
	{
		Auto5Pic.enabled = true;
	}
	void OnRelease5()
	{
		Auto5Pic.enabled = false;
	}
	void OnClick5()
	{
		StartAutoSpin(5);
	}
	
	/// <summary>
	/// Starts an auto series of SpinNum spins: the label shows SpinNum, the count drops to
	/// SpinNum-1, and the first spin runs at once.
	/// </summary>
	void StartAutoSpin(int SpinNum)
	{
		m_ControlMgr.m_DBMgr.m_slotsDB.V_AutoSpinNum = SpinNum;
		HideAutoSpin();
		ChangeStartAutoSpinState();
		m_IfAutoSpinGoing = true;
		ShowAutoLab();
		
		m_ControlMgr.m_DBMgr.m_slotsDB.V_AutoSpinNum -= 1;
		ShortPressSpin();
		
	}
	
	void ShowAutoLab()
	{
		AutoSpinNum.text = m_ControlMgr.m_DBMgr.m_slotsDB.V_AutoSpinNum.ToString();
	}
	
	/// <summary>
	/// Locks every button except Spin, which shows the stop-auto sprite so a tap ends the series.
	/// </summary>
	void ChangeStartAutoSpinState()
	{
		ShowAutoLab();
		AutoSpinNum.enabled = true;
		WaitSpinAnim.F_StopPlay();
		AddBox.enabled = false;
		MinBox.enabled = false;
		
		
		BuyBox.enabled = false;
		SettingBox.enabled = false;
		VipBox.enabled = false;
		CollcetBox.enabled = false;
		Video777Box.enabled = false;
		
		if (m_ControlMgr.m_DBMgr.m_ShopDB.V_BuyEffect == "1") {
			BuyEffect.SetActive(false);
		}
		PlayTableBox.enabled = false;
		
		SpinBG.spriteName = m_CanAutoSpin;
		AddBG.spriteName = m_NotAdd;
		MinBG.spriteName = m_NotMin;
		BuyBG.spriteName = m_NotBuy;
		PlayTableBG.spriteName = m_NotPlayTable;
	}
	
	/// <summary>
	/// Locks Spin while the last auto spin finishes.
	/// </summary>
	void AutoLastTime()
	{

			SpinBox.enabled = false;
			SpinBG.spriteName = m_NotAutoSpin;
	}
	
	
	/// <summary>
	/// Clears the remaining auto count and restores every button to usable, then applies the isNew
	/// 6 bet lock.
	/// </summary>
	void ChangeStopAutoSpinState()
	{
		m_ControlMgr.m_DBMgr.m_slotsDB.V_AutoSpinNum = 0;
		AutoSpinNum.enabled = false;
		WaitSpinAnim.F_StartPlay();
		SpinBox.enabled = true;
		AddBox.enabled = true;
		MinBox.enabled = true;
		
		BuyBox.enabled = true;
		SettingBox.enabled = true;
		VipBox.enabled = true;
		CollcetBox.enabled = true;
		Video777Box.enabled = true;
		
		if (m_ControlMgr.m_DBMgr.m_ShopDB.V_BuyEffect == "1") {
			BuyEffect.SetActive(true);
		}
		PlayTableBox.enabled = true;
		
		SlotPropPanel.InitBox();
		
		SpinBG.spriteName = m_CanSpin;
		AddBG.spriteName = m_CanAdd;
		MinBG.spriteName = m_CanMin;
		BuyBG.spriteName = m_CanBuy;
		PlayTableBG.spriteName = m_CanPlayTable;
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.isNew == 6) {
			AddBox.enabled = false;
			MinBox.enabled = false;
			AddBG.spriteName = m_NotAdd;
			MinBG.spriteName = m_NotMin;
		}
	}	
	
	/// <summary>
	/// Shows the count, then decrements it; when it reaches 0 the spin still runs but is marked as
	/// the last one. Example: a series of 5 shows 5, 4, 3, 2 and 1 across its five spins.
	/// </summary>
	void StartNextAutoSpin()
	{
		ShowAutoLab();
		
		m_ControlMgr.m_DBMgr.m_slotsDB.V_AutoSpinNum -= 1;
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_AutoSpinNum == 0) {
			StopAutoSpin();
		}
		
		ShortPressSpin();
		
	}	
	
}
