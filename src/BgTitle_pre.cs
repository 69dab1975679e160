/*
 * Loads a main title image and a comma-separated list of extra title images from the current
 * mission's resource pack, then cycles through the extra titles, showing one at a time.
 * InitBgTitle builds one child sprite per listed name and starts the cycle. Update then switches
 * to the next title every m_StartMoveAll seconds.
 */
using UnityEngine;
using System.Collections.Generic;
public class BgTitle_pre : ViewBase
{

    public UISprite BGTitle;
    public GameObject BGTitleListPre;

    string m_BgTitle;
    string[] m_BgTitleList;
    List<GameObject> m_BGTitleList=new List<GameObject>();
    private float m_StartMoveAll=20;
    /// <summary>
    /// Because this timer starts at the full interval, the first switch (to title 0) happens on the
    /// first Update after the cycle starts.
    /// </summary>
    private float m_StartMoveGo=20;
    private bool m_StartMove;
    int index;
    void Start()
    {
        safeUseDB();
        InitBgTitle();
    }

    void Update()
    {
        if (m_StartMove)
        {
            m_StartMoveGo += Time.deltaTime;
            if (m_StartMoveGo >= m_StartMoveAll)
            {
                m_StartMoveGo = 0;
                ChangeTitleList();
                index++;
                // Wraps the index by the name count, which equals the number of created objects
                // because one is made per name; with three titles the order is 0, 1, 2, 0.
                index %= m_BgTitleList.Length;
            }
        }
    }
    private void ChangeTitleList()
    {
        // With a single title nothing is toggled, so that one object keeps whatever active state
        // the prefab gave it.
        if (m_BGTitleList.Count >= index + 1 && m_BGTitleList.Count > 1)
        {
            foreach (GameObject obj in m_BGTitleList)
            {
                obj.SetActive(false);
            }
            m_BGTitleList[index].SetActive(true);
        }
    }
    public void InitBgTitle()
    {
        m_BgTitle = m_ControlMgr.m_DBMgr.m_slotsDB.V_BgTitle;
        m_BgTitleList = m_ControlMgr.m_DBMgr.m_slotsDB.V_BgTitleList.Split(',');
        string imgname = m_BgTitle;
        string respackname = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        Texture2D tex = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(respackname, imgname);
        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(BGTitle, imgname, tex, "AllPngWH", string.Empty);
        BGTitle.MakePixelPerfect();

        foreach (string str in m_BgTitleList)
        {
            GameObject obj = (GameObject)Instantiate(BGTitleListPre);
            obj.name = "BgTitle";
            obj.transform.localScale = new Vector3(1, 1, 1);
            // The local position is set after parenting, so (0, 380, -1) is measured relative to
            // this object.
            obj.transform.parent = transform;
            obj.transform.localPosition = new Vector3(0, 380, -1);
            UISprite sprite = obj.GetComponent<UISprite>();
            imgname = str;
            tex = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(respackname, imgname);
            m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(sprite, imgname, tex, "AllPngWH", string.Empty);
            sprite.MakePixelPerfect();
            m_BGTitleList.Add(obj);
        }
        m_StartMove = true;
    }
}
