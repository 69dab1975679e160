using UnityEngine;

public class Img_BackGround_pre : ViewBase {

    public UISprite ddd;    // 图片资源
	// Use this for initialization
	void Start () 
    {
        safeUseDB();
       
	}

	
	// Update is called once per frame
	void Update () 
    {
	
	}


    /// <summary>
    /// <desc>
    /// 替换图片
    /// </desc>
    /// </summary>
    public void destroysprite(string m_BackImg)
    {
        Texture2D texture = null;

        // The same name goes to both the loader and the atlas change.
        texture = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_BackImg);

        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(ddd, m_BackImg, texture, "AllPngWH", "active");
        

    }

    /// <summary>
    /// <desc>
    /// 死亡方法
    /// </desc>
    /// </summary>
    public void DEs()
    {
        // Destroys the whole GameObject, not only this component.
        Destroy(this.gameObject);
    }
}
