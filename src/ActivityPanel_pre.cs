/*
 * Loads a panel background into MySprite: the local file path is built from the id and reused if
 * it is already present, otherwise it is downloaded from the given image source first. Both paths
 * finish in the same callback.
 */
using UnityEngine;

public class ActivityPanel_pre : ViewBase
{
    public UISprite MySprite;
    string m_BackImg = string.Empty;

	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update() {

	}

    public void InitActivityPanel(int index,string id,int type,string image)
    {
        m_BackImg = "panel/" + id + "_back.png";
        if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg))
        {
            DownFinsh_CallBack(string.Empty);
        }
        else
        {
            m_ControlMgr.m_ResHelper.F_DownLoadFile(image, m_BackImg, DownFinsh_CallBack);
        }
    }

    /// <summary>
    /// Reads m_BackImg rather than its argument, so InitActivityPanel must set the path before this
    /// runs.
    /// </summary>
    void DownFinsh_CallBack(string xml)
    {
        Texture2D tempText = null;
        tempText = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_BackImg);
        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MySprite, m_BackImg, tempText, "AllPngWH", string.Empty);
    }
}
