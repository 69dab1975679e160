/*
 * Plays a looping frame animation on one sprite through an AnimHandle. Start binds the atlas, the
 * target sprite and the speed. F_StartPlay starts playback only when the handle is idle, shows the
 * sprite and sets the flag that lets Update advance frames each tick. PlayingCallBack runs by name
 * on this object and wraps the frame index back to the first frame.
 */
using UnityEngine;

public class Anim_300x300_pre : MonoBehaviour {
    //定义动画播放器
    public UISprite AnimSprite;
    public UIAtlas AddGoldAtlas;

    //定义动画动作所需参数
    private int m_PlayMaxPic = 14;
    private int m_playSpeed = 10;
    private AnimHandle m_AddAnim = new AnimHandle();

    private bool m_IsStartPlay = false;

    //初始化播放动画信息
    void Start()
    {
        //绑定播放动画资源
        m_AddAnim.F_AddAnimAtlas(AddGoldAtlas);
        //指定播放动画对象
        m_AddAnim.F_SetPlayAnimObj(AnimSprite);
        //指定动画播放速度
        m_AddAnim.AnimPlaySpeed = m_playSpeed;
    }

    //每帧更新判断是否开始动作播放
    void Update()
    {
        if (m_IsStartPlay)
        {
            m_AddAnim.F_Update();
        }
    }

    //动画停止播放
    void StopPlay()
    {
        m_IsStartPlay = false;
        AnimSprite.enabled = false;
        m_AddAnim.F_StopPlayAnim();
    }
  
    //开始播放动作
    public void F_StartPlay()
    {
        // Guarding on IsPlayingAnim keeps a second call from restarting a running animation.
        if (!m_AddAnim.IsPlayingAnim)
        {
            m_AddAnim.F_StartPlayAnim(true,true,this.gameObject,"PlayingCallBack");
            AnimSprite.enabled = true;
            m_IsStartPlay = true;
        }
    }

    //动作播放完后回调函数
    void PlayingCallBack()
    {
        // With m_PlayMaxPic at 14, index 14 wraps to 0, so the animation loops until StopPlay
        // clears the flag and hides the sprite.
        if (m_AddAnim.AnimPlayIndex >= m_PlayMaxPic)
        {
            m_AddAnim.AnimPlayIndex = 0;
        }
    }
}
