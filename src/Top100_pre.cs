/*
 * Shows a leaderboard popup with four ranking kinds (level, wins, win ratio, contests) and three
 * periods (week, month, all time). Start registers for AllRankOk and EscCloseAlert, asks
 * m_SettingDB for all ranks and hooks the drag handler. When AllRankOk arrives, the period is set
 * to ThisWeek and OnClickRank may build the level list. A tab change stores the choice in m_SelTop
 * or m_SelLeft and rebuilds: old rows and FBHead resources are freed, one TopInfo_pre row is
 * created per entry in the matching count, and TopSelf is refreshed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Top100_pre : ViewBase, AlertHandler, EventHandler
{
    /// <summary>
    /// Current ranking kind and period. Every row is built from this pair, and each tab handler
    /// returns early when its choice is already selected.
    /// </summary>
    private EM_TopStyle m_SelTop;
    private EM_TopStyle m_SelLeft;
    private List<TopInfo_pre> m_TopInfoList = new List<TopInfo_pre>();
    public GameObject TopListRoot; 
    public GameObject TopInfoPre; 
    /// <summary>
    /// Row i sits at y = 210 - 91*i, e.g. row 3 at -63.
    /// </summary>
    private float m_topHeight = 91;
    private float m_ListTopY = 210;
    public GameObject WaitAnimObj;
    public GameObject TopDataInfo;

    public UIDraggablePanel ScrollBar;
    public GameObject LvTop;
    public GameObject winTop;
    public GameObject Ratio;
    public GameObject Contests;

    public GameObject ThisWeek;
    public GameObject ThisMonth;
    public GameObject AllTime;
    public GameObject ThisWeekBG;
    public GameObject ThisMonthBG;
    public GameObject AllTimeBG;

	public AudioClip CloseSound;

    public TopInfoSelf_pre TopSelf;

    // Use this for initialization
    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.AllRankOk, this);
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

        m_ControlMgr.m_DBMgr.m_SettingDB.F_GetAllPlayerRank();
		ScrollBar.onDragFinished = OnDragStop;
	}

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Hides the wait animation, shows the data area and selects the level ranking. Unlike the
    /// AllRankOk case, it does not reset the period tabs.
    /// </summary>
    void ShowAllRankOkInfo()
    {
        WaitAnimObj.SetActive(false);
        TopDataInfo.SetActive(true);
        OnClickRank();
    }

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        switch (EventId)
        {
            // Resets the period tabs to ThisWeek. For the selected tab the plain object is hidden
            // and its BG is shown; the other tabs get the reverse. OnClickRank then rebuilds only
            // if the level ranking is not already selected.
            case EM_GAMEEVENT.AllRankOk:
                {
                    WaitAnimObj.SetActive(false);
                    TopDataInfo.SetActive(true);
                    m_SelLeft = EM_TopStyle.ThisWeek;
                    ThisWeek.SetActive(false);
                    ThisWeekBG.SetActive(true);
                    ThisMonth.SetActive(true);
                    ThisMonthBG.SetActive(false);
                    AllTime.SetActive(true);
                    AllTimeBG.SetActive(false);
                    OnClickRank();
                }
                break;
            // Escape closes the popup through the same path as the close button.
            case EM_GAMEEVENT.EscCloseAlert:
                {
                    OnClickClose();
                }
                break;
        }
    }
    void CreateOneTop(int index)
    {
        // Instantiates one row under TopListRoot at its index and passes it the index, kind and
        // period so it can fill itself. A row without TopInfo_pre is left out of m_TopInfoList.
        GameObject tempInfo = (GameObject)Instantiate(TopInfoPre);
        tempInfo.name = "top_" + index;
        tempInfo.transform.parent = TopListRoot.transform;
        tempInfo.transform.localPosition = new Vector3(0, m_ListTopY - (m_topHeight * index), -1);
        tempInfo.transform.localScale = new Vector3(1, 1, 1);
        TopInfo_pre scrTopInfo = tempInfo.GetComponent<TopInfo_pre>();
        if (scrTopInfo != null)
        {
            scrTopInfo.F_initTopInfo(index, m_SelTop, m_SelLeft);
            m_TopInfoList.Add(scrTopInfo);
        }
    }
    public void F_ShowAlert(string Parameter)
    {

    }
    public void F_ClosedAlert()//override 
    {

    }

    /// <summary>
    /// Plays the close sound when V_Effect is non-zero and destroys rows and FBHead resources. It
    /// then unregisters both events, unhooks the drag handler and reports Cancel.
    /// </summary>
    void OnClickClose()
    {
		if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
			m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound,false);
		}
        CleanAllObjAndRes();
        UnregisterObjEvent(this);   
       ScrollBar.onDragFinished -= OnDragStop;
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
    }
    /// <summary>
    /// Picks up to ten rows that fetch icons, scaling the scroll position against 100 rows. For
    /// example, scrollValue 0.25 gives topIndex 25 and rows 25 to 34, while values past 0.9 are
    /// capped at row 90. bottomIndex is cut to the row count, so a shorter list loads fewer rows or
    /// none.
    /// </summary>
    void OnDragStop()
    {

        int topIndex = Mathf.CeilToInt(ScrollBar.verticalScrollBar.scrollValue * 100);
        if (topIndex < 0)
        {
            topIndex = 0;
        }
        else if (topIndex > 90)
        {
            topIndex = 90;
        }
        
        int bottomIndex = topIndex + 10;
        if (bottomIndex >= m_TopInfoList.Count)
            bottomIndex = m_TopInfoList.Count;
        
        for (int i = topIndex; i < bottomIndex; i++)
        {
            m_TopInfoList[i].F_StartGetIcon();
        }
    }

    /// <summary>
    /// Rebuilds after a period change. The selected period tab shows its BG and hides its plain
    /// object, and the others get the reverse. Then the row count for the current kind and period
    /// is looked up and that many rows are created.
    /// </summary>
    void ShowLeftInfo()
    {
        if (m_SelLeft == EM_TopStyle.ThisWeek)
        {
            ThisWeek.SetActive(false);
            ThisWeekBG.SetActive(true);
        }
        else
        {
            ThisWeek.SetActive(true);
            ThisWeekBG.SetActive(false);
        }
        if (m_SelLeft == EM_TopStyle.ThisMonth)
        {
            ThisMonth.SetActive(false);
            ThisMonthBG.SetActive(true);
        }
        else
        {
            ThisMonth.SetActive(true);
            ThisMonthBG.SetActive(false);
        }
        if (m_SelLeft == EM_TopStyle.AllTime)
        {
            AllTime.SetActive(false);
            AllTimeBG.SetActive(true);
        }
        else
        {
            AllTime.SetActive(true);
            AllTimeBG.SetActive(false);
        }
        CleanAllObjAndRes();
        int index = 0;
        // Each kind has week, month and all-time counts on m_SettingDB, and AllTime falls to the
        // else branch. A kind outside these four leaves index at 0, so no rows are built.
        switch (m_SelTop)
        {
            case EM_TopStyle.LvTop:
                if (m_SelLeft == EM_TopStyle.ThisWeek)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_WeekRankInfoNum;
                }
                else if (m_SelLeft == EM_TopStyle.ThisMonth)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_MonthRankInfoNum;
                }
                else 
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_RankInfoNum;
                }
                break;
            case EM_TopStyle.BestWin:
                if (m_SelLeft == EM_TopStyle.ThisWeek)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_WeekRankWinNum;
                }
                else if (m_SelLeft == EM_TopStyle.ThisMonth)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_MonthRankWinNum;
                }
                else
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_RankWinNum;
                }
                break;
            case EM_TopStyle.Contests:
                if (m_SelLeft == EM_TopStyle.ThisWeek)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_WeekRankContNum;
                }
                else if (m_SelLeft == EM_TopStyle.ThisMonth)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_MonthRankContNum;
                }
                else
                {
                    index =  m_ControlMgr.m_DBMgr.m_SettingDB.V_RankContNum;
                }
                break;
            case EM_TopStyle.WinRatio:
                if (m_SelLeft == EM_TopStyle.ThisWeek)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_WeekRankRatioNum;
                }
                else if (m_SelLeft == EM_TopStyle.ThisMonth)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_MonthRankRatioNum;
                }
                else
                {
                    index =  m_ControlMgr.m_DBMgr.m_SettingDB.V_RankRatioNum;
                }
                break;
        }
        for (int i = 0; i < index; i++)
        {
            CreateOneTop(i);
        }
        // The scroll resets to the top, and the player's own row is shown for the new kind and
        // period.
        ScrollBar.verticalScrollBar.scrollValue = 0;
        TopSelf.gameObject.SetActive(true);
        TopSelf.F_initTopInfo(m_SelTop, m_SelLeft);
    }

    /// <summary>
    /// Same rebuild as ShowLeftInfo, but driven by a kind change: the selected kind's tab object is
    /// hidden and the other three are shown.
    /// </summary>
    void ShowTopInfo()
    {
        if (m_SelTop == EM_TopStyle.LvTop)
        {
            LvTop.SetActive(false);
        }
        else
        {
            LvTop.SetActive(true);   
        }
        if (m_SelTop == EM_TopStyle.BestWin)
        {
            winTop.SetActive(false);
        }
        else
        {
            winTop.SetActive(true);
        }
        if (m_SelTop == EM_TopStyle.WinRatio)
        {
            Ratio.SetActive(false);
        }
        else
        {
            Ratio.SetActive(true);
        }
        if (m_SelTop == EM_TopStyle.Contests)
        {
            Contests.SetActive(false);
        }
        else
        {
            Contests.SetActive(true);
        }

        CleanAllObjAndRes();
        int index = 0;
        switch (m_SelTop)
        {
            case EM_TopStyle.LvTop:
                if (m_SelLeft == EM_TopStyle.ThisWeek)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_WeekRankInfoNum;
                }
                else if (m_SelLeft == EM_TopStyle.ThisMonth)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_MonthRankInfoNum;
                }
                else
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_RankInfoNum;
                }
                break;
            case EM_TopStyle.BestWin:
                if (m_SelLeft == EM_TopStyle.ThisWeek)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_WeekRankWinNum;
                }
                else if (m_SelLeft == EM_TopStyle.ThisMonth)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_MonthRankWinNum;
                }
                else
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_RankWinNum;
                }
                break;
            case EM_TopStyle.Contests:
                if (m_SelLeft == EM_TopStyle.ThisWeek)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_WeekRankContNum;
                }
                else if (m_SelLeft == EM_TopStyle.ThisMonth)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_MonthRankContNum;
                }
                else
                {
                    index =  m_ControlMgr.m_DBMgr.m_SettingDB.V_RankContNum;
                }
                break;
            case EM_TopStyle.WinRatio:
                if (m_SelLeft == EM_TopStyle.ThisWeek)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_WeekRankRatioNum;
                }
                else if (m_SelLeft == EM_TopStyle.ThisMonth)
                {
                    index = m_ControlMgr.m_DBMgr.m_SettingDB.V_MonthRankRatioNum;
                }
                else
                {
                    index =  m_ControlMgr.m_DBMgr.m_SettingDB.V_RankRatioNum;
                }
                break;
        }
        for (int i = 0; i < index; i++)
        {
            CreateOneTop(i);
        }
        ScrollBar.verticalScrollBar.scrollValue = 0;
        TopSelf.gameObject.SetActive(true);
        TopSelf.F_initTopInfo(m_SelTop, m_SelLeft);
    }
    void OnClickRank()
    {
        // Each kind handler sets m_SelTop and rebuilds only on a real change, so clicking the
        // active tab does nothing.
        if (m_SelTop != EM_TopStyle.LvTop)
        {
            m_SelTop = EM_TopStyle.LvTop;
            ShowTopInfo();
        }
    }
    void OnClickRatio()
    {
        if (m_SelTop != EM_TopStyle.WinRatio)
        {
            m_SelTop = EM_TopStyle.WinRatio;
            ShowTopInfo();
        }
    }
    void OnClickContests()
    {
        if (m_SelTop != EM_TopStyle.Contests)
        {
            m_SelTop = EM_TopStyle.Contests;
            ShowTopInfo();
        }
    }
    void OnClickWin()
    {
        if (m_SelTop != EM_TopStyle.BestWin)
        {
            m_SelTop = EM_TopStyle.BestWin;
            ShowTopInfo();
        }
    }

    void OnClickWeek()
    {
        // Period handlers follow the same pattern with m_SelLeft and ShowLeftInfo.
        if (m_SelLeft != EM_TopStyle.ThisWeek)
        {
            m_SelLeft = EM_TopStyle.ThisWeek;
            ShowLeftInfo();
        }
    }
    void OnClickMonth()
    {
        if (m_SelLeft != EM_TopStyle.ThisMonth)
        {
            m_SelLeft = EM_TopStyle.ThisMonth;
            ShowLeftInfo();
        }
    }
    void OnClickAll()
    {
        if (m_SelLeft != EM_TopStyle.AllTime)
        {
            m_SelLeft = EM_TopStyle.AllTime;
            ShowLeftInfo();
        }
    }
    void CleanAllObjAndRes()
    {
        // Runs before every rebuild and on close: destroys every tracked row, empties the list and
        // releases the FBHead resources.
        safeUseDB();
        int index = m_TopInfoList.Count;
        for (int i = 0; i < index; i++)
        {
            Destroy(m_TopInfoList[i].gameObject);
        }
        m_TopInfoList.Clear();
        m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("FBHead", true);
    }

}
