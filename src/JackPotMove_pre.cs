/*
 * Shows a sliding jackpot or tournament notice in the scene, using the mission data for the
 * current scene jackpot. Polling is turned on by Start, or by the JackPotMissonOk event with value
 * 1. Update then checks about every ten seconds, fills the labels and plays the tween forward.
 * JackPotMoveEnd runs twice per notice: first it plays the tween back, then it clears m_startMove
 * so that a later poll may show a notice again. Polling stops once no scene jackpot index is
 * reported.
 */
using UnityEngine;
using System.Globalization;


/// <summary>
/// 
/// Date : 2015/3/16
/// 天天吉奖池飘动. 
/// 
/// </summary>
/// 
public class JackPotMove_pre : ViewBase, EventHandler
{
    public UISprite Title;
    public UIAtlas IconAtlas;

    public UISprite MissionIcon;

    public UIAtlas PrefabIconAtlas;
    public UILabel JackPotName;
    public UILabel JackPotStr;
    public UILabel JackPotBonus;

    public TweenPosition JackPotTween;

    private MissionDB.ScenceJackPotInfo m_JackPotNoticeInfo;

    private bool m_StartMove = false;
    private bool m_StartMoving = false;
    private bool m_startMove = false;

    /// <summary>
    /// Starts equal to m_StartMoveTime, so the first check runs on the first polling frame rather
    /// than after ten seconds.
    /// </summary>
    private float m_StartMoveGo = 10f;
    private float m_StartMoveTime = 10f;

    private string m_JackpotBG = "jackpot";
    private string m_tournament = "tournament";

    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.JackPotMissonOk, this);

        if (m_ControlMgr.m_DBMgr.m_MissionDB.F_IfScenceJackPotIndex())
        {
            m_StartMove = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (m_StartMove)
        {
            m_StartMoveGo += Time.deltaTime;
            if (m_StartMoveGo > m_StartMoveTime)
            {
                // The timer resets only when an index exists. If the info or its chapter is
                // missing, the next attempt still waits a full interval.
                if (m_ControlMgr.m_DBMgr.m_MissionDB.F_IfScenceJackPotIndex())
                {
                    m_StartMoveGo = 0f;
                    m_JackPotNoticeInfo = m_ControlMgr.m_DBMgr.m_MissionDB.F_GetScenceJackPot(m_ControlMgr.m_DBMgr.m_MissionDB.F_GetScenceJackPotIndex());
                    // m_startMove stays true from the tween start until the second JackPotMoveEnd
                    // call, so a notice already on screen is not overwritten.
                    if (m_JackPotNoticeInfo != null && m_startMove == false)
                    {
                        JackPotName.text = m_JackPotNoticeInfo.name;
                        if (m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoById2(m_JackPotNoticeInfo.sid) != null)
                        {
                            JackPotStr.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10272), m_ControlMgr.m_DBMgr.m_MissionDB.F_GetChapterInfoById2(m_JackPotNoticeInfo.sid).name);
                            // The bonus is parsed with the invariant culture, then shown without
                            // decimals using the device culture's separators. For example,
                            // "1234567.8" becomes "1,234,568" under an English culture.
                            JackPotBonus.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), float.Parse(m_JackPotNoticeInfo.bonus, CultureInfo.InvariantCulture).ToString("n0"));
                            // 获取图片整理
                            if (m_JackPotNoticeInfo.type == 1)
                            {
                                // Types other than 1 and 2 keep whichever title sprite was set
                                // before.
                                Title.spriteName  = m_JackpotBG;
                            }
                            else if (m_JackPotNoticeInfo.type == 2)
                            {
                                Title.spriteName = m_tournament;
                            }
                            m_startMove = true;
                            m_StartMoving = true;
                            // 获取当前的数据进行漂移
                            JackPotTween.Play(true);
                        }
                    }
                }
                else
                {
                    m_StartMove = false;
                }
            }
        }
   
    }

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.JackPotMissonOk)
        {
            // Parameter1 must be a boxed int or the cast throws. Values other than 1 are ignored.
            if ((int)Parameter1 == 1)
            {
                // 老板的任务过了. 这个界面开始运作.

                if (m_StartMove == false)
                {
                    if (m_ControlMgr.m_DBMgr.m_MissionDB.F_IfScenceJackPotIndex())
                    {
                        m_StartMove = true;
                    }
                }
            }
        }
    }

    void JackPotMoveEnd()
    {
        // m_StartMoving marks the forward run. Clearing it here sends the end of the reverse run
        // to the else branch.
        if (m_StartMoving)
        {
            JackPotTween.Play(false);
            m_StartMoving = false;
        }
        else
        {
            m_startMove = false;
        }
    }
}
