/*
 * Shows the player's own leaderboard entry, or a Facebook login prompt when the player is not
 * logged in. Start takes the self rank record from the settings database. When a Facebook session
 * with a user id exists, it shows the rank panel and fills it: ranks "1" to "3" get a medal
 * sprite, and other ranks get a number. The avatar comes from the image cache or from a Facebook
 * picture request. OnClickFBLogin starts the Facebook login.
 */
using UnityEngine;

public class SelfTopInfo_pre : ViewBase
{
    public GameObject NeedFBObj;

    public GameObject RankInfo;

    public UISprite UserHeadIcon;

    public UISprite UserRank;

    public UILabel RankNum;

    public UILabel UserLevel;

    public UILabel UserName;

    private SettingDB.RankInfo m_info;

    private string m_top1 = "gold";
    private string m_top2 = "silver";
    private string m_top3 = "copper";

    private void Start()
    {
        safeUseDB();
        m_info = m_ControlMgr.m_DBMgr.m_SettingDB.V_SelfRankInfo;
        // Both conditions must hold: the login flag and a non-empty user id. If either fails, the
        // login prompt is shown and the rank panel is hidden.
        if (FB.IsLoggedIn && FB.UserId != string.Empty)
        {
            NeedFBObj.SetActive(false);
            RankInfo.SetActive(true);
            ShowInfo();
        } else
        {
            NeedFBObj.SetActive(true);
            RankInfo.SetActive(false);
        }
    }

    private void ShowInfo()
    {
        // Index is compared as a string, so only exact "1", "2" and "3" get medals. Values such as
        // "01" fall through to the numeric label.
        if (m_info.Index == "1")
        {
            UserRank.spriteName = m_top1;
            UserRank.enabled = true;
            RankNum.enabled = false;
        } else if (m_info.Index == "2")
        {
            UserRank.spriteName = m_top2;
            UserRank.enabled = true;
            RankNum.enabled = false;
        } else if (m_info.Index == "3")
        {
            UserRank.spriteName = m_top3;
            UserRank.enabled = true;
            RankNum.enabled = false;
        } else
        {
            UserRank.enabled = false;
            RankNum.text = m_info.Index;
            RankNum.enabled = true;
        }
        UserName.text = m_info.Nick;
        UserLevel.text = m_info.info;
        if (m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(m_info.FBId, "AllPngWH"))
        {
            m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(UserHeadIcon, m_info.FBId, "AllPngWH", string.Empty);
        } else
        {
            FB.API(FaceBookHelper.GetPictureURL(m_info.FBId, 64, 64), Facebook.HttpMethod.GET,Picture_Callback);
        }
    }

    /// <summary>
    /// On error the default head sprite stays. On success the picture is cached under FBId and
    /// shown without rescaling.
    /// </summary>
    void Picture_Callback(FBResult result)
    {
        if (result.Error != null)
        {
            Debug.LogError("头像获取失败，错误信息为：" + result.Error);
            return;
        }
        m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(UserHeadIcon, result.Texture, m_info.FBId, "AllPngWH", "FBHead");
        Debug.Log("头像加载完成");
    }

    private void OnClickFBLogin()
    {
        m_ControlMgr.m_FbHelper.FB_CallFBLogin(null);
    }
}
