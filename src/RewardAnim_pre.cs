/*
 * Shows the locked wild as a looping frame animation. Start gets the "lockWild" atlas, building it
 * from the mission's texture on first use, sizes the sprite to 184 or 256, puts it on frame "01"
 * and starts the loop, which Update then advances. The handle calls back PlayAnimLastFrame, and on
 * the 16th call F_PlayAnimEnd restarts the playback. F_InitBoom must be called before Start for
 * Boom to appear, since the flag is read only there.
 */
using UnityEngine;


public class RewardAnim_pre : ViewBase
{
    public UISprite WildSpr;
    public UIAtlas WildAtlas;
    public UIAtlas WildAtlas256;
    private bool m_ifBoom;
    public GameObject Boom;

    private bool m_PlayAnim;
    private int m_AnimCount;
    private AnimHandle m_SpeedUpAnim = new AnimHandle();
    //設定結算Count到設定值 再回到開始動畫
    private int m_AnimMaxCount = 16;

    void Start()
    {
        safeUseDB();
        UIAtlas Atlas;

        // A "lockWild" atlas that is already loaded is reused. Only its size is chosen again, and
        // that choice reads the same setting that picked the atlas size when it was built.
        Atlas = m_ControlMgr.m_AtlasMgr.F_IsResInResDic("lockWild");

        if (Atlas == null)
        {
            // The texture defaults to "WildAnim" and is replaced by V_NewWildAnim when that is
            // non-empty.
            string fileName = "WildAnim";
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NewWildAnim != string.Empty)
            {
                fileName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NewWildAnim;
            }
            string missionName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
            Texture2D t2d = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(missionName, fileName);
            // Wonderland missions take their size from WonderlandSpc and the rest from V_New256:
            // empty builds on WildAtlas at 184, anything else on WildAtlas256 at 256.
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty" || m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty2")
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeWildConfig.WonderlandSpc == string.Empty)
                {
                    Atlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(t2d, "lockWild", WildAtlas, "lockWild");
                    WildSpr.transform.localScale = new Vector3(184, 184, 1);
                }
                else 
                {
                    Atlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(t2d, "lockWild", WildAtlas256, "lockWild");
                    WildSpr.transform.localScale = new Vector3(256, 256, 1);
                }
            }
            else
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_New256 == string.Empty)
                {
                    Atlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(t2d, "lockWild", WildAtlas, "lockWild");
                    WildSpr.transform.localScale = new Vector3(184, 184, 1);
                }
                else
                {
                    Atlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(t2d, "lockWild", WildAtlas256, "lockWild");
                    WildSpr.transform.localScale = new Vector3(256, 256, 1);
                }
            }
        }
        else 
        {
            string sizeSetting = m_ControlMgr.m_DBMgr.m_slotsDB.V_New256;
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty" || m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty2")
            {
                sizeSetting = m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeWildConfig.WonderlandSpc;
            }
            if (sizeSetting == string.Empty)
            {
                WildSpr.transform.localScale = new Vector3(184, 184, 1);
            }
            else
            {
                WildSpr.transform.localScale = new Vector3(256, 256, 1);
            }
        }

        WildSpr.atlas = Atlas;
        WildSpr.spriteName = "01";

        m_SpeedUpAnim.F_AddAnimAtlas(WildSpr.atlas);
        m_SpeedUpAnim.F_SetPlayAnimObj(WildSpr);
        m_SpeedUpAnim.AnimPlaySpeed = 7;
        m_PlayAnim = true;
        WildSpr.enabled = true;
        // The loop starts only when the handle is not already playing, with the count reset so the
        // 16 callbacks are counted from this start.
        if (!m_SpeedUpAnim.IsPlayingAnim)
        {
            m_AnimCount = 0;
            m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
        }

        if (m_ifBoom)
        {
            Boom.SetActive(true);
        }
    }

    public void F_InitBoom()
    {
        m_ifBoom = true;
    }

    void Update()
    {
        if (m_PlayAnim)
        {
            m_SpeedUpAnim.F_Update();
        }
    }


    void PlayAnimLastFrame()
    {
        // Calls 1 to 15 only count; the 16th resets the count through F_PlayAnimEnd, so the cycle
        // repeats every 16 calls.
        m_AnimCount++;
        if (m_AnimCount >= m_AnimMaxCount)
        {
            F_PlayAnimEnd();
        }
    }

    public void F_PlayAnimEnd()
    {
        m_AnimCount = 0;
        // Stopping before starting again replaces the running playback, keeping the same callback
        // so counting goes on.
        m_SpeedUpAnim.F_StopPlayAnim();
        m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
    }
}
