/*
 * Builds a horizontal ring of mission group panels and recycles them as the player moves left or
 * right, so a fixed set of groups can scroll without end. F_InitPlayTable creates the groups and
 * starts the background fade. The background's end callbacks first call OnEndPlayTableStart, which
 * places the last group before the first and opens the view, and later call OnEndPlayTableEnd,
 * which destroys everything. Each MissionGroupMove event hides the group leaving view, shows the
 * one entering, and moves the group beyond the edge to the other side, while m_MinPosX and
 * m_MaxPosX track the ring's current span.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayTablePanel_pre : ViewBase, EventHandler
{
    public GameObject PlayTablePre;
    public Transform ChildRoot;

    /// <summary>
    /// Horizontal spacing between neighbouring groups. This class only ever places groups at whole
    /// multiples of this width, which keeps the exact float comparisons against m_MinPosX and
    /// m_MaxPosX valid.
    /// </summary>
    public int m_infoWidth=920;
    private float m_MinPosX;
    private float m_MaxPosX;

    private List<PlayTableSon_pre> m_PlayTableLists = new List<PlayTableSon_pre>();
    /// <summary>
    /// Number of group objects in the ring. InitAllPlayTable raises one or two names to 3 or 4
    /// groups, and Split always yields at least one name, so the count is at least 3.
    /// </summary>
    private int m_NeedGroupNum;
    private int m_indexTemp;

    private float m_ScenceTouchStartDelay=0.1f;
    private bool m_IfScenceTouchStartDelay;
    private float m_ScenceTouchStartDelayGo;


    private string m_PlayTableEnd=string.Empty;
    private string m_PlayTableLeft = string.Empty;
    private string m_PlayTableRight = string.Empty;
    private string[] m_PlayTableName;
    private string m_BackGround;

    private PlayTableSonBG_pre m_scenceBG;
	void Start () {
        RegisterEventHandle(EM_GAMEEVENT.MissionGroupMove, this);
        RegisterEventHandle(EM_GAMEEVENT.ScenceTouchStop, this);
	}
	
	void Update () {
        if (m_IfScenceTouchStartDelay)
        {
            m_ScenceTouchStartDelayGo += Time.deltaTime;
            if (m_ScenceTouchStartDelayGo > m_ScenceTouchStartDelay)
            {
                m_ScenceTouchStartDelayGo = 0;
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ScenceTouchStart, null, null);
            }
        }
	}

    /// <summary>
    /// 主要开关机制调用
    /// </summary>
    public void F_InitPlayTable(GameObject BG, string BackGround)
    {
        safeUseDB();
        m_BackGround = BackGround;
        // PlayTableInfo is sent with false here and with true in OnEndPlayTableEnd after teardown.
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PlayTableInfo, false, null);
        // Groups are built before the background fade starts, so they already exist when the
        // background reports its first end.
        InitAllPlayTable();
        m_scenceBG = BG.GetComponent<PlayTableSonBG_pre>();
        m_scenceBG.OnClickPlayTable();
    }
    private void OnClickPlayTable()
    { 
        m_scenceBG.OnClickPlayTable();
    }
    private void OnClickBackToGame()
    {
        /*计算显示区域编号，
         *告诉背景需要显示的图片
         */
        ChildRoot.gameObject.SetActive(false);
        // Hides the groups and re-centres on group 0 before the background fades back out.
        ChildRoot.GetComponent<UICenterOnChild>().F_SetShowGroupIndex(0, true);
        m_scenceBG.OnClickBackToGame();
    }
    /// <summary>
    /// 翻转下一组，暂时留出主要开关机制input函数，防止机制相关影响
    /// </summary>
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.MissionGroupMove)
        {
            int lastindex = 0;

            // Parameter1 gives the direction (1 forward, -1 back). The code treats Parameter2 as
            // the group being left, so the newly active group is Parameter2 + 1 going forward or
            // Parameter2 - 1 going back, wrapped into range.
            if ((int)Parameter1 == 1)
            {
                //前进
                //新显示左边块的前一个块
                m_indexTemp = (int)Parameter2 - 1;
                if (m_indexTemp < 0)
                    m_indexTemp +=m_NeedGroupNum;
                m_PlayTableLists[m_indexTemp].HideGroupMission();
                //新显示添加块
                m_indexTemp = (int)Parameter2 + 2;
                m_indexTemp %= m_NeedGroupNum;
                m_PlayTableLists[m_indexTemp].ShowGroupMission();
                //右边超出边界块移动
                m_indexTemp -= 1;
                if (m_indexTemp < 0)
                    m_indexTemp += m_NeedGroupNum;
                // The incoming group is moved past the right edge only when its neighbour sits at
                // that edge, and both bounds shift by one width so the span keeps its size. For
                // example, with 3 groups after ShowLastGroup (group 2 at -920, group 0 at 0, group
                // 1 at 920) and Parameter2 = 0, group 2 is hidden and re-shown, then moved to
                // 1840, and the span becomes 0..1840.
                if (m_PlayTableLists[m_indexTemp].transform.localPosition.x == m_MaxPosX)
                {
                    m_indexTemp += 1;
                    m_indexTemp %= m_NeedGroupNum;
                    m_PlayTableLists[m_indexTemp].transform.localPosition = new Vector3(m_MaxPosX +m_infoWidth, 0, -1);
                    m_MinPosX += m_infoWidth;
                    m_MaxPosX += m_infoWidth;
                }

                //用于结束时，显示最开始的块，让点击即可滑动
                lastindex = (int)Parameter2 + 1;
                lastindex %= m_NeedGroupNum;
                // Turns the end and arrow buttons back on for the newly active group only.
                ScenceTouchStart(lastindex);
            }
            else if ((int)Parameter1 ==-1)
            {
                //后退
                //新显示左边块的前一个块,
                m_indexTemp = (int)Parameter2 + 1;
                m_indexTemp %= m_NeedGroupNum;
                m_PlayTableLists[m_indexTemp].HideGroupMission();
                //新显示添加块
                m_indexTemp = (int)Parameter2 - 2;
                if (m_indexTemp < 0)
                    m_indexTemp += m_NeedGroupNum;
                m_PlayTableLists[m_indexTemp].ShowGroupMission();
                //左边超出边界块移动
                m_indexTemp += 1;
                m_indexTemp %= m_NeedGroupNum;
                // Mirror of the forward case: if the neighbour of the incoming group is at the
                // left edge, the incoming group moves one width further left and the span shifts
                // down by one width.
                if (m_PlayTableLists[m_indexTemp].transform.localPosition.x == m_MinPosX)
                {
                    m_indexTemp -= 1;
                    if (m_indexTemp < 0)
                        m_indexTemp += m_NeedGroupNum;
                    m_PlayTableLists[m_indexTemp].transform.localPosition = new Vector3(m_MinPosX - m_infoWidth, 0, -1);
                    m_MinPosX -= m_infoWidth;
                    m_MaxPosX -= m_infoWidth;
                }

                //用于结束时，显示最开始的块，让点击即可滑动
                lastindex = (int)Parameter2 -1;
                if (lastindex < 0)
                    lastindex += m_NeedGroupNum;
                ScenceTouchStart(lastindex);
            }

            //移动后，一切都重新来过
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ScenceTouchStart, null, null);
        }
        else if (EventId == EM_GAMEEVENT.ScenceTouchStop)
        {
            ScenceTouchStop();
        }
    }
    private void ScenceTouchStop()
    {
        // Hides the buttons on every group; the loop bound equals the list count when every prefab
        // instance carried a PlayTableSon_pre.
        for (int i = 0; i < m_NeedGroupNum; i++)
        {
            m_PlayTableLists[i].ScenceTouchStop();
        }
    }
    private void ScenceTouchStart(int index)
    {
        m_PlayTableLists[index].ScenceTouchStart();
    }
    /// <summary>
    /// 显示界面开始的回调
    /// </summary>
    public void OnEndPlayTableStart()
    {
        // ShowLastGroup runs before ChildRoot is activated, so the ring is arranged before it
        // becomes visible.
        ShowLastGroup();
        //打开
        ChildRoot.gameObject.SetActive(true);
    }
    /// <summary>
    /// 显示界面结束的回调
    /// </summary>
    public void OnEndPlayTableEnd()
    {
        DestroyAllPlayTable();
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PlayTableInfo, true, null);
    }

    /// <summary>
    /// Unloads resources tagged with the background name, then destroys every group and the
    /// background object. After this m_scenceBG refers to a destroyed object, so F_InitPlayTable
    /// must run again before the panel is used.
    /// </summary>
    private void DestroyAllPlayTable()
    {
        //////////////////////////////////////////////////////卸载PlayTableRes资源包
        m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr(m_BackGround, true);
        //销毁界面
        foreach (PlayTableSon_pre second in m_PlayTableLists)
        {
            Destroy(second.gameObject);
        }
        m_PlayTableLists.Clear();
        //销毁背景面板
        Destroy(m_scenceBG.gameObject);
    }
    private void InitAllPlayTable()
    {
        /*0718改造，因为换新系统*/
        m_PlayTableName = m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayerTable.BG.Split(',');
        m_PlayTableEnd =m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayerTable.End;
        m_PlayTableLeft=m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayerTable.Left;
        m_PlayTableRight=m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayerTable.Right;
        m_NeedGroupNum = m_PlayTableName.Length;
        if (m_NeedGroupNum == 1)
            m_NeedGroupNum = 3;//如果等于1的话，还需要把这一条变成3条才轮起来
        if (m_NeedGroupNum == 2)
            m_NeedGroupNum = 4;//如果等于2的话，还需要把这两变成4条才能轮起来
        m_PlayTableLists.Clear();
        for (int i = 0; i < m_NeedGroupNum; i++)
        {
            InitPlayTable(i);
        }
        // Initial span: with 3 groups at x 0, 920 and 1840, the bounds are 0 and 1840.
        m_MinPosX = 0;
        m_MaxPosX = (m_NeedGroupNum-1)*m_infoWidth;
    }
    private void InitPlayTable(int index)
    {
        GameObject obj = null;
        obj = (GameObject)Instantiate(PlayTablePre);
        PlayTableSon_pre sondeal = obj.GetComponent<PlayTableSon_pre>();
        if (sondeal != null)
        {
            // With one name every group uses it, with two names the groups alternate A, B, A, B
            // through index % 2, and otherwise each group gets its own name.
            if (m_PlayTableName.Length == 1)
            {
                //说明一个资源综合用
                sondeal.F_InitPlayTable(m_PlayTableName[0], m_PlayTableEnd, m_PlayTableLeft, m_PlayTableRight, m_BackGround);
            }
            else if (m_PlayTableName.Length == 2)
            {
                //说明一个资源综合用
                sondeal.F_InitPlayTable(m_PlayTableName[index%2], m_PlayTableEnd, m_PlayTableLeft, m_PlayTableRight, m_BackGround);
            }
            else
                //说明是不同资源
                sondeal.F_InitPlayTable(m_PlayTableName[index], m_PlayTableEnd, m_PlayTableLeft, m_PlayTableRight, m_BackGround);
            // Only instances that carry PlayTableSon_pre join the list, but every instance is
            // still named, parented and positioned below.
            m_PlayTableLists.Add(sondeal);
        }
        else
            Debug.LogError("PlayTable序号为："+index);
        /******************不变的代码***************/
        obj.name = "MissionGroup_" + index;
        obj.transform.parent = ChildRoot;
        // Group i starts at x = i * m_infoWidth under ChildRoot.
        obj.transform.localPosition = new Vector3(m_infoWidth * index, 0, -1);
        obj.transform.localScale = new Vector3(1, 1, 1);
    }
    private void ShowLastGroup()
    {
        /*0717改造
* 在点击第一个开关时，永远把最后一个开关的任务显示，然后跳转到第一个，效果为往左滑动
* 0828改造
* 不应该是点击第一个开关，而是点击中间任意开关，都需要把最后一个开关显示，然后跳转到第一个，效果为往左滑动
* */
        int index = 0;
        UICenterOnChild First = ChildRoot.GetComponent<UICenterOnChild>();
        if (First != null)
        {
            // Rearranges only while group 0 is still at the left edge. The last group moves to one
            // width left of it, so moving left from group 0 lands on it, and the last group, group
            // 0 and group 1 are shown. For example, 4 groups at 0..2760 become a span of
            // -920..1840.
            if (m_PlayTableLists[index].transform.localPosition.x == m_MinPosX)
            {
                //换位进行复合轮动
                m_PlayTableLists[m_NeedGroupNum - 1].transform.localPosition = new Vector3(-m_infoWidth, 0, -1);
                m_MinPosX -= m_infoWidth;
                m_MaxPosX -= m_infoWidth;
                //显示块移动
                m_PlayTableLists[m_NeedGroupNum - 1].ShowGroupMission();
                m_PlayTableLists[index].ShowGroupMission();
                // index + 1 always exists here, because the ring holds at least 3 groups.
                m_PlayTableLists[index+1].ShowGroupMission();
                //显示块打开响应
                m_PlayTableLists[index].ScenceTouchStart();
            }
        }
    }
}
