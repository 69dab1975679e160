/*
 * Background panel behind the play table. It loads its image from the current mission's resource
 * pack and plays an alpha tween forward to open and backward to close. OnEndPlayTable alternates
 * between telling the panel that opening has finished and that closing has finished.
 */
using UnityEngine;

public class PlayTableSonBG_pre : ViewBase
{
    public UISprite BGImg;
    public TweenAlpha BGAlpha;


    private GameObject m_PlayTable;
    private bool m_PlayTableStart;

    /// <summary>
    /// 0719,初始化背景面板
    /// </summary>
    public void F_InitPlayTable(string BG,string IconId)
    {
        safeUseDB();
        string respackname = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        Texture2D tex = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(respackname, BG);
        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(BGImg, BG, tex, "AllPngWH", IconId);
        // This fixed scale sets the image to 1072 by 596 units.
        BGImg.transform.localScale=new Vector3(1072,596,1);
    }
    public void F_InitPlayTableFather(GameObject Obj)
    {
        m_PlayTable = Obj;
    }
    public void OnClickPlayTable()
    {
        BGAlpha.Play(true);
    }
    private void OnEndPlayTable()
    {
        // The flag flips on each call, so calls alternate Start then End. m_PlayTable must already
        // be set through F_InitPlayTableFather and must carry a PlayTablePanel_pre.
        if (!m_PlayTableStart)
        {
            m_PlayTableStart = true;
            m_PlayTable.GetComponent<PlayTablePanel_pre>().OnEndPlayTableStart();
        }
        else
        {
            m_PlayTableStart = false;
            m_PlayTable.GetComponent<PlayTablePanel_pre>().OnEndPlayTableEnd();
        }
    }
    public void OnClickBackToGame()
    {
        BGAlpha.Play(false);

    }
}
