/*
 * Plays the wild-symbol animation for an N-to-N wild feature. After a fixed delay it spawns one
 * animated sprite per configured reel position and loops them together for a set number of rounds,
 * then tells the owning object the feature ended. Init must run before Unity calls Start, because
 * both Start and the end of the sequence send messages to the stored parent. Only the first
 * animation handle carries the frame callback, so it drives round counting for every sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class NtoNWildSon_pre :ViewBase{
	public UIAtlas m_speedUpAtlas;
	public GameObject SpecAnimImgPre;
	private UISprite m_SpecAnimImg;
	private List<AnimHandle> m_SpeedUpAnims=new List<AnimHandle>();
	private bool m_PlayAnim=false;
	private int m_AnimCount=0;
	/// <summary>
	/// The first sprite's handle invokes PlayAnimLastFrame as its callback. Fifteen invocations
	/// make one round, and m_AnimAll rounds end the feature, so the feature runs 2 × 15 = 30
	/// invocations.
	/// </summary>
	private int m_AnimMaxCount=15;
	private int m_AnimGo=0;
	private int m_AnimAll=2;
	private GameObject m_Father;
	private bool m_IfDelay=false;
	/// <summary>
	/// Seconds between Start and spawning the sprites. Update accumulates deltaTime until the total
	/// exceeds this value.
	/// </summary>
	private float m_DelayTime=4.5f;
	private float m_DelayGo=0;

	public GameObject Eff;

	
	public void Init(GameObject father)
	{
		safeUseDB();
		m_Father=father;
	}
	
	// Use this for initialization
	void Start () {
		StartNtoNAnim();
		m_Father.SendMessage("PlayNtoNSound");
		m_IfDelay=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(m_PlayAnim)
		{
			for(int i=0;i<m_SpeedUpAnims.Count;i++)
			{
				m_SpeedUpAnims[i].F_Update();
			}
		}
		if(m_IfDelay)
		{
			m_DelayGo+=Time.deltaTime;
			if(m_DelayGo>m_DelayTime)
			{
				m_IfDelay=false;
				m_DelayGo=0;
				// One sprite is created per start index and placed by the reward config's icon
				// layout. At least one index is needed, because element 0 is used below.
				foreach(int key in m_ControlMgr.m_DBMgr.m_slotsDB.V_NtoNWildStartPos)
				{
					Vector3 pos=m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(key);
					GameObject m_Index_1=(GameObject)Instantiate(SpecAnimImgPre);
					m_Index_1.name="NtoNWildSonAnim";
					m_Index_1.transform.parent=transform;
					m_Index_1.transform.localPosition=pos;
					m_Index_1.transform.localScale=new Vector3(256f,256f,1f);
					
					m_SpecAnimImg=m_Index_1.GetComponent<UISprite>();
					m_SpecAnimImg.transform.localPosition=pos;
					string resName=m_ControlMgr.m_DBMgr.m_slotsDB.V_NtoNWild;
					m_SpecAnimImg.atlas=InitWildAnimRes(resName,m_speedUpAtlas);
					m_SpecAnimImg.spriteName="01";
					
					AnimHandle m_newAnimHandle=new AnimHandle();
					m_newAnimHandle.F_AddAnimAtlas(m_SpecAnimImg.atlas);
					m_newAnimHandle.F_SetPlayAnimObj(m_SpecAnimImg);
					m_newAnimHandle.AnimPlaySpeed=10;
					m_SpeedUpAnims.Add(m_newAnimHandle);				
				}
				m_PlayAnim=true;
				if(m_SpeedUpAnims[0].IsPlayingAnim==false)
				{
					m_AnimCount=0;
					m_SpeedUpAnims[0].F_StartPlayAnim(true,true,this.gameObject,"PlayAnimLastFrame");
					if(m_SpeedUpAnims.Count>1)
					{
						for(int i=1;i<(m_SpeedUpAnims.Count);i++)
						{
							m_SpeedUpAnims[i].F_StartPlayAnim(true,true,null,string.Empty);	
						}
					}
				}
			}
		}
	}
	
	void StartNtoNAnim()
	{
		Eff.SetActive(true);
	}
	/// <summary>
	/// Returns the atlas manager's cached atlas for resName if it has one. Otherwise it builds one
	/// from the current mission's resource-pack texture, using modelAtlas as the template. Returns
	/// null when that texture is missing.
	/// </summary>
	UIAtlas InitWildAnimRes(string resName,UIAtlas modelAtlas)
	{
		UIAtlas cAtlas=m_ControlMgr.m_AtlasMgr.F_IsResInResDic(resName);
		if(cAtlas==null)
		{
			string nowMissionName=m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
			Texture2D temTex=m_ControlMgr.m_ResHelper.F_GetTextureInResPack(nowMissionName,resName);
			if(temTex==null)
			{
				return null;
			}
			else
			{
				cAtlas=m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(temTex,resName,modelAtlas,"NtoNWild");
			}		
		}
		return cAtlas;
	}
	
	void PlayAnimLastFrame()
	{
		m_AnimCount++;
		if(m_AnimCount>=m_AnimMaxCount)
		{			
			F_PlayAnimEnd();
		}
	}
	
	public void F_PlayAnimEnd()
	{
		m_AnimCount=0;
		m_AnimGo++;
		if(m_AnimGo>=m_AnimAll)
		{
			for(int i=0;i<m_SpeedUpAnims.Count;i++)
			{
				m_SpeedUpAnims[i].F_StopPlayAnim();
			}		
			m_PlayAnim=false;
			m_Father.SendMessage("EndNtoNWild");	
		}
		else
		{
			// Restarting every handle together keeps all sprites frame-aligned for the next round.
			m_SpeedUpAnims[0].F_StopPlayAnim();
			m_SpeedUpAnims[0].F_StartPlayAnim(true,true,this.gameObject,"PlayAnimLastFrame");
			if(m_SpeedUpAnims.Count>1)
			{
				for(int i=1;i<(m_SpeedUpAnims.Count);i++)
				{
					m_SpeedUpAnims[i].F_StopPlayAnim();
					m_SpeedUpAnims[i].F_StartPlayAnim(true,true,null,string.Empty);	
				}
			}
		}
	}
}
