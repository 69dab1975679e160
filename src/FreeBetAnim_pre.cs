/*
 * Plays a one-shot free-bet animation for symbol 8 or 9 from the current mission's resource pack.
 * Init stores the symbol index before Start runs. Start loads the matching texture, builds an
 * atlas under the "FreeBetAnim" tag and starts an AnimHandle that Update drives each frame. The
 * handle calls PlayAnimLastFrame by name at each cycle end. After 16 cycles, F_PlayAnimEnd stops
 * the handle, destroys the object and releases the tagged resources.
 */
using UnityEngine;

public class FreeBetAnim_pre : ViewBase
{
    public UISprite WildSpr;

    public UIAtlas WildAtlas;

    private bool m_PlayAnim;

    private int m_AnimCount;

    private int m_AnimMaxCount = 16;

    private AnimHandle m_SpeedUpAnim = new AnimHandle();

    private int m_index;


    public void Init(int index)
    {
        m_index = index;
    }

    private void Start()
    {
        safeUseDB();
        string curTableName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        string FileName = string.Empty;
        // Any index other than 8, including the default 0 when Init was never called, falls back
        // to the symbol 9 texture.
        if (m_index == 8)
        {
            FileName = "icon_8_Anim";
        } else
        {
            FileName = "icon_9_Anim";
        }
        Texture2D curTexture = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(curTableName, FileName);
        UIAtlas AnimAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(curTexture,
                                                                            "FreeBet" + FileName,
                                                                            WildAtlas,
                                                                            "FreeBetAnim");
        WildSpr.transform.localScale = new Vector3(256, 256, 1);
        WildSpr.atlas = AnimAtlas;
        WildSpr.spriteName = "01";
        m_SpeedUpAnim.F_AddAnimAtlas(WildSpr.atlas);
        m_SpeedUpAnim.F_SetPlayAnimObj(WildSpr);

        m_SpeedUpAnim.AnimPlaySpeed = 8;
        m_PlayAnim = true;
        WildSpr.enabled = true;
        if (!m_SpeedUpAnim.IsPlayingAnim)
        {
            m_AnimCount = 0;
            m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
        }
    }

    private void  Update()
    {
	if(m_PlayAnim)
	{
	    m_SpeedUpAnim.F_Update();
	}
    }

    private void PlayAnimLastFrame()
    {
        m_AnimCount++;
        if (m_AnimCount >= m_AnimMaxCount)
        {
            F_PlayAnimEnd();
        }
    }

    /// <summary>
    /// Destroy is deferred until the end of the frame, so the release call after it still runs. Its
    /// tag matches the one given when the atlas was built in Start.
    /// </summary>
    public void F_PlayAnimEnd()
    {
        m_AnimCount = 0;
        m_SpeedUpAnim.F_StopPlayAnim();
        Destroy(gameObject);
        m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("FreeBetAnim", true);
    }
}
