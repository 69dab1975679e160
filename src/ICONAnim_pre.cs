/*
 * Plays a symbol animation chosen by index. InitICONAnim sets the symbol and the end type before
 * Start runs. Start maps the symbol to a texture name and a slot in WildAtlasList, builds an atlas
 * from the current mission's resource pack, and starts an AnimHandle. Update advances the handle
 * each frame, and the handle calls PlayAnimLastFrame by name at each cycle end. After 16 cycles,
 * F_PlayAnimEnd restarts the animation for end type 1 or destroys the object otherwise.
 */
using UnityEngine;

public class ICONAnim_pre : ViewBase
{
    public UISprite WildSpr;

    /// <summary>
    /// Needs at least four entries, because Start picks slots 0 through 3.
    /// </summary>
    public UIAtlas[] WildAtlasList;

    private bool m_PlayAnim;

    private int m_AnimCount;

    private int m_AnimMaxCount = 16;

    private int m_IconIndex;

    private AnimHandle m_SpeedUpAnim = new AnimHandle();

    private int m_EndType;


    public void InitICONAnim(int index, int EndType)
    {
        m_IconIndex = index;
        m_EndType = EndType;
    }

    private void Start()
    {
        safeUseDB();
        string curTableName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        string FileName = string.Empty;
        int curIndex = 0;
        // The mapping is: 8 gives icon_8_Anim and slot 0; 9 gives icon_9_Anim and slot 1; 13 gives
        // ScatterAnim and slot 3. Any other index, including the default 0, gives WildAnim and
        // slot 2.
        if (m_IconIndex == 8)
        {
            FileName = "icon_8_Anim";
            curIndex = 0;
        } else if (m_IconIndex == 9)
        {
            FileName = "icon_9_Anim";
            curIndex = 1;
        } else if (m_IconIndex == 13)
        {
            FileName = "ScatterAnim";
            curIndex = 3;
        } else
        {
            FileName = "WildAnim";
            curIndex = 2;
        }
        Texture2D curTexture = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(curTableName, FileName);
        // All symbols share the "IconWild" tag. The atlas name adds the file name to the
        // "ICONAnim" prefix, so each symbol gets its own atlas name.
        UIAtlas AnimAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(curTexture,
                                                                            "ICONAnim" + FileName,
                                                                            WildAtlasList[curIndex],
                                                                            "IconWild");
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
        // End type 1 keeps looping in runs of 16 cycles, and the object then stays in the scene.
        // Any other end type removes it after the first run.
        if (m_EndType == 1)
        {
            m_SpeedUpAnim.F_StartPlayAnim(true, true, gameObject, "PlayAnimLastFrame");
        } else
        {
            Destroy(gameObject);
        }
    }
}
