/*
 * Drives one wild flyer. Init picks an animation atlas and tweens the object along a random
 * two-leg path to a target cell. Once started, the flyer plays its frame animation in two runs of
 * 15 loops, then sends EndWildProp to its father.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class WildPropSon_pre : ViewBase {

    //图片Ui
    public UIAtlas m_speedUpAtlas; 
    public UIAtlas m_speedUpAtlas256;
    public UISprite SpecAnimImg;
    bool m_PlayAnim = false;
    int m_AnimCount = 0;
    int m_AnimGo = 0;
    int m_AnimMaxCount = 15;
    int m_AnimAll = 2;  //总共播放次数
    GameObject m_Father;

    AnimHandle m_SpeedUpAnim = new AnimHandle();
    Vector3 m_end;
    Vector3 m_next;
    public int[] IndexList;
    float m_time;
    EaseType m_ease;
	/// <summary>
	/// Unity calls Start after Init, which the creator calls right after instantiation, so the
	/// atlas and sprite are already set when the animation begins.
	/// </summary>
	void Start () 
    {
        
        m_PlayAnim = true;
        SpecAnimImg.enabled = true;
         if(!m_SpeedUpAnim.IsPlayingAnim)
            {
                m_AnimCount = 0;
                m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
            }
	}
    public void Init(Vector3 Pos,int IconIndex,GameObject father)
    {

        safeUseDB();
        // V_New256 picks the atlas template; either way the texture comes from InitWildAnimRes.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_New256 == string.Empty)
            SpecAnimImg.atlas = InitWildAnimRes("WildAnim", m_speedUpAtlas);
        else
            SpecAnimImg.atlas = InitWildAnimRes("WildAnim", m_speedUpAtlas256);
        SpecAnimImg.spriteName = "01";
        m_SpeedUpAnim.F_AddAnimAtlas(SpecAnimImg.atlas);
        m_SpeedUpAnim.F_SetPlayAnimObj(SpecAnimImg);
        m_SpeedUpAnim.AnimPlaySpeed = 7;
        m_Father = father;
        m_ease = (EaseType)IndexList[UnityEngine.Random.Range(0,IndexList.Length-1)];
        // The random midpoint and 3–4 s duration give each flyer its own route to Pos.
        m_time = UnityEngine.Random.Range(3f, 4f);
        float random_x = UnityEngine.Random.Range(-400f,400f);
        float random_y = UnityEngine.Random.Range(-150f,250f);

        m_next.x = random_x;
        m_next.y = random_y;
        m_end = Pos;
        FlyWild();
    }

	// Update is called once per frame
	void Update () 
    {
         if (m_PlayAnim)
            m_SpeedUpAnim.F_Update();
	}
    void DestroyEnd()
    {
    }

    void FlyWild()
    {
        Vector3[] path = new Vector3[3];
        // The path starts wherever the flyer was placed, so its localPosition must be set before
        // Init.
        path[0] = transform.localPosition;
        path[1] = m_next;
        path[2] = m_end;
        HOTween.To(transform, m_time, new TweenParms().Prop("localPosition", new PlugVector3Path(path, PathType.Linear)).Ease(m_ease).OnStepComplete(DestroyEnd));
    }
    void OnEnd()
    {
        m_Father.SendMessage("EndWildProp");
    }

    #region 动画
    UIAtlas InitWildAnimRes(string resName, UIAtlas modelAtlas)
    {
        // Reuses a cached atlas under resName; otherwise builds one from the current mission's
        // pack texture with the WildProp tag, returning null if the texture is missing.
        UIAtlas currentAtlas = m_ControlMgr.m_AtlasMgr.F_IsResInResDic(resName);
        if (currentAtlas == null)
        {
            string url = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
            UnityEngine.Texture2D temp = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(url, resName);
            if (temp == null)
                return null;

            currentAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(temp, resName, modelAtlas, "WildProp");
        }

        return currentAtlas;
    }

    // 动画播放一次循环
    void PlayAnimLastFrame()
    {
        m_AnimCount++;
        // A run ends after 15 loops, and with m_AnimAll 2, EndWildProp is sent after 30 loops.
        if (m_AnimCount >= m_AnimMaxCount)
        {
            F_PlayAnimEnd();
        }
    }
    // 动画播放完成
    public void F_PlayAnimEnd()
    {
        m_AnimCount = 0;
        m_AnimGo ++;
        if(m_AnimGo >= m_AnimAll)
        {
            m_SpeedUpAnim.F_StopPlayAnim();
            m_Father.SendMessage("EndWildProp");
        }
        else
        {
            m_SpeedUpAnim.F_StopPlayAnim();
            m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
        }
    }
    #endregion
}
