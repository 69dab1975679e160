/*
 * Runs a bonus wheel. Start turns on the intro effect chosen by V_TurntableType and plays a sound
 * from the current mission's pack. After 8 s, or one frame after OnClickEnd, Update stops the
 * sound, destroys the effect and fills the labels. Setting m_IfStart triggers OnClickSpin, which
 * aims at the stored result and starts an arctangent ease. When the spin time has passed, a 2 s
 * delay leads to OnClickClose.
 */
using UnityEngine;
using System.Collections.Generic;
public class TurntableScattar_pre :ViewBase ,AlertHandler ,EventHandler {

	public GameObject EffStart;
	public TweenPosition TurnTableTween;
	public UISprite TurnTableMain;
	public GameObject TurntableObj;
	public GameObject[] EffList;
	public List<UILabel>  TurntableList;
	public Transform TurntablePre;
	public GameObject StartObj;


	private bool m_IfEffSound0=false;
	private float m_EffTimeSoundGo0=0;
	private float m_EffTimeSound0=8f;
	private bool m_IfEffSound1=false;
	private float m_EffTimeSoundGo1=0;
	private float m_EffTimeSound1=2f;
	private int m_EffInde;
	private List<int> m_TurntableList=new List<int>();
	private float m_dCurAngle=0f;
	private float m_dTime=0f;
	public float m_dCurveMid=7f;
	public float m_dCurveParam=1f;
	private float m_dCurveScale;
	private float m_dCurveOffset;
	public float m_dRotateAngle=3600;
	public float m_dwRotateTime=15f;
	public bool m_IfStartRotation =false;
	public bool m_IfStart=false;
	private bool m_IfMoveStart=true;

	public AudioClip WheelSound;
		
	private AudioSource m_wheelSound;

	//图标预支付声音
	private AudioClip m_IconAudio;
	private AudioSource m_IconSource;
	

	// Use this for initialization
	void Start () {
		//重新打开DB
		safeUseDB();
		
		//登记消息
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		RegisterEventHandle(EM_GAMEEVENT.DiamondPoint, this);
		// The type string is parsed as an index into EffList; only index 1 also swaps the wheel
		// sprite.
		m_EffInde =int.Parse( m_ControlMgr.m_DBMgr.m_slotsDB.V_TurntableType);
		EffList[m_EffInde].SetActive(true);
		if(m_EffInde==1)
		{
			TurnTableMain.spriteName="Turntable2";
		}
		//播放出现声音
		initSoundEff();
		m_IfEffSound0=true;
		PlayIconSound ();
	}
	
	//处理有外部传入值的情况
	#region AlertHandler implementation
	public void F_ShowAlert(string Parameter)
	{
		safeUseDB();
	}
	public void F_ClosedAlert()
	{
	}
	#endregion
	#region EventHandler implementation
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if(EventId==EM_GAMEEVENT.EscCloseAlert)
		{
		}
		else if(EventId==EM_GAMEEVENT.DiamondPoint)
		{
			// Parameter1 must be a boxed int or the cast throws. OnClickClose sends 0, which this
			// branch ignores.
			if((int)Parameter1==1)
			{
				TurnTableTween.Play(false);
			}
		}
	}
	#endregion
	//关闭面板
	private void OnClickClose()
	{
		if(m_ControlMgr.m_DBMgr.m_slotsDB.V_TurntableScattarResult==4)
		{
	
			//计算积分
			m_ControlMgr.m_DBMgr.m_slotsDB.V_IconNowNum+=m_ControlMgr.m_DBMgr.m_slotsDB.V_TurntableScattarList[4];
			// The counter wraps once; for example now 80, prize 30 and full 100 give 110, then 10.
			if(m_ControlMgr.m_DBMgr.m_slotsDB.V_IconNowNum>=m_ControlMgr.m_DBMgr.m_slotsDB.V_IconFullNum)
			{
				m_ControlMgr.m_DBMgr.m_slotsDB.V_IconNowNum-=m_ControlMgr.m_DBMgr.m_slotsDB.V_IconFullNum;
			}
			m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.DiamondPoint,0,null);
			
			m_ControlMgr.m_AlertMgr.F_SetAlertBackAlpha(0.1f);
		}
		else
			TurnTableTween.Play(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(m_IfStart)
		{
			m_IfStart=false;
			OnClickSpin ();
		}
		if(m_IfEffSound0)
		{
			m_EffTimeSoundGo0+=Time.deltaTime;
			// The test is strictly greater, so OnClickEnd, which sets the elapsed time to the
			// limit, takes effect on the next frame.
			if(m_EffTimeSoundGo0>m_EffTimeSound0)
			{
				m_EffTimeSoundGo0=0;
				m_IfEffSound0=false;
				//结束声音
				StopIconSound();
				Destroy(EffList[m_EffInde]);
				InitTurntable();
				TurntableObj.SetActive(true);
			}
		}
		if(m_IfEffSound1)
		{
			m_EffTimeSoundGo1+=Time.deltaTime;
			if(m_EffTimeSoundGo1>m_EffTimeSound1)
			{
				m_EffTimeSoundGo1=1;
				m_IfEffSound1=false;
				OnClickClose();
			}
		}
		if(m_IfStartRotation)
		{
			m_dTime+=Time.deltaTime;
			if(m_dTime <= m_dwRotateTime)
			{
				// The angle is scale × (atan((t − mid)/param) − offset). It is zero at t = 0 and,
				// with OnClickSpin's scale, reaches m_dRotateAngle at m_dwRotateTime. It moves
				// fastest near mid and slowly at both ends. The value is negated before being
				// applied to z.
				m_dCurAngle = m_dCurveScale*(Mathf.Atan((m_dTime - m_dCurveMid)/m_dCurveParam) - m_dCurveOffset);
				m_dCurAngle=-m_dCurAngle;
				TurntablePre.localEulerAngles = new Vector3(0,0,m_dCurAngle);
			}
			else
			{
				m_IfStartRotation = false;
				m_dTime=0;
				m_dCurAngle=0;
				m_IfEffSound1=true;
				if(m_wheelSound!=null)
				{
					if(m_wheelSound.isPlaying)
					{
						m_wheelSound.Stop();
					}
				}
				EffStart.SetActive(true);
			}
		}
	}
	
	void TurnTableMove()
	{
		if(m_IfMoveStart)
		{
			m_IfMoveStart=false;
			StartObj.SetActive(true);
		}
		else
		{
			UnregisterObjEvent(this);
			m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel);	
		}
	}
	
	//初始化转盘按钮的值
	void InitTurntable()
	{		
		m_TurntableList=m_ControlMgr.m_DBMgr.m_slotsDB.V_TurntableScattarList;

		// Fills ten labels with the five values twice, at i and at i+5, so it needs five values
		// and ten labels.
		for(int i=0;i<5;i++)
		{
			TurntableList[i].text = m_TurntableList[i].ToString("n0");
		}
		for(int i=0;i<5;i++)
		{
			TurntableList[i+5].text = m_TurntableList[i].ToString("n0");
		}
	}
	
	private void OnClickEnd()
	{
		m_EffTimeSoundGo0 = m_EffTimeSound0;
	}
	
	private void OnClickSpin()
	{
		StartObj.SetActive(false);
		
		 int TurnResult = m_ControlMgr.m_DBMgr.m_slotsDB.V_TurntableScattarResult; //直接拿到开奖结果
		 // Adds 180 minus 36 per result slot; for example result 4 with 3600 gives 3636 degrees.
		 // This changes the field itself, so a further spin adds the offset again.
		 m_dRotateAngle = m_dRotateAngle+(180-36*TurnResult); 
		
		m_IfStartRotation = true;
		// The offset is the atan value at t = 0, so the angle starts at zero. The scale spreads
		// the total over the atan span; with mid 7, param 1 and time 15 that span is about 1.446 +
		// 1.429 = 2.875 rad.
		m_dCurveOffset = Mathf.Atan(-m_dCurveMid/m_dCurveParam);
		m_dCurveScale = m_dRotateAngle/(Mathf.Atan((m_dwRotateTime-m_dCurveMid)/m_dCurveParam) - m_dCurveOffset);
		
		//点击开始声音
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0)
		{
			m_wheelSound=m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(WheelSound,false);
		}
		
	}

	//初始化声音效果
	void initSoundEff()
	{
		string temp = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		// The clip is taken from the current mission's resource pack under "TurntableSound", or
		// left null when absent.
		if(m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(temp, "TurntableSound")!=null)
			m_IconAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(temp,"TurntableSound");
		else
		{
			m_IconAudio = null;
		}
	}
	
	//播放
	void PlayIconSound()
	{
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0)
		{
			// m_IconSource stays null when effects are off, and StopIconSound checks for that.
			m_IconSource=m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_IconAudio,false);
		}	
	}
	//停止
	void StopIconSound()
	{
		if(m_IconSource!=null)
		{
			if(m_IconSource.isPlaying)
			{
				m_IconSource.Stop();
			}
		}
	}

}
