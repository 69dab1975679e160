/*
 * One mission group in the play table ring: a background with end, left and right buttons, all
 * textured from the current mission's resource pack. The panel toggles the buttons with
 * ScenceTouchStart/Stop and the whole group with Show/HideGroupMission. Clicks are forwarded
 * upward with SendMessage.
 */
using UnityEngine;


public class PlayTableSon_pre : ViewBase
{
    public GameObject LeftObj;
    public GameObject RightObj;
    public GameObject EndObj;
    public UISprite BGImg;
    public UISprite LeftImg;
    public UISprite RightImg;
    public UISprite EndImg;
	void Start () {
	
	}
	
	void Update () {
	
	}

    public void F_InitPlayTable(string BG,string End,string Left,string Right,string IconId)
    {
        safeUseDB();
        string respackname = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        // Each of the four images is fetched and applied in turn under the same IconId, with tex
        // reused for each.
        Texture2D tex = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(respackname, BG);
        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(BGImg, BG, tex, "AllPngWH", IconId);
        tex = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(respackname, End);
        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(EndImg, End, tex, "AllPngWH", IconId);
        tex = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(respackname, Left);
        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(LeftImg, Left, tex, "AllPngWH", IconId);
        tex = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(respackname, Right);
        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(RightImg, Right, tex, "AllPngWH", IconId);
        
    }

    /******************************显示与隐藏相关********************************/

    public void ScenceTouchStop()
    {
        // Hides only the three buttons; the background image stays visible.
        EndObj.SetActive(false);
        LeftObj.SetActive(false);
        RightObj.SetActive(false);
    }
    public void ScenceTouchStart()
    {
        EndObj.SetActive(true);
        LeftObj.SetActive(true);
        RightObj.SetActive(true);
    }
    /**********************鼠标点击相关***********************************/
    private void OnClickRight()
    {
        // The parent is ChildRoot, as set by PlayTablePanel_pre. SendMessage requires a receiver
        // by default, so logs an error if no ChangeNextGroup method exists.
        transform.parent.SendMessage("ChangeNextGroup");
    }
    private void OnClickLeft()
    {
        transform.parent.SendMessage("ChangeUpGroup");
    }
    private void OnClickBackToGame()
    {
        // Goes two levels up, past ChildRoot, to reach the object that handles OnClickBackToGame.
        transform.parent.parent.SendMessage("OnClickBackToGame");
    }
    /**************************移动开关相关******************/
    public void ShowGroupMission()
    {
        // Activates the whole group object, unlike ScenceTouchStart, which only affects the
        // buttons.
        gameObject.SetActive(true);

    }
    public void HideGroupMission()
    {
        gameObject.SetActive(false);

    }
}
