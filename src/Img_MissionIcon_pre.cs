/*
 * Puts a mission icon into MissionIcon from one of three sources and scales it to 300 by 300: a
 * PrefabIconAtlas sprite by name, or a texture loaded from a stream or res file and handed to
 * m_AtlasMgr with the path as its key.
 */
using UnityEngine;

public class Img_MissionIcon_pre : ViewBase
{
    public UIAtlas PrefabIconAtlas;
    public UISprite MissionIcon;

    private Texture2D m_MissionTexture;

	void Awake () 
    {
        safeUseDB();
	}
	
	void Start () 
    {

	}

	void Update () 
    {
        
	}
    public void SetPicPrefab(string missionName)
    {
        MissionIcon.atlas = PrefabIconAtlas;
        MissionIcon.spriteName = missionName;
        MissionIcon.transform.localScale = new Vector3(300, 300, 1);
    }

    public void SetPicFromStream(string m_MissionIconPath,string m_IconId)
    {
        m_MissionTexture = m_ControlMgr.m_ResHelper.F_LoadImgFromStreamFile(m_MissionIconPath);

        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIcon, m_MissionIconPath, m_MissionTexture, "AllPngWH", m_IconId);
        MissionIcon.transform.localScale = new Vector3(300, 300, 1);
    }
    public void SetPicFromRes(string m_MissionIconPath, string m_IconId, string Add = "")
    {
        m_MissionTexture = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_MissionIconPath);

        // Add goes in front of the path only in the atlas key; the file is loaded from the path
        // alone.
        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIcon, Add + m_MissionIconPath, m_MissionTexture, "AllPngWH", m_IconId);
        MissionIcon.transform.localScale = new Vector3(300, 300, 1);
    }
}
