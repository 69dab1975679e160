/*
 * Drives a popup with two friend lists: a ranked list built from m_LvDB's sorted friend data (the
 * gifts rows) and a two-column grid of invitable friends read from V_Friend. Start registers for
 * six game events and asks m_LvDB for the friend sort while LoadingAnim shows. HandleEventMsg then
 * switches NoFbPanel, FbPanel, FriendPanel, InvitePanel and InviteEnd according to each result.
 * Item prefabs are instantiated under their roots and their scripts are kept in lists; after each
 * drag, a window of up to ten items is told to fetch icons. OnClickClose unregisters events,
 * destroys all items and reports Cancel to the alert manager.
 */
using UnityEngine;
using System.Collections.Generic;
using static LevelDB;

public class InviteSystem_pre : ViewBase,AlertHandler, EventHandler
{

    /// <summary>
    /// Scripts of the ranked-friend rows created by CreateGiftsInfo, in row order, so a list index
    /// matches the row index used for icon loading.
    /// </summary>
    private List<GameFriendInfo_pre> m_GiftsInfoScr = new List<GameFriendInfo_pre>();
    public Transform GiftsListRoot;
    public GameObject GiftsItemObj;
    /// <summary>
    /// When true, Start takes the logged-in path and requests friend data even if V_IsFbLogin is
    /// false.
    /// </summary>
    public bool ifTest =true;
    /// <summary>
    /// Ranked-list layout: row i sits at y = 150 - 100*i, so row 3 is at -150. Dragging is enabled
    /// only when there are more than m_BagMaxnum rows.
    /// </summary>
    private float m_BagListStartY = 150;
    private float m_BagItemH = 100;
    private int m_BagMaxnum = 4;
    public UIDraggablePanel GiftsDragPanel;
    /// <summary>
    /// Grid cell of the invite item being placed, recomputed by CreateInfo from m_Inviteindex.
    /// </summary>
    private int m_InviteRowIndex;
    private int m_InviteColIndex;
    //邀请好友列表
    private List<string> m_FBIDInviteList = new List<string>();
    /// <summary>
    /// Ids that OnClickInvite sends. It starts as a copy of m_FBIDInviteList and is then edited by
    /// OnAddInvite, OnRemoveInvite and select-all.
    /// </summary>
    private List<string> m_FBIDRealInviteList = new List<string>();
    private List<InviteInfo_pre> m_inviteInfoScr = new List<InviteInfo_pre>();
    public Transform InviteListRoot;
    public GameObject InviteItemObj;
    public UISprite InviteSelectAll;
    /// <summary>
    /// Grid layout: two columns 414 apart starting at x = -207, and rows 100 apart starting at y =
    /// 150. Dragging is enabled only when there are more than m_InviteMaxNum items.
    /// </summary>
    private float m_InviteListStartX = -207;
    private float m_InviteListStartY = 150;
    private float m_InviteItemW = 414;
    private float m_InviteItemH = 100;
    private int m_InviteRowMaxNum = 2;
    private int m_InviteMaxNum = 8;
    public UIDraggablePanel InviteDragPanel;
    /// <summary>
    /// Running count of invite items created, which decides the next item's cell; CleanAllInviteScr
    /// resets it to zero.
    /// </summary>
    private int m_Inviteindex;
    public GameObject LoadingAnim;
	public UILabel FBNum1;
	public UILabel FBNum2;

    public GameObject NoFbPanel;
    public GameObject FbPanel;
    public GameObject FriendPanel;
    public GameObject InvitePanel;
    
    public GameObject InviteEnd;

    public AudioClip CloseSound;

    /// <summary>
    /// Holds the entry read on each pass of ShowGiftsList.
    /// </summary>
    private FBFriendSort tempFBFriendSort;

    public void F_ShowAlert(string Parameter)//override 
    {

    }

    /// <summary>
    /// Closing the alert from outside runs the same teardown as the close button, after safeUseDB.
    /// </summary>
    public void F_ClosedAlert()//override 
    {
        safeUseDB();
        OnClickClose();
    }

    // Use this for initialization
    void Start()
    {
        // Called before any use of m_ControlMgr below.
        safeUseDB();
		// Both labels show V_fbShowBonus parsed as an int and formatted with group separators,
		// e.g. 5000 becomes 5,000 under an English culture. A non-numeric value makes int.Parse
		// throw.
		FBNum1.text = int.Parse(m_ControlMgr.m_DBMgr.m_LvDB.V_fbShowBonus).ToString("n0");
		FBNum2.text = int.Parse(m_ControlMgr.m_DBMgr.m_LvDB.V_fbShowBonus).ToString("n0");
        // Handlers are registered before F_GetFBFriendSort so that its result events reach
        // HandleEventMsg. Without a login and with ifTest off, only NoFbPanel is shown and no
        // request is made.
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin || ifTest)
        {
            RegisterEventHandle(EM_GAMEEVENT.GetFBFriendOK, this);
            RegisterEventHandle(EM_GAMEEVENT.GetFBFriendNotOK, this);
            RegisterEventHandle(EM_GAMEEVENT.InviteSuccessOk, this);
            RegisterEventHandle(EM_GAMEEVENT.InviteSuccessNotOk, this);
            RegisterEventHandle(EM_GAMEEVENT.FriendListSortOk, this);
            RegisterEventHandle(EM_GAMEEVENT.FriendListSortNotOk, this);

            LoadingAnim.SetActive(true);
            m_ControlMgr.m_DBMgr.m_LvDB.F_GetFBFriendSort();
        }
        else
            NoFbPanel.SetActive(true);
      
    }

    /// <summary>
    /// Reacts to the results of the friend-sort request, the friend fetch and invites. Several
    /// cases pick the panel by V_FBFriendSortNum: any sorted friend shows FriendPanel, and zero
    /// shows FbPanel.
    /// </summary>
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
            switch (EventId)
            {
                // The friend fetch succeeded, so the invite grid is built from V_Friend.
                case EM_GAMEEVENT.GetFBFriendOK:
                    LoadingAnim.SetActive(false);
                    InvitePanel.SetActive(true);
                    ShowFriendList();
                    break;
                // On failure, the panel choice is restored and the fallback F_FBInvitFriendDefault
                // call is made.
                case EM_GAMEEVENT.GetFBFriendNotOK:
                    LoadingAnim.SetActive(false);
                    if (m_ControlMgr.m_DBMgr.m_LvDB.V_FBFriendSortNum > 0)
                    {
                        FriendPanel.SetActive(true);
                        FbPanel.SetActive(false);
                    }
                    else
                    {
                        FriendPanel.SetActive(false);
                        FbPanel.SetActive(true);
                    }
                    m_ControlMgr.m_PhoneHelper.F_FBInvitFriendDefault();
                    break;
                // After a sent invite, both list panels hide behind InviteEnd and a social
                // tracking call is made; OnClickInviteOK brings the panels back.
                case EM_GAMEEVENT.InviteSuccessOk:
                    FbPanel.SetActive(false);
                    FriendPanel.SetActive(false);
                    InviteEnd.SetActive(true);
                    m_ControlMgr.m_PhoneHelper.GetSocialTrack("fb", "invite", "socil_invite");
                    break;
                case EM_GAMEEVENT.InviteSuccessNotOk:
                    if (m_ControlMgr.m_DBMgr.m_LvDB.V_FBFriendSortNum > 0)
                    {
                        FriendPanel.SetActive(true);
                        FbPanel.SetActive(false);
                    }
                    else
                    {
                        FriendPanel.SetActive(false);
                        FbPanel.SetActive(true);
                    }
                    break;
                // Only a non-empty sort result builds the ranked list.
                case EM_GAMEEVENT.FriendListSortOk:
                    LoadingAnim.SetActive(false);
                    if (m_ControlMgr.m_DBMgr.m_LvDB.V_FBFriendSortNum > 0)
                    {
                        FriendPanel.SetActive(true);
                        FbPanel.SetActive(false);
                        ShowGiftsList();
                    }
                    else
                    {
                        FriendPanel.SetActive(false);
                        FbPanel.SetActive(true);

                    }
                    break;
                // A failed sort is requested again at once, and LoadingAnim stays visible until a
                // later event hides it.
                case EM_GAMEEVENT.FriendListSortNotOk:
                    m_ControlMgr.m_DBMgr.m_LvDB.F_GetFBFriendSort();
                    break;
                default:
                    break;
            }
      
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// When logged in, it hides the list panels, shows LoadingAnim and fetches friends; the result
    /// arrives as GetFBFriendOK or GetFBFriendNotOK. Otherwise it only starts the login.
    /// </summary>
    void OnClickInviteFriend()
    {
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
        {
            FbPanel.SetActive(false);
            FriendPanel.SetActive(false);
			LoadingAnim.SetActive(true);
            m_ControlMgr.m_FbHelper.FB_GetUserFriend();
        }
        else
        {
            m_ControlMgr.m_FbHelper.FB_CallFBLogin(null);
        }

    }

    /// <summary>
    /// Dismisses InviteEnd and returns to the same panel choice HandleEventMsg makes from
    /// V_FBFriendSortNum.
    /// </summary>
    void OnClickInviteOK() 
    {
        InviteEnd.SetActive(false);
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_FBFriendSortNum > 0)
        {
            FriendPanel.SetActive(true);
            FbPanel.SetActive(false);
        }
        else
        {
            FriendPanel.SetActive(false);
            FbPanel.SetActive(true);
        }
    }

    /// <summary>
    /// The close sound plays only when V_Effect is non-zero. Events are unregistered before the
    /// items are destroyed, resources tagged FBHead are released, and Cancel is reported to the
    /// alert manager.
    /// </summary>
    void OnClickClose()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }
        UnregisterObjEvent(this); 
        m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("FBHead", true);
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel,string.Empty,string.Empty);
        CleanAllGiftsScr();
        CleanAllInviteScr();
    }

    /// <summary>
    /// The enabled flag of InviteSelectAll serves as the toggle state. If it was on, each item's
    /// OnClickYes runs and the send list is cleared after the loop. If it was off, the list is
    /// cleared first and then each item's OnClickAdd runs.
    /// </summary>
    void OnClickInviteSelectAll()
    {
        bool temp = InviteSelectAll.enabled;
        if (temp == true)
        {
            InviteSelectAll.enabled = false;
            foreach (InviteInfo_pre mm in m_inviteInfoScr)
            {
                mm.OnClickYes();
            }
            m_FBIDRealInviteList.Clear();
        }
        else 
        {
            m_FBIDRealInviteList.Clear();
            InviteSelectAll.enabled = true;
            foreach (InviteInfo_pre mm in m_inviteInfoScr)
            {
                mm.OnClickAdd();
            }
        }
    }

    /// <summary>
    /// Does nothing when no id is selected. Otherwise the ids go out as one array, InvitePanel
    /// hides and the grid and both id lists are torn down. The outcome comes back as
    /// InviteSuccessOk or InviteSuccessNotOk.
    /// </summary>
    void OnClickInvite()
    {
        if (m_FBIDRealInviteList.Count > 0)
        {
            string[] aa = m_FBIDRealInviteList.ToArray();
            Debug.LogError("发送到facebook的:" + aa);
            m_ControlMgr.m_PhoneHelper.F_FBInvitFriend(aa);
            InvitePanel.SetActive(false);
            CleanAllInviteScr();
        }
    }
    /// <summary>
    /// Creates one row per sorted friend, with index 0 at the top. The scroll resets to the top,
    /// and the drag handler is also called once directly so the first rows fetch icons without a
    /// drag.
    /// </summary>
    void ShowGiftsList()
    {
        for (int i = 0; i < m_ControlMgr.m_DBMgr.m_LvDB.V_FBFriendSortNum; i++)
        {
            tempFBFriendSort = m_ControlMgr.m_DBMgr.m_LvDB.F_GetFriendSortByIndex(i);
            CreateGiftsInfo(i, tempFBFriendSort.LV, tempFBFriendSort.FBID, tempFBFriendSort.nick, this.gameObject);
            Debug.Log("好友等级：" + tempFBFriendSort.LV);
        }
        if (m_GiftsInfoScr.Count > m_BagMaxnum)
        {
            GiftsDragPanel.enabled = true;
        }
        else
        {
            GiftsDragPanel.enabled = false;
        }
        GiftsDragPanel.verticalScrollBar.scrollValue = 0;
        // Plain assignment replaces any handler already set on onDragFinished.
        GiftsDragPanel.onDragFinished = OnDragStopGifts;
        OnDragStopGifts();
    }
    //待赠送按钮模版
    void CreateGiftsInfo(int index, int level, string key, string name, GameObject parent)
    {
        // A row without GameFriendInfo_pre is still created but is left out of m_GiftsInfoScr, so
        // it is skipped by icon loading and cleanup.
        GameObject temp = (GameObject)Instantiate(GiftsItemObj);
        temp.name = "Invite_" + index;
        temp.transform.parent = GiftsListRoot;
        temp.transform.localScale = new Vector3(1, 1, 1);
        // Index 2 gives y = 150 - 200 = -50.
        temp.transform.localPosition = new Vector3(0, m_BagListStartY - (m_BagItemH * index), -1);
        GameFriendInfo_pre scr = temp.GetComponent<GameFriendInfo_pre>();
        if (scr != null)
        {
            scr.F_initGiftsInfo(level, key, name, parent);
            m_GiftsInfoScr.Add(scr);
        }
    }
    /// <summary>
    /// Maps the scroll position to a window of ten rows that fetch icons. With 30 rows and
    /// scrollValue 0.5: topIndex = ceil(15) = 15, which is under the cap of 20, and bottomIndex is
    /// 25, so rows 15 to 24 load. With 6 rows the cap gives topIndex = -4 and bottomIndex = 6.
    /// </summary>
    void OnDragStopGifts()
    {
        int topIndex = Mathf.CeilToInt(GiftsDragPanel.verticalScrollBar.scrollValue * m_GiftsInfoScr.Count);
        if (topIndex < 0)
        {
            topIndex = 0;
        }
        else if (topIndex > m_GiftsInfoScr.Count - 10)
        {
            topIndex = m_GiftsInfoScr.Count - 10;
        }

        int bottomIndex = topIndex + 10;
        // This check is needed because the cap above turns negative when there are fewer than ten
        // rows; the six-row case then loads rows 0 to 5.
        if (topIndex < 0)
            topIndex = 0;
        if (bottomIndex >= m_GiftsInfoScr.Count)
            bottomIndex = m_GiftsInfoScr.Count;

        for (int i = topIndex; i < bottomIndex; i++)
        {
            m_GiftsInfoScr[i].F_StartGetIcon();
        }
    }
    /// <summary>
    /// Unhooks the drag handler first, then destroys every tracked row object and empties the list.
    /// </summary>
    void CleanAllGiftsScr()
    {
        GiftsDragPanel.onDragFinished -= OnDragStopGifts;
        int index = m_GiftsInfoScr.Count;
        for (int i = 0; i < index; i++)
        {
            Destroy(m_GiftsInfoScr[i].gameObject);
        }
        m_GiftsInfoScr.Clear();
    }

    /// <summary>
    /// Appends the V_Friend keys to m_FBIDInviteList, then creates one grid item per key, with
    /// element 0 as the name and element 1 as the url. After layout and icon loading, every id is
    /// copied into m_FBIDRealInviteList, so all friends start selected.
    /// </summary>
    void ShowFriendList()
    {
        foreach (string key in m_ControlMgr.m_DBMgr.m_LvDB.V_Friend.Keys)
        {
            m_FBIDInviteList.Add(key);
            Debug.LogError(key);
        }
        foreach (string key in m_FBIDInviteList)
        {
            Debug.Log(key);
            Debug.Log(m_ControlMgr.m_DBMgr.m_LvDB.V_Friend[key][0]);
            Debug.Log(m_ControlMgr.m_DBMgr.m_LvDB.V_Friend[key][1]);
            CreateInfo(key, m_ControlMgr.m_DBMgr.m_LvDB.V_Friend[key][0], m_ControlMgr.m_DBMgr.m_LvDB.V_Friend[key][1], this.gameObject);
        }
        if (m_FBIDInviteList.Count > m_InviteMaxNum)
        {
            InviteDragPanel.enabled = true;
        }
        else
        {
            InviteDragPanel.enabled = false;
        }
        InviteDragPanel.verticalScrollBar.scrollValue = 0;
        InviteDragPanel.onDragFinished = OnDragStopInvite;
        OnDragStopInvite();
        foreach (string key in m_FBIDInviteList)
        {
            m_FBIDRealInviteList.Add(key);
        }
    }

    //邀请好友模版
    void CreateInfo(string key, string name, string url, GameObject parent)
    {
        // Fills rows left to right. With two items per row, item 5 lands in row 2, column 1, at x
        // = 414 - 207 = 207 and y = 150 - 200 = -50.
        m_InviteRowIndex = m_Inviteindex / m_InviteRowMaxNum;
        m_InviteColIndex = m_Inviteindex % m_InviteRowMaxNum;
        float x = m_InviteColIndex * m_InviteItemW + m_InviteListStartX;
        float y = m_InviteListStartY - (m_InviteRowIndex * m_InviteItemH);
        GameObject temp = (GameObject)Instantiate(InviteItemObj);
        temp.name = "Invite_" + m_Inviteindex;
        temp.transform.parent = InviteListRoot;
        temp.transform.localPosition = new Vector3(x, y, -1);
        temp.transform.localScale = new Vector3(1, 1, 1);
        InviteInfo_pre scr = temp.GetComponent<InviteInfo_pre>();
        if (scr != null)
        {
            scr.F_initInviteInfo(key, name, url, parent);
            m_inviteInfoScr.Add(scr);
        }
        else
        {
            Debug.LogError("没有找到sort脚本");
        }
        // The counter advances even when the item has no InviteInfo_pre, so an untracked item
        // still takes a grid cell.
        m_Inviteindex++;
    }

    /// <summary>
    /// Uses the same ten-item window as OnDragStopGifts, applied to the invite items.
    /// </summary>
    void OnDragStopInvite()
    {
        int topIndex = Mathf.CeilToInt(InviteDragPanel.verticalScrollBar.scrollValue * m_inviteInfoScr.Count);
        if (topIndex < 0)
        {
            topIndex = 0;
        }
        else if (topIndex > m_inviteInfoScr.Count - 10)
        {
            topIndex = m_inviteInfoScr.Count - 10;
        }

        int bottomIndex = topIndex + 10;
        if (topIndex < 0)
            topIndex = 0;
        if (bottomIndex >= m_inviteInfoScr.Count)
            bottomIndex = m_inviteInfoScr.Count;

        for (int i = topIndex; i < bottomIndex; i++)
        {
            m_inviteInfoScr[i].F_StartGetIcon();
        }
    }
    /// <summary>
    /// Unhooks the drag handler and resets the cell counter so the next grid starts at the
    /// top-left. It then clears both id lists and destroys every tracked item.
    /// </summary>
    void CleanAllInviteScr()
    {
        InviteDragPanel.onDragFinished -= OnDragStopInvite;
        m_Inviteindex = 0;
        m_FBIDInviteList.Clear();
        m_FBIDRealInviteList.Clear();
        int index = m_inviteInfoScr.Count;
        for (int i = 0; i < index; i++)
        {
            Destroy(m_inviteInfoScr[i].gameObject);
        }
        m_inviteInfoScr.Clear();
    }

    /// <summary>
    /// Called by items to drop one id; List.Remove removes the first match and does nothing if the
    /// id is absent.
    /// </summary>
    public void OnRemoveInvite(string key)
    {
        m_FBIDRealInviteList.Remove(key);
    }
    /// <summary>
    /// Appends the id as given, so an id already in the list is added again.
    /// </summary>
    public void OnAddInvite(string key)
    {
        m_FBIDRealInviteList.Add(key);
    }

}
