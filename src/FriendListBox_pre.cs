/*
 * Fills one Facebook friend row. F_CreatFriendBox stores an index, and Start fetches that friend's
 * sorted entry from the level database. ShowInfo then shows the level, nickname, VIP badge and
 * avatar. The avatar comes from the shared "AllPngWH" image cache when present; otherwise a
 * Facebook picture request is sent, and its callback caches and shows the picture.
 */
using UnityEngine;

public class FriendListBox_pre : ViewBase
{
    public UISprite VipImg;

    public UISprite HeadImg;

    public UILabel LevelStr;

    public UILabel NameStr;

    private int m_Index;

    private LevelDB.FBFriendSort m_info;

    public void F_CreatFriendBox(int index)
    {
        m_Index = index;
    }

    private void Start()
    {
        safeUseDB();
        m_info = m_ControlMgr.m_DBMgr.m_LvDB.F_GetFriendSortByIndex(m_Index);
        if (m_info != null)
        {
            ShowInfo();
        }
    }

    private void ShowInfo()
    {
        // The level is wrapped in NGUI color markup, [f4f627]...[-], and inserted into string
        // 10022. For example, level 12 becomes "[f4f627]12[-]".
        string curLvStr = "[f4f627]" + m_info.LV + "[-]";
        string lvStr = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10022), curLvStr);
        LevelStr.text = lvStr;
        NameStr.text = m_info.nick;
        if (m_info.vipLv > 0)
        {
            VipImg.enabled = true;
        } else
        {
            VipImg.enabled = false;
        }
        // The cache is keyed by FBID, so once any row has downloaded this friend's picture, later
        // rows reuse it.
        if (m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(m_info.FBID, "AllPngWH"))
        {
            m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(HeadImg, m_info.FBID, "AllPngWH", string.Empty);
        } else
        {
            FB.API(FaceBookHelper.GetPictureURL(m_info.FBID, 64, 64), Facebook.HttpMethod.GET,Picture_Callback);
        }
    }

    private void Picture_Callback(FBResult result)
    {
        if (result.Error != null)
        {
            Debug.LogError("头像获取失败，错误信息为：" + result.Error);
            return;
        }
        // On error the sprite keeps its default image. On success the head is resized to 80 by 80.
        m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(HeadImg, result.Texture, m_info.FBID, "AllPngWH", "FBHead");
        Debug.Log("头像加载完成");
        HeadImg.transform.localScale = new Vector3(80, 80, 1);
    }
}
