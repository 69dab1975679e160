/*
 * Drives a jackpot bar: three jackpot labels that count toward the current mission's values, a
 * progress slider, and the flying point objects that feed it. InitOneJackPot must run first; it
 * loads the bar's textures and sounds and shows the mission's values without animation. On
 * slotsResultOk the labels count toward fresh mission values over 40 seconds. On OneJackPot with
 * parameter 0, one point is spawned per stored position. Each point calls EndWalletPoint when it
 * lands; after two half-second waits this plays the finish sound, animates the slider toward
 * OneJackPotGo/OneJackPotAll and sends DiamondPointEnd.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class OneJackPotBar_pre :ViewBase ,EventHandler{
	/// <summary>
	/// Maps a reel icon index to the count shown on the point spawned there. The whole map is
	/// replaced from the slots database on each OneJackPot event.
	/// </summary>
	private Dictionary<int,int> m_CreatPosList = new Dictionary<int, int>();
	public GameObject[] EffList;
	public GameObject Icon_16Pre;
	public GameObject OneJackPotPointPre;
	public UISprite BGUp;
	public UISprite BGDown;
	public GameObject BGDownFather;
	public UISprite BGOld;
	public UISlider DiamondSlide;
	public UILabel MiniValue;
	public UILabel MajorValue;
	public UILabel MegaValue;
	public UILabel MegaMinBetLab;
	public GameObject MegaMinBet;
	private List<Icon_16Anim_pre> Icon_16Scr=new List<Icon_16Anim_pre>();
	private List<OneJackPotPoint_pre> OneJackPotPoitnScr=new List<OneJackPotPoint_pre>();
	private MissionDB.MissionInfo m_myMission;
	private double m_JackPotDataMini;
	private double m_JackPotDataMajor;
	private double m_JackPotDataMega;
	
	private bool m_IsPlayedDiamondStartEff=false;
	private bool m_IsPlayedDiamondFinishEff=false;
	//---------------
	public AudioClip DiamondFinishAudioDef;
	public AudioClip DiamondStartAudioDef;
	private AudioClip m_DiamondFinishAudio;
	private AudioSource m_DiamondFinishSource;
	private AudioClip m_DiamondStartAudio;
	private AudioSource m_DiamondStartSource;
	//=======
	private bool m_IfPointFinish=false;
	private float m_DiamondFinishTime=0.5f;
	private float m_DiamondFinishTimeGo=0f;	
	
	private bool m_IfDelayCollect=false;
	private float m_DelayCollectTime=0.5f;
	private float m_DelayCollectTimeGo=0f;	
	
	/// <summary>
	/// Each of the three label counters below follows the same pattern: a displayed value, a
	/// per-second speed, a running flag, elapsed seconds, and a duration after which the value
	/// snaps to its target.
	/// </summary>
	private double m_JackPotValue1=0;
	private double m_JackPotValueSpeed1 =0;
	private bool m_IfStartJackPot1=false;
	private float m_StartJackPotGo1=0f;
	private float m_StartJackPotTime1=40f;
	//======================
	private double m_JackPotValue2=0;
	private double m_JackPotValueSpeed2 =0;
	private bool m_IfStartJackPot2=false;
	private float m_StartJackPotGo2=0f;
	private float m_StartJackPotTime2=40f;
	//======================
	private double m_JackPotValue3=0;
	private double m_JackPotValueSpeed3 =0;
	private bool m_IfStartJackPot3=false;
	private float m_StartJackPotGo3=0f;
	private float m_StartJackPotTime3=40f;
	//=========================
	private float m_JackPotValue4=0;//当前值，从wallet获取
	private float m_JackPotValue4All=0;//wallet马上要设置的值
	private float m_JackPotValueSpeed4 =0;
	private bool m_IfStartJackPot4=false;
	private float m_StartJackPotGo4=0f;
	/// <summary>
	/// The slider fraction animates over 2 seconds, against 40 seconds for the labels.
	/// </summary>
	private float m_StartJackPotTime4=2f;
	// Use this for initialization
	void Start () {
		RegisterEventHandle(EM_GAMEEVENT.slotsResultOk,this);
		RegisterEventHandle(EM_GAMEEVENT.JackPotEnd,this);
		RegisterEventHandle(EM_GAMEEVENT.OneJackPot,this);

		// Activates the effect object whose index equals the bar type, so EffList needs an entry
		// for every type value in use.
		EffList[m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotType].SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		//锁定大奖机会的值
		if(m_IfStartJackPot1)
		{
			m_StartJackPotGo1+=Time.deltaTime;
			// Linear step toward the target. The snap below removes drift from summing variable
			// frame times.
			m_JackPotValue1=m_JackPotValue1+Time.deltaTime*m_JackPotValueSpeed1;
			if(m_StartJackPotGo1>=m_StartJackPotTime1)
			{
				m_JackPotValue1=m_JackPotDataMini;
				m_IfStartJackPot1=false;
				m_StartJackPotGo1=0f;
			}
			MiniValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotValue1.ToString("n2"));
		}
		if(m_IfStartJackPot2)
		{
			m_StartJackPotGo2+=Time.deltaTime;
			m_JackPotValue2=m_JackPotValue2+Time.deltaTime*m_JackPotValueSpeed2;
			if(m_StartJackPotGo2>=m_StartJackPotTime2)
			{
				m_JackPotValue2=m_JackPotDataMajor;
				m_IfStartJackPot2=false;
				m_StartJackPotGo2=0f;
			}
			MajorValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotValue2.ToString("n2"));
		}
		if(m_IfStartJackPot3)
		{
			m_StartJackPotGo3+=Time.deltaTime;
			m_JackPotValue3=m_JackPotValue3+Time.deltaTime*m_JackPotValueSpeed3;
			if(m_StartJackPotGo3>=m_StartJackPotTime3)
			{
				m_JackPotValue3=m_JackPotDataMega;
				m_IfStartJackPot3=false;
				m_StartJackPotGo3=0f;
			}
			MegaValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotValue3.ToString("n2"));
		}
		
		//进度条
		if(m_IfStartJackPot4)
		{
			m_StartJackPotGo4+=Time.deltaTime;
			m_JackPotValue4=m_JackPotValue4+Time.deltaTime*m_JackPotValueSpeed4;
			if(m_StartJackPotGo4>=m_StartJackPotTime4)
			{
				m_JackPotValue4=m_JackPotValue4All;
				m_IfStartJackPot4=false;
				m_StartJackPotGo4=0f;
			}
			DiamondSlide.sliderValue=m_JackPotValue4;
		}
		
		// Second half-second wait. It starts after the finish sound, then moves the slider and
		// signals that the points are done.
		if(m_IfDelayCollect)
		{
			m_DelayCollectTimeGo+=Time.deltaTime;
			if(m_DelayCollectTimeGo>m_DelayCollectTime)
			{
				m_IfDelayCollect=false;
				m_DelayCollectTimeGo=0f;
				ChangeWalletValue();
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DiamondPointEnd,null,null);
			}		
		}
		
		if(m_IfPointFinish)
		{
			m_DiamondFinishTimeGo+=Time.deltaTime;
			if(m_DiamondFinishTimeGo>m_DiamondFinishTime)
			{
				m_DiamondFinishTimeGo=0f;
				m_IfPointFinish=false;
				// Clearing the guard first makes the finish sound play once per finish rather than
				// once per bar lifetime.
				m_IsPlayedDiamondFinishEff=false;
				PlayDiamondFinishEff();
				m_IfDelayCollect=true;
			}
		}
	}
	
	//EventHandler接口方法实现
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if(EventId==EM_GAMEEVENT.slotsResultOk)
		{
			// The mission is reread so the counters aim at the values from this spin's result.
			m_myMission=m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission;
			if(m_myMission!=null)
			{
				m_JackPotDataMini=m_myMission.OneJackPotMinor;
				m_JackPotDataMajor=m_myMission.OneJackPotMajor;
				m_JackPotDataMega=m_myMission.OneJackPotMega;

				StartMove();
			}
		}
		if(EventId==EM_GAMEEVENT.JackPotEnd)
		{
			ChangeStatus();
		}
		if(EventId==EM_GAMEEVENT.OneJackPot)
		{
			// Only parameter value 0 spawns points. The cast requires Parameter1 to be a boxed
			// int.
			if((int)Parameter1==0)
			{
				#region 
				m_CreatPosList=m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotPos; 
				InitOneJackPotPoint();
				#endregion
			}
		}
	}
	//-----------------My custom methods-----------

	void ChangeWalletValue()
	{
		// The float casts avoid integer division, so 30 of 100 gives 0.3. If the slider is at 0.1,
		// it rises at (0.3 − 0.1) / 2 = 0.1 per second. If it is already above the target, it
		// drops there at once.
		m_JackPotValue4All=(float)m_myMission.OneJackPotGo/(float)m_myMission.OneJackPotAll;
		if(m_JackPotValue4>m_JackPotValue4All)
		{
			m_JackPotValue4=m_JackPotValue4All;
		}
		else
		{
			m_IfStartJackPot4=true;
			m_StartJackPotGo4=0f;
			m_JackPotValueSpeed4=(m_JackPotValue4All-m_JackPotValue4)/m_StartJackPotTime4;
		}
		DiamondSlide.sliderValue=m_JackPotValue4;
	}
	
	void ChangeBetStatus()	
	{
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost < m_ControlMgr.m_DBMgr.m_slotsDB.V_JackPotMinBet)
		{
			MegaMinBet.SetActive(true);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IfJackPotMinBetStart = true;
		}
		else
		{
			MegaMinBet.SetActive(false);
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IfJackPotMinBetStart = false;
		}
	}
	/// <summary>
	/// Called by each OneJackPotPoint_pre when its flight ends.
	/// </summary>
	public void EndWalletPoint()
	{
		m_IfPointFinish=true;
	}
	void InitIcon_16Point()
	{
		Icon_16Scr.Clear();
		foreach(int key in m_CreatPosList.Keys)
		{
			Vector3 pos=m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(key);
			CreateIcon_16Point(pos);
		}
	}
	void CreateIcon_16Point(Vector3 Pos)
	{
		GameObject m_Index_1=(GameObject)Instantiate(Icon_16Pre);
		m_Index_1.name="new_Icon_16";
		m_Index_1.transform.parent=transform;
		m_Index_1.transform.position=new Vector3(Pos.x,Pos.y,-5f);
		m_Index_1.transform.localScale=new Vector3(1f,1f,1f);
		
		Icon_16Anim_pre m_Index_2=m_Index_1.GetComponent<Icon_16Anim_pre>();
		float fromX=transform.localPosition.x;
		float fromy=transform.localPosition.y;
		if(m_Index_2!=null)
		{
			m_Index_2.F_Init(fromX,fromy,-5f,gameObject);
			Icon_16Scr.Add(m_Index_2);
		}
	}
	public void EndIcon16_Anim()
	{
		InitOneJackPotPoint();
	}
	void InitOneJackPotPoint()
	{
		// Clearing the guard lets the start sound play once for each batch of points.
		m_IsPlayedDiamondStartEff=false;
		PlayDiamondStartEff();
		// Only the references are cleared; each spawned point destroys itself after notifying this
		// bar.
		OneJackPotPoitnScr.Clear();
		foreach(int key in m_CreatPosList.Keys)
		{
			Vector3 pos=m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(key);
			CreateOneJackPotPoint(pos,m_CreatPosList[key]);
		}
	}
	void CreateOneJackPotPoint(Vector3 Pos,int Num)
	{
		GameObject m_Index_1=(GameObject)Instantiate(OneJackPotPointPre);
		m_Index_1.name="WalletPointPre";
		m_Index_1.transform.parent=transform;
		// Scales the icon position by 0.9, converts it into this bar's local space and offsets it
		// 25 right and 25 down. For example, icon (100, 200) with the bar at (0, -300) gives (115,
		// 455).
		m_Index_1.transform.localPosition=new Vector3(Pos.x*0.9f-transform.localPosition.x+25f,Pos.y*0.9f-transform.localPosition.y-25f,-1f);
		m_Index_1.transform.localScale=new Vector3(1f,1f,1f);
		
		OneJackPotPoint_pre m_Index_2=m_Index_1.GetComponent<OneJackPotPoint_pre>();
		float fromX=m_Index_1.transform.localPosition.x;
		float fromy=m_Index_1.transform.localPosition.y;
		
		// Points fly toward the head sprite BGOld; the point itself adds a type-dependent x
		// offset.
		float toX=BGOld.transform.localPosition.x;
		float toy=BGOld.transform.localPosition.y;
		if(m_Index_2!=null)
		{
			m_Index_2.F_Init(fromX,fromy,toX,toy,Num);
			OneJackPotPoitnScr.Add(m_Index_2);
		}
	}
	
	void ChangeStatus()
	{
	}
	void OnEndMove()
	{
		MiniValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotDataMini.ToString("n2"));
		MajorValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotDataMajor.ToString("n2"));
		MegaValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotDataMega.ToString("n2"));
	}
	void StartMove()
	{
		// If the displayed value is above the new target, it restarts from half the target so it
		// still counts up. For example, showing 1000 with a new target of 800 restarts at 400 and
		// climbs (800 − 400) / 40 = 10 per second. Otherwise it counts up from its current value.
		if(m_JackPotValue1>m_JackPotDataMini)
		{
			m_JackPotValue1=m_JackPotDataMini/2f;
		}
		MiniValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotValue1.ToString("n2"));
		m_JackPotValueSpeed1 = (m_JackPotDataMini - m_JackPotValue1) / m_StartJackPotTime1;
		m_IfStartJackPot1=true;
		m_StartJackPotGo1=0f;

		//================
		if(m_JackPotValue2>m_JackPotDataMajor)
		{
			m_JackPotValue2=m_JackPotDataMajor/2f;
		}
		MajorValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotValue2.ToString("n2"));
		m_JackPotValueSpeed2 = (m_JackPotDataMajor - m_JackPotValue2) / m_StartJackPotTime2;
		m_IfStartJackPot2=true;
		m_StartJackPotGo2=0f;

		//==============
		if(m_JackPotValue3>m_JackPotDataMega)
		{
			m_JackPotValue3=m_JackPotDataMega/2f;
		}
		MegaValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotValue3.ToString("n2"));
		m_JackPotValueSpeed3 = (m_JackPotDataMega - m_JackPotValue3) / m_StartJackPotTime3;
		m_IfStartJackPot3=true;
		m_StartJackPotGo3=0f;
		//=========================
	}
	public void InitOneJackPot()
	{
		safeUseDB();
		initSoundEff();
		m_myMission=m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission;
		string resType="OneJackPotBar";
		string misssionName=m_myMission.name;
		Texture2D tem=m_ControlMgr.m_ResHelper.F_GetTextureInResPack(misssionName,resType);
		m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(BGUp,resType,tem,"AllPngWH",string.Empty);
		BGUp.MakePixelPerfect();
		
		resType="OneJackPotPro";
		tem=m_ControlMgr.m_ResHelper.F_GetTextureInResPack(misssionName,resType);
		m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(BGDown,resType,tem,"AllPngWH",string.Empty);
		// A non-uniform scale stretches the progress sprite to the bar's size. Type 1 uses a
		// narrower width and a shifted parent.
		BGDown.gameObject.transform.localScale=new Vector3(828,22,1);

		if(m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotType == 1)
		{
			BGDown.gameObject.transform.localScale = new Vector3(815,22,1);
			BGDown.gameObject.transform.localPosition = new Vector3(4,-236,1);
			BGDownFather.transform.localPosition = new Vector3(-410f,0,0);
		}
		
		resType="OneJackPotHead";
		tem=m_ControlMgr.m_ResHelper.F_GetTextureInResPack(misssionName,resType);
		m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(BGOld,resType,tem,"AllPngWH",string.Empty);
		BGOld.MakePixelPerfect();
		if(m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotType == 1)
		{
			BGOld.gameObject.transform.localPosition = new Vector3(0,-230,0);
		}

		if(m_myMission!=null)
		{
			m_JackPotDataMini=m_myMission.OneJackPotMinor;
			m_JackPotDataMajor=m_myMission.OneJackPotMajor;
			m_JackPotDataMega=m_myMission.OneJackPotMega;
			// Displayed values start equal to their targets, so a first StartMove with unchanged
			// values has zero speed.
			m_JackPotValue1=m_JackPotDataMini;
			m_JackPotValue2=m_JackPotDataMajor;
			m_JackPotValue3=m_JackPotDataMega;
			MiniValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), m_JackPotDataMini.ToString("n2"));
			MajorValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), m_JackPotDataMajor.ToString("n2"));
			MegaValue.text=string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235),m_JackPotDataMega.ToString("n2"));

			// The slider starts at the mission's progress fraction, with no animation.
			m_JackPotValue4=(float)m_myMission.OneJackPotGo/(float)m_myMission.OneJackPotAll;
			DiamondSlide.sliderValue=m_JackPotValue4;
		}
	}
	void initSoundEff()
	{
		string missionName=m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		// Mission-specific clips from the resource pack take precedence; the inspector defaults
		// are used when the pack lacks them.
		if(m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(missionName,"CollectStart")!=null)
		{
			m_DiamondStartAudio=m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(missionName,"CollectStart");
		}
		else
		{
			m_DiamondStartAudio=DiamondStartAudioDef;
		}
		if(m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(missionName,"CollectFinish")!=null)
		{
			m_DiamondFinishAudio=m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(missionName,"CollectFinish");
		}
		else
		{
			m_DiamondFinishAudio=DiamondFinishAudioDef;
		}
	}
	
	void PlayDiamondFinishEff()
	{
		// An effect setting of 0 silences the sound. Otherwise the guard flag limits playback to
		// once until it is cleared.
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect==0)
		{
		}
		else
		{
			if(m_IsPlayedDiamondFinishEff==false)
			{
				m_IsPlayedDiamondFinishEff=true;
				m_DiamondFinishSource=m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_DiamondFinishAudio,false);
			}
		}
	}
	void PlayDiamondStartEff()
	{
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect==0)
		{
		}
		else
		{
			if(m_IsPlayedDiamondStartEff==false)
			{
				m_IsPlayedDiamondStartEff=true;
				m_DiamondStartSource=m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_DiamondStartAudio,false);
			}
		}
	}
	void StopDiamondFinishEff()
	{
		if(m_DiamondFinishSource!=null)
		{
			if(m_DiamondFinishSource.isPlaying==true)
			{
				m_DiamondFinishSource.Stop();
			}
		}
	}
	void StopDiamondStartEff()
	{
		if(m_DiamondStartSource!=null)
		{
			if(m_DiamondStartSource.isPlaying==true)
			{
				m_DiamondStartSource.Stop();
			}
		}
	}
}
