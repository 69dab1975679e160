/*
 * Plays a frame animation on AnimSprite through an AnimHandle. One of the F_InitAtlas methods must
 * run first to build the atlas, set the first frame and bind the sprite to the handle. F_StartPlay
 * then starts playback and hands the handle PlayingCallBack by name. Update advances the handle
 * while m_IsStartPlay is set. PlayingCallBack counts finished cycles and calls StopPlay to hide
 * the sprite once the limit is reached.
 */
using UnityEngine;

public class MissionAnim_pre : ViewBase
{
    public UIAtlas AnimAtlas;
    public UISprite AnimSprite;
    private int m_countMax;
    private bool m_IsStartPlay;

    /// <summary>
    /// Frame index that counts as one finished cycle.
    /// </summary>
    private int m_PlayMaxPic = 18;
    private int m_playSpeed = 10;
    /// <summary>
    /// Number of cycles to play; with 1 the animation stops after one pass.
    /// </summary>
    private int m_AllMaxPic = 1;
    private AnimHandle m_AddAnim = new AnimHandle();
    // Use this for initialization
    void Start()
    {
        safeUseDB();
    }

        // Update is called once per frame
    void Update()
    {
        if (m_IsStartPlay)
        {
            m_AddAnim.F_Update();
        }
    }

 

    /// <summary>
    /// 停止播放动画
    /// </summary>
    public void StopPlay()
    {
        m_IsStartPlay = false;
        m_countMax = 0;
        AnimSprite.enabled = false;
        m_AddAnim.F_StopPlayAnim();
    }

    #region 载入处理
    //从数据流中导入资源
    private UIAtlas InitWildAnimStream(string resName, UIAtlas modelAtlas)
    {
        // An atlas already cached under resName is reused. Otherwise the texture is loaded from
        // the stream file and turned into an animation atlas shaped after modelAtlas.
        UIAtlas newAtlas = m_ControlMgr.m_AtlasMgr.F_IsResInResDic(resName);
        if (newAtlas == null)
        {
            Texture2D tempTex2d = m_ControlMgr.m_ResHelper.F_LoadImgFromStreamFile(resName);
            newAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(tempTex2d, resName, modelAtlas, "line");
        }
        return newAtlas;
    }

    //从本地资源中导入资源
    private UIAtlas InitWildAnimRes(string resName, UIAtlas modelAtlas)
    {
        // Works like InitWildAnimStream, except that the texture comes from the resource file.
        UIAtlas newAtlas = m_ControlMgr.m_AtlasMgr.F_IsResInResDic(resName);
        if (newAtlas == null)
        {
            Texture2D tempTex2d = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(resName);
            newAtlas = m_ControlMgr.m_AtlasMgr.F_ChangeAnimFromTexture2d(tempTex2d, resName, modelAtlas, "line");
        }
        return newAtlas;
    }
    #endregion

    #region 播放动画

    /// <summary>
    /// 开始播放动画
    /// </summary>
    public void F_StartPlay()
    {
        // A call while the handle is already playing is ignored, so the frames and the cycle count
        // are not restarted.
        if (m_AddAnim.IsPlayingAnim == false)
        {
            m_AddAnim.F_StartPlayAnim(true, true, this.gameObject, "PlayingCallBack");
            AnimSprite.enabled = true;
            m_IsStartPlay = true;
        }
    }

    /// <summary>
    /// 从stream中初始化图集
    /// </summary>
    /// <param name="animSpriteName"></param>
    public void F_InitAtlasFromStream(string animSpriteName)
    {
        // safeUseDB runs here as well, since this public method can be called before Start.
        safeUseDB();
        AnimSprite.atlas = InitWildAnimStream(animSpriteName, AnimAtlas);
        // Frame names start at "01". The sprite is sized from that first frame before the atlas is
        // passed to the handle.
        AnimSprite.spriteName = "01";
        AnimSprite.MakePixelPerfect();
        m_AddAnim.F_AddAnimAtlas(AnimSprite.atlas);
        m_AddAnim.F_SetPlayAnimObj(AnimSprite);
        m_AddAnim.AnimPlaySpeed = m_playSpeed;
    }

    public void F_InitAtlasFromRes(string animSpriteName)
    {
        safeUseDB();
        AnimSprite.atlas = InitWildAnimRes(animSpriteName, AnimAtlas);
        AnimSprite.spriteName = "01";
        AnimSprite.MakePixelPerfect();
        m_AddAnim.F_AddAnimAtlas(AnimSprite.atlas);
        m_AddAnim.F_SetPlayAnimObj(AnimSprite);
        m_AddAnim.AnimPlaySpeed = m_playSpeed;
    }

    //播放中回调
    void PlayingCallBack()   //播放中
    {
        if (m_AddAnim.AnimPlayIndex >= m_PlayMaxPic)   //播放完一个循环周期
        {
            // Resetting the index to 0 lets the handle loop. With 18 frames and m_AllMaxPic 1, the
            // first wrap raises m_countMax to 1 and stops playback.
            m_AddAnim.AnimPlayIndex = 0;
            m_countMax++;

            if (m_countMax >= m_AllMaxPic)
            {
                StopPlay();
            }
        }
    }
    #endregion
}
