/*
 * Plays a coin reward: a sound, an optional flying-coin effect and a delayed glow effect.
 * F_StartPlay can be called directly or triggered by setting ifStart, which Update consumes.
 * Update creates the glow 1.5 seconds after the start and destroys it 3 seconds after the start.
 * The sprite-animation fields are driven by Update only while m_IsStartPlay is set.
 * PlayingCallBack counts completed loops and stops after two.
 */
using UnityEngine;

public class ScenceAddCoins_pre : ViewBase
{
    //定义动画播放器
    public UISprite AnimSprite;
    public UIAtlas AddGoldAtlas;

    //定义动画动作所需参数
    private int m_PlayMaxPic = 15;
    /// <summary>
    /// Number of full 15-frame loops before PlayingCallBack stops the animation.
    /// </summary>
    private int m_AllMaxPic = 2;
    private AnimHandle m_AddAnim = new AnimHandle();

    private int m_countMax;

    private bool m_IsStartPlay = false;

    public GameObject AddCoinsPre;

    /// <summary>
    /// The lifetime counts from F_StartPlay while the glow appears at 1.5 seconds, so the glow
    /// stays about 1.5 seconds.
    /// </summary>
    private float m_LifeTime = 3;
    private bool m_IfLifeTime = false;
    private float m_LifeTimeGoing = 0;
    private GameObject m_CoinEff;

    private float m_GuangYingTime = 1.5f;
    private bool m_IfStartGuangYing = false;
    private float m_GuangYingTimeGoing = 0;

    //飞金币!
    public GameObject FlyCoin;

    //播放金币的音频源
    public AudioClip FlyCoinsAudioClip;

    //是否为关卡场景. 主菜单true， 关卡场景false
    public bool IfScence = true;

    //开始播放的开关，模仿start！
    public bool ifStart = false;

    //初始化播放动画信息
    void Start()
    {
        safeUseDB();
    }


    //每帧更新判断是否开始动作播放
    void Update()
    {
        if (m_IfStartGuangYing)
        {
            m_GuangYingTimeGoing += Time.deltaTime;
            if (m_GuangYingTimeGoing > m_GuangYingTime)
            {
                m_IfStartGuangYing = false;
                m_GuangYingTimeGoing = 0;
                CreatGuangYing();
            }
        }
        if (m_IfLifeTime)
        {
            m_LifeTimeGoing += Time.deltaTime;
            if (m_LifeTimeGoing > m_LifeTime)
            {
                m_IfLifeTime = false;
                m_LifeTimeGoing = 0;
                // A later F_StartPlay restarts this timer, and a new glow replaces the old one.
                Destroy(m_CoinEff.gameObject);
            }
        }

        if (m_IsStartPlay)
        {
            m_AddAnim.F_Update();
        }

        //start！
        if (ifStart)
        {
            //这个语句  卡了一天，不要让start生效！ 
            ifStart = false;
            // The flag is cleared before the call, so each set triggers exactly one F_StartPlay,
            // with flying coins on by default.
            F_StartPlay();
        }
    }


    //动画停止播放
    void StopPlay()
    {
        m_IsStartPlay = false;
        m_countMax = 0;
        AnimSprite.enabled = false;
        m_AddAnim.F_StopPlayAnim();
    }

    private void CreatGuangYing()
    {
        // Any previous glow is destroyed first, so at most one glow exists.
        if (m_CoinEff != null)
        {
            Destroy(m_CoinEff);
        }
        m_CoinEff = (GameObject)Object.Instantiate(AddCoinsPre);
        m_CoinEff.name = "CoinsEff";
        m_CoinEff.transform.parent = transform;
        m_CoinEff.transform.localScale = new Vector3(1, 1, 1);
        // The glow position depends on IfScence: the main menu (true) or a level scene (false).
        if (IfScence)
        {
            m_CoinEff.transform.localPosition = new Vector3(600, -60, -220);
        }
        else
        {
            m_CoinEff.transform.localPosition = new Vector3(0, -60, -320);
        }
    }
    //开始播放动作
    public void F_StartPlay(bool IfFlyCoin = true)
    {
        //播放金币音频源
        playWinAudio();

        // m_GuangYingTimeGoing is not reset, so a repeat call while a glow is pending keeps the
        // original 1.5 second deadline. The 3 second lifetime restarts from zero.
        m_IfStartGuangYing = true;
        m_IfLifeTime = true;
        m_LifeTimeGoing = 0;

        // The flying coin is optional and needs the FlyCoin prefab. Init is called only when the
        // GameFlyCoinAll_pre component is present.
        if (IfFlyCoin && null != FlyCoin)
        {
            //飞动画
            GameObject FlyObj = (GameObject)Object.Instantiate(FlyCoin);
            FlyObj.name = "CoinsFlyEff";
            FlyObj.transform.parent = transform;
            FlyObj.transform.localScale = new Vector3(1, 1, 1);
            FlyObj.transform.localPosition = new Vector3(0, 0, -160);
            GameFlyCoinAll_pre temp1 = FlyObj.GetComponent<GameFlyCoinAll_pre>();
            if (temp1 != null)
            {
                temp1.Init();
            }
        }
    }

    //动作播放完后回调函数
    void PlayingCallBack()
    {
        // Reaching frame 15 wraps to 0 and counts one loop. The second wrap calls StopPlay, which
        // also resets the count to 0.
        if (m_AddAnim.AnimPlayIndex >= m_PlayMaxPic)
        {
            m_AddAnim.AnimPlayIndex = 0;
            m_countMax++;
            if (m_countMax >= m_AllMaxPic)
            {
                StopPlay();
            }
        }
    }

    //播放win音频源
    private void playWinAudio()
    {
        // The sound plays only when V_Effect is non-zero.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(FlyCoinsAudioClip, false);
        }
    }
}
