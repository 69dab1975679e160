/*
 * Shows a multiplier win popup for the slot game. F_ShowAlert reads the shared slots data, fills
 * the start and end amount labels, and loads the multiplier image and sound from the current
 * mission's resource pack. It then branches on V_Mulitiply: for "0" it spawns three reel
 * animations and Update waits two seconds before revealing the main effect, while other values
 * show the panel at once. A frame animation on ImgFreeBet, stepped from Update while m_PlayAnim is
 * set, counts its callbacks in PlayAnimLastFrame and closes the alert after two full plays.
 */
using UnityEngine;

public class FreeBet_pre : ViewBase,AlertHandler
{
	public GameObject EffListsFather;
	
	public GameObject Father;
	public GameObject IconAdnimWormAnim; 
	public GameObject[] EffLists;//0-[8]Left -1[9]right -2[Total]
	
	public UISprite ImgFreeBetMain;
	public UIAtlas FreeBetAtlas;
	public UISprite ImgFreeBet;
	
	public UILabel StartLab;
	public UILabel EndLab; 
	
	public TweenPosition MidPos;
	
	public TweenScale MidScale;

	public TweenScale RightScale;
	
	/// <summary>
	/// Frame animator for ImgFreeBet; set up in F_Init and stepped from Update only while
	/// m_PlayAnim is true.
	/// </summary>
	private AnimHandle m_FreeBetAnim = new AnimHandle();	
	
	
	private bool m_PlayAnim;
	
	/// <summary>
	/// Counts PlayAnimLastFrame callbacks within one play; at m_AnimMaxCount the animation restarts
	/// and m_AnimPlayCount goes up, and at m_AnimPlayMaxCount the alert closes.
	/// </summary>
	private int m_AnimCount;

	private int m_AnimMaxCount = 16;
	
	private int m_AnimPlayCount;
	
	private int m_AnimPlayMaxCount = 2;	
	
	
	
	
	private AudioClip m_FreeBet;	
	private AudioSource m_EffSource;	
	
	
	
	
	
	
	/// <summary>
	/// Timer for the "0" branch of F_ShowAlert: once more than 2 seconds have passed, Update calls
	/// StartMainAnim one time and clears the flag.
	/// </summary>
	private bool m_IfEffSound0 = false;	
	private float m_EffTimeSoundGo0;
	private float m_EffTimeSound0 = 2.0f;	
	
	/// <summary>
	/// Second 5-second timer; when it fires, Update shows Father, destroys EffListsFather and plays
	/// the sound again, and OnClickEnd jumps it to its limit.
	/// </summary>
	private bool m_IfEffSound1 = false;	
	private float m_EffTimeSoundGo1;
	private float m_EffTimeSound1 = 5.0f;	
	
	
	
	
	
	
	public void F_ShowAlert(string Parameter)
	{
		safeUseDB ();		
		
		initSoundEff();
		
		// Init must run before V_FreeBet is cleared below, because it picks the multiplier from
		// that value.
		Init();
		F_Init();
		m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeBet = 0;
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Mulitiply == "0")
		{
			
			PlayEff();
			m_IfEffSound0 = true;
			
			// The icon at index 0 decides the animation id (8, or 9 for anything else) given to
			// the three reel markers; StartMainAnim repeats this test to pick EffLists[0] or
			// EffLists[1].
			if (m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(0) == 8)
			{
				for (int i=0; i<3; i++)
				{
					// Positions for icon indices 0 to 2 come from the reward config.
					Vector3 Pos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(i);								
					CreatePositionBonusSonWormAnim(Pos,8);			
				}				
			}
			else
			{
				for (int i=0; i<3; i++)
				{
					Vector3 Pos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(i);								
					CreatePositionBonusSonWormAnim(Pos,9);			
				}				
			}
			
			
		}
		else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Mulitiply == "1")
		{
			EffLists[2].SetActive(true);
			PlayEff();
			Father.SetActive(true);	
			
		}
		else
		{
			PlayEff();
			Father.SetActive(true);
		}
	}
	
	/// <summary>
	/// Spawns one copy of IconAdnimWormAnim under the object tagged "SlotsAndReward", at pos moved
	/// 223 units along z, with unit scale. If the copy has a FreeBetAnim_pre, that component gets
	/// index first; with no tagged object the parenting line throws.
	/// </summary>
	private void CreatePositionBonusSonWormAnim(Vector3 pos,int index)
	{
		GameObject positionBonusSon = (GameObject)Instantiate(IconAdnimWormAnim);
		positionBonusSon.name = "PositionBonusSon";
		
		FreeBetAnim_pre tempSon = positionBonusSon.GetComponent<FreeBetAnim_pre>();
		if(tempSon != null)
		{
			
			tempSon.Init(index);
		}
		GameObject IconAdnimWorm = GameObject.FindGameObjectWithTag("SlotsAndReward");
		
		// Parenting comes before setting localScale and localPosition, so those values are
		// relative to the tagged object.
		positionBonusSon.transform.parent = IconAdnimWorm.transform;
		positionBonusSon.transform.localScale = new Vector3(1,1,1);
		positionBonusSon.transform.localPosition = new Vector3(pos.x,pos.y, pos.z-223);
		positionBonusSon.SetActive(true);
		
	}
	
	private void PlayEff()
	{		
		// Plays only when the effect setting is non-zero; otherwise m_EffSource keeps its previous
		// value (null if nothing was played), which OnClickClose tests before stopping.
		if (
			m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect!=0
			)
		{
			m_EffSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_FreeBet,false);	
		}
		
		
	}
	
	
	
	
	/// <summary>
	/// Stops the multiplier sound, reports Cancel to the alert manager, then calls
	/// F_DelResByTagetStr with the "FreeBet" tag that Init and InitWildAnimRes gave their loaded
	/// images.
	/// </summary>
	private void OnClickClose()
	{
		if (m_EffSource)
		{
			m_EffSource.Stop();
		}
		
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel,string.Empty,string.Empty);
		m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("FreeBet",false);		
	}
	
	
	
	private void Start () {
	
	}
	
	
	private void StartMainAnim()
	{
		Father.SetActive(true);
		
		if (m_ControlMgr.m_DBMgr.m_slotsDB.F_GetIconIntByIndex(0) == 8)
		{
			EffLists[0].SetActive(true);
			
		}
		else
		{			
			EffLists[1].SetActive(true);			
		}

	}
	// Update is called once per frame
	private void Update () {
		
		// Timers add Time.deltaTime and compare with a strict greater-than, so with a 2-second
		// limit the action runs on the first frame after 2 seconds.
		if (m_IfEffSound0)
		{
			m_EffTimeSoundGo0 += Time.deltaTime;
			if (m_EffTimeSoundGo0>m_EffTimeSound0)
			{
				
				m_EffTimeSoundGo0= 0.0f;				
				m_IfEffSound0 = false;
				
				StartMainAnim();                
			}				
		}		
		
		if (m_IfEffSound1)
		{
			m_EffTimeSoundGo1 += Time.deltaTime;
			if (m_EffTimeSoundGo1>m_EffTimeSound1)
			{
				
				
				m_EffTimeSoundGo1= 0.0f;				
				m_IfEffSound1 = false;
				
				Father.SetActive(true);
				Destroy(EffListsFather);
				
				PlayEff();                
			}				
		}
		
		
		if (m_PlayAnim)
		{
			m_FreeBetAnim.F_Update();
		}
		
	}
	
	/// <summary>
	/// Sets the second timer to its limit; the next Update adds a frame's deltaTime and fires it,
	/// provided m_IfEffSound1 is set.
	/// </summary>
	private void OnClickEnd()
	{
		m_EffTimeSoundGo1 = m_EffTimeSound1;
	}
	
	/// <summary>
	/// EndLab gets V_LastWin truncated to an integer; StartLab gets that integer divided by the
	/// multiplier, with two decimals only when the division leaves a fraction. Example: a win of
	/// 1000 with Mulitiply_3 gives "1,000" and "333.33", and with Mulitiply_2 gives "500". A type
	/// matching no case leaves resName empty and the labels unchanged.
	/// </summary>
	private void Init()
	{
		
		float winscore = m_ControlMgr.m_DBMgr.m_slotsDB.V_LastWin;
		int NumMul = 0;	
		
		string resName = string.Empty;
		switch(
			(EM_MulitiplyType)m_ControlMgr.m_DBMgr.m_slotsDB.V_FreeBet
			)
		{
		case EM_MulitiplyType.Mulitiply_1:
			resName = "Mulitiply_1";
			NumMul = (int)winscore;
			EndLab.text = NumMul.ToString("n0");
			
			winscore = (float)NumMul/1.0f;
			NumMul = (int)winscore;
			if (winscore>NumMul)
			{
				StartLab.text  = winscore.ToString("0.00");
			}
			else
			{
				StartLab.text  = NumMul.ToString("n0");
			}

			break;
		case EM_MulitiplyType.Mulitiply_2:
			resName = "Mulitiply_2";
			NumMul = (int)winscore;
			EndLab.text = NumMul.ToString("n0");
			
			winscore = (float)NumMul/2.0f;
			NumMul = (int)winscore;
			
			if (winscore>NumMul)
			{
				StartLab.text  = winscore.ToString("0.00");
			}
			else
			{
				StartLab.text  = NumMul.ToString("n0");
			}
			
			break;
		case EM_MulitiplyType.Mulitiply_3:
			resName = "Mulitiply_3";
			NumMul = (int)winscore;
			EndLab.text = NumMul.ToString("n0");
			
			winscore = (float)NumMul/3.0f;
			NumMul = (int)winscore;
			
			if (winscore>NumMul)
			{
				StartLab.text  = winscore.ToString("n2");
			}
			else
			{
				StartLab.text  = NumMul.ToString("n0");
			}
			break;
		case EM_MulitiplyType.Mulitiply_5:
			resName = "Mulitiply_5";
			NumMul = (int)winscore;
			EndLab.text = NumMul.ToString("n0");
			
			winscore = (float)NumMul/5.0f;
			NumMul = (int)winscore;
			
			if (winscore>NumMul)
			{
				StartLab.text  = winscore.ToString("n2");
			}
			else
			{
				StartLab.text  = NumMul.ToString("n0");
			}
			
			
			break;
		case EM_MulitiplyType.Mulitiply_7:
			resName = "Mulitiply_7";
			NumMul = (int)winscore;
			EndLab.text = NumMul.ToString("n0");
			
			winscore = (float)NumMul/7.0f;
			NumMul = (int)winscore;
			
			if (winscore>NumMul)
			{
				StartLab.text  = winscore.ToString("n2");
			}
			else
			{
				StartLab.text  = NumMul.ToString("n0");
			}
			
			break;
			
		}
		
		
		// The multiplier image is loaded by resName from the mission pack, tagged "FreeBet", and
		// resized to its native pixel size.
		string useName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		var texure =m_ControlMgr.m_ResHelper.F_GetTextureInResPack(
			useName,resName);
		m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(
			ImgFreeBetMain,resName,texure,"AllPngWH","FreeBet");
		
		ImgFreeBetMain.MakePixelPerfect();
	}
	
	
	/// <summary>
	/// Leaves m_FreeBet as it was when the pack has no "Mulitiply" clip; the clip is looked up once
	/// for the test and again to store it.
	/// </summary>
	private void initSoundEff()
	{
		string useName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		if (m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(
			useName,"Mulitiply"))
		{
			m_FreeBet= m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(
				useName,"Mulitiply");					
		}	
	}
	
	
	
	/// <summary>
	/// Enabling a tween component starts it, so this starts the middle move and scale, and OnMidEnd
	/// then starts the right scale.
	/// </summary>
	private void OnLeftEnd()
	{
		MidPos.enabled = true;
		MidScale.enabled = true;
	}
	
	private void OnMidEnd()
	{
		RightScale.enabled = true;
	}
	
	
	/// <summary>
	/// Gets the "MulitiplyAtlas" atlas, shows its "01" sprite, hands atlas and sprite to
	/// m_FreeBetAnim at speed 10 and sets the image scale, without starting playback.
	/// </summary>
	public void F_Init()
	{		
		
		safeUseDB();
		
		
		
		string resName = "MulitiplyAtlas";
		
		ImgFreeBet.atlas = InitWildAnimRes(resName,FreeBetAtlas);
		ImgFreeBet.spriteName = "01";
		
		m_FreeBetAnim.F_AddAnimAtlas(ImgFreeBet.atlas);
		m_FreeBetAnim.F_SetPlayAnimObj(ImgFreeBet);
		m_FreeBetAnim.AnimPlaySpeed = 10;
		
		ImgFreeBet.transform.localScale = new Vector3(400,400,-4);
		
	}
	
	/// <summary>
	/// The IsPlayingAnim test keeps a second call from restarting a running animation; each
	/// callback goes to PlayAnimLastFrame on this object.
	/// </summary>
	private void SatrtPlayFreeBetAnim()
	{
		m_PlayAnim = true;
		ImgFreeBet.enabled = true;
		
		if (!m_FreeBetAnim.IsPlayingAnim)
		{
			m_FreeBetAnim.F_StartPlayAnim(true,true,this.gameObject,"PlayAnimLastFrame");	
		}
	}
	
	
	/// <summary>
	/// Returns the atlas already held under resName; otherwise it builds one from the mission pack
	/// texture with modelAtlas as the template and tags it "FreeBet".
	/// </summary>
	private UIAtlas InitWildAnimRes(string resName,UIAtlas modelAtlas)
	{
		UIAtlas TempAtlas = m_ControlMgr.m_AtlasMgr.F_IsResInResDic(resName);
		
		if (
			TempAtlas == null
			)
		{
			string useName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
			var texure =m_ControlMgr.m_ResHelper.F_GetTextureInResPack(
				useName,resName);
			
			TempAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(texure,resName,modelAtlas,"FreeBet");
			
		}		
		
		return TempAtlas;			
	}
	
	/// <summary>
	/// Callbacks 1 to 15 only increment; the 16th restarts playback and sets m_AnimPlayCount to 1;
	/// the next 16 set it to 2, which ends the animation and closes the alert.
	/// </summary>
	private void PlayAnimLastFrame()
	{
		m_AnimCount++;			
		if (m_AnimCount>=m_AnimMaxCount)
		{
			RepalyAnim();
			
			m_AnimPlayCount++;
			if (m_AnimPlayCount>=m_AnimPlayMaxCount)
			{
				F_PlayAnimEnd();
			}
		}
	}
	
	
	private void RepalyAnim()
	{
		m_AnimCount = 0;
		m_FreeBetAnim.F_StopPlayAnim();
		m_FreeBetAnim.F_StartPlayAnim(true,true,this.gameObject,"PlayAnimLastFrame");
	}	
	
	
	/// <summary>
	/// Resets both counters, hides the image and stops the playback that RepalyAnim just restarted,
	/// then closes.
	/// </summary>
	public void F_PlayAnimEnd()
	{
		m_AnimCount = 0;
		m_AnimPlayCount = 0;
		
		ImgFreeBet.enabled = false;
		m_FreeBetAnim.F_StopPlayAnim();	
		
		OnClickClose();
	}
}
