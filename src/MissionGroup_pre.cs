/*
 * Builds and animates one group of six mission boxes. F_InitGroup sets the six grid positions and
 * instantiates the group's missions as children, storing each box script. Update runs a highlight
 * cycle: every 25 seconds it starts a pass that calls CreateEff on box 0 through box 5, one box
 * every 4.05 seconds. ScenceTouchStart and ScenceTouchStop enable or reset that cycle.
 * ShowGroupMission and HideGroupMission toggle the group, its icons and its atlas resources. The
 * arrow clicks are forwarded to the parent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Timers;

public class MissionGroup_pre : ViewBase {

    //场景按钮预制的GameObject
    public GameObject MissionBoxObj;

    public GameObject LeftImg;
    public GameObject RightImg;
    public GameObject BGGray;

    //当前游戏组，最大关卡数
    private int m_GroupMaxMissionNum=6;
    //当前游戏组
    private int m_GroupIndex;

    //记录当前每个关卡选择位置
    private List<Vector2> m_pos = new List<Vector2>(); 
    //记录当前每个关卡脚本
    private List<MissionBox_pre> m_missionBoxScr = new List<MissionBox_pre>();

    //定时器
    private float m_IconShowTime = 25;
    /// <summary>
    /// A full pass takes 6 × 4.05 = 24.3 seconds. The cycle timer starts with the pass, so each new
    /// pass starts at 25 seconds, after the previous one ends.
    /// </summary>
    private float m_IconShowEachTime = 4.05f;

    //定时切换关卡渐消渐现动画
    private float m_IconShowGo = 0;
    private float m_IconShowEachGo = 0;

    //当前关卡动画
    private int m_missionAniIndex=0;
    //开始流动光
    private bool m_ifStartShow = false;
    private bool m_ifStartShowEach = false;

    private string m_IconId = string.Empty;

    /// <summary>
    /// 初始化大类关卡，创建出来小关卡
    /// </summary>
    /// <param name="GroupIndex">关卡类别</param>
    public void F_InitGroup(int GroupIndex)
    {
        // m_GroupMaxMissionNum, the six entries in InitPos and the literal 6 in Update must agree.
        m_GroupIndex = GroupIndex;

        // m_pos must be filled before CreateMission indexes it.
        InitPos();

        // Mission indices are global. Group 2 creates missions 12 to 17.
        int MissionIndex = m_GroupIndex * m_GroupMaxMissionNum;
        for (int i = MissionIndex; i < MissionIndex + m_GroupMaxMissionNum; i++)
        {
            CreateMission(i);
        }
    }

    //每帧更新
    void Start()
    {
        safeUseDB();
    }
    void Update()
    {
        if (m_ifStartShow)
        {
            m_IconShowGo += Time.deltaTime;
            if (m_IconShowGo > m_IconShowTime)
            {
                m_IconShowGo = 0;
                m_missionAniIndex = 0;
                m_ifStartShowEach = true;
                m_IconShowEachGo = 0;
            }
        }
        if (m_ifStartShowEach)
        {
            m_IconShowEachGo += Time.deltaTime;
            if (m_IconShowEachGo > m_IconShowEachTime)
            {
                m_IconShowEachGo = 0;
                // m_missionAniIndex runs 0 to 5, so m_missionBoxScr needs six entries; F_InitGroup
                // must have run.
                m_missionBoxScr[m_missionAniIndex].CreateEff();

                m_missionAniIndex++;
                // The pass ends after the sixth box and waits for the next 25 second cycle.
                if (m_missionAniIndex >= 6)
                {
                    m_ifStartShowEach=false;
                    m_IconShowEachGo = 0;
                }
            }
        }
    }

    /// <summary>
    /// Resets every timer and the box index to 0, then turns off the boxes and removes their
    /// effects.
    /// </summary>
    public void ScenceTouchStop()
    {
        m_ifStartShow = false;
        m_ifStartShowEach = false;
        m_IconShowGo = 0;
        m_IconShowEachGo = 0;
        m_missionAniIndex = 0;
        foreach (MissionBox_pre tempMission in m_missionBoxScr)
        {
            tempMission.SetBox(false);
            tempMission.DeleteEff();
        }
    }

    /// <summary>
    /// m_missionAniIndex is not reset here. Calling ScenceTouchStop first leaves it at 0, so the
    /// pass starts at the first box, 4.05 seconds after this call.
    /// </summary>
    public void ScenceTouchStart()
    {
        foreach (MissionBox_pre tempMission in m_missionBoxScr)
        {
            tempMission.SetBox(true);
        }
        m_ifStartShow = true;
        m_ifStartShowEach = true;
        m_IconShowGo = 0;
        m_IconShowEachGo = 0;
    }

    //定时器开始动画流动
    public void StartShow(object source, System.Timers.ElapsedEventArgs e)
    {
        // Matches the System.Timers Elapsed handler signature; it only raises a flag that Update
        // acts on.
        m_ifStartShow = true;
    }

    //定时器开始动画闪动
    public void StartShowEach(object source, System.Timers.ElapsedEventArgs e)
    {
        m_ifStartShowEach = true;
    }

    //创建一个关卡预制体
    private void CreateMission(int MissionIndex)
    {
        // The grid slot is the index mod 6. Mission 14 uses slot 2 at (320, 165).
        Vector2 v2 = m_pos[MissionIndex % m_GroupMaxMissionNum];

        //创建物体
        GameObject MissionObj = null;
        MissionObj = (GameObject)Object.Instantiate(MissionBoxObj);

        //提取脚本
        MissionBox_pre MissionBoxPre = MissionObj.GetComponent<MissionBox_pre>();

        // The object is still recorded and placed when the script is missing, so the list keeps
        // one entry per created mission.
        if (MissionBoxPre != null)
        {
            MissionBoxPre.F_InitMission(MissionIndex, m_GroupIndex);
        }
        else
        {
            Debug.LogError("场景预制件中没有找到对应脚本，场景序号为：" + MissionIndex);
        }
        //关卡脚本记录
        m_missionBoxScr.Add(MissionBoxPre);

        //关卡物体名称
        MissionObj.name = "Mission" + "_" + MissionIndex;

        //关卡物体挂载到场景素材上
        MissionObj.transform.parent = this.transform;

        //关卡显示优先级，序号小显示优先靠前
        float zDepth = MissionIndex % m_GroupMaxMissionNum + 1;
        // Slot 0 gets z = -0.1 and slot 5 gets z = -0.6.
        zDepth = zDepth * 0.1f;
        MissionObj.transform.localPosition = new Vector3(v2.x, v2.y, -zDepth);
        MissionObj.transform.localScale = new Vector3(1, 1, 1);
    }

    //关卡位置初始化
    private void InitPos()
    {
        // Clearing first stops repeated initialisation from appending a second set of positions.
        m_pos.Clear();
        m_pos.Add(new Vector2(-320, 165));
        m_pos.Add(new Vector2(0, 165));
        m_pos.Add(new Vector2(320, 165));

        m_pos.Add(new Vector2(-320, -115));
        m_pos.Add(new Vector2(0, -115));
        m_pos.Add(new Vector2(320, -115));
    }

    //下一个类别箭头按钮控件事件
    void OnClickDown()
    {
        // Unity's SendMessage needs a ChangeNextGroup receiver on the parent, or it logs an error.
        transform.parent.SendMessage("ChangeNextGroup");
    }

    //上一个类别箭头按钮控件事件
    void OnClickUp()
    {
        transform.parent.SendMessage("ChangeUpGroup");
    }

    //停止当前场景动画
    void EndThisMissionAni()
    {
        foreach (MissionBox_pre tempMissionBox_pre in m_missionBoxScr)
        {
            tempMissionBox_pre.MissionStopAnim();
        }
    }

    //只显示此大类的解锁状态
    public void ShowGroupMission(string IconId)
    {
        // The group is activated before the icons are updated. The icon id is stored for
        // HideGroupMission to release.
        this.gameObject.SetActive(true);

        foreach (MissionBox_pre tempMission in m_missionBoxScr)
        {
            tempMission.ShowMissonIcon(IconId);
        }
        m_IconId = IconId;
    }

    public void HideGroupMission()
    {
        // The activeSelf guard makes a repeat hide do nothing, so the atlas release and the event
        // happen once per show.
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);

            foreach (MissionBox_pre tempMission in m_missionBoxScr)
            {
                tempMission.HideMissionIcon();

            }
            // Frees the atlas resources matched by the stored icon id, then broadcasts that id in
            // MissionGroupDelName.
            m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr(m_IconId, true);
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.MissionGroupDelName, m_IconId, null);
        }
    }

}
