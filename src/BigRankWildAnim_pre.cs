/*
 * Plays a frame animation built from the "BigRankWild" texture in the current mission's resource
 * pack. Start turns the texture into an atlas, points WildSpr at frame "01" and starts an
 * AnimHandle, which Update advances every frame. At each cycle end the handle calls
 * PlayAnimLastFrame by name on this GameObject. After 22 such calls, F_PlayAnimEnd either restarts
 * the count or destroys the object. InitBigRankWildAnim must run before Start to choose between
 * those two endings.
 */
using UnityEngine;

public class BigRankWildAnim_pre : ViewBase
{
    public UISprite WildSpr;

    public UIAtlas WildAtlas;

    private bool m_PlayAnim;

    private int m_AnimCount;

    private int m_AnimMaxCount = 22;

    private AnimHandle m_SpeedUpAnim = new AnimHandle();

    private int m_EndType;


    public void InitBigRankWildAnim(int EndType)
    {
        m_EndType = EndType;
    }

    private void Start()
    {
        safeUseDB();
        string curTableName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        string FileName = "BigRankWild";
        Texture2D curTexture = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(curTableName, FileName);

        UIAtlas AnimAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(curTexture,
                                                                            "BigRankWildAnim" + FileName,
                                                                            WildAtlas,
                                                                            "BigRankWild");
        WildSpr.transform.localScale = new Vector3(184, 552, 1);
        WildSpr.atlas = AnimAtlas;
        WildSpr.spriteName = "01";
        m_SpeedUpAnim.F_AddAnimAtlas(WildSpr.atlas);
        m_SpeedUpAnim.F_SetPlayAnimObj(WildSpr);

        m_SpeedUpAnim.AnimPlaySpeed = 11;
        m_PlayAnim = true;
        WildSpr.enabled = true;
        if (!m_SpeedUpAnim.IsPlayingAnim)
        {
            m_AnimCount = 0;
            // The callback is named by string, so renaming PlayAnimLastFrame silently stops the
            // cycle count.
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

    /// <summary>
    /// With m_AnimMaxCount at 22, the 22nd completed cycle reaches F_PlayAnimEnd.
    /// </summary>
    private void PlayAnimLastFrame()
    {
        m_AnimCount++;
        if (m_AnimCount >= m_AnimMaxCount)
        {
            F_PlayAnimEnd();
        }
    }

    public void F_PlayAnimEnd()
    {
        m_AnimCount = 0;
        m_SpeedUpAnim.F_StopPlayAnim();
        // End type 1 loops forever in runs of 22 cycles. Any other value, including the default 0
        // when InitBigRankWildAnim was never called, removes the object.
        if (m_EndType == 1)
        {
            m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
        } else
        {
            Destroy(gameObject);
        }
    }
}
