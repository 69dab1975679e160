/*
 * Plays the current mission's "PositionBonus" animation once, then removes itself. Start builds an
 * atlas from the resource-pack texture, shows frame "01" and starts an AnimHandle that Update
 * advances while m_PlayAnim is set. At each cycle end the handle calls PlayAnimLastFrame by name.
 * The 16th call reaches F_PlayAnimEnd, which stops the handle, destroys the object and releases
 * the resources tagged "PositionBonus".
 */
using UnityEngine;

public class PositionBonusAnim_pre : ViewBase
{
    public UISprite WildSpr;

    public UIAtlas WildAtlas;

    private bool m_PlayAnim;

    private int m_AnimCount;

    /// <summary>
    /// The number of completed cycles played before the object removes itself.
    /// </summary>
    private int m_AnimMaxCount = 16;

    private AnimHandle m_SpeedUpAnim = new AnimHandle();


    private void Start()
    {
        safeUseDB();
        string curTableName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        Texture2D curTexture = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(curTableName, "PositionBonus");
        UIAtlas AnimAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(curTexture,
                                                                            "PositionBonus",
                                                                            WildAtlas,
                                                                            "PositionBonus");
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

    public void F_PlayAnimEnd()
    {
        m_AnimCount = 0;
        m_SpeedUpAnim.F_StopPlayAnim();
        // Destroy is deferred until the end of the frame, so the resource release below still
        // runs.
        Destroy(gameObject);
        m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("PositionBonus", false);
    }
}
