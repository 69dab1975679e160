/*
 * Shows the player's own row in a leaderboard that has several categories and periods.
 * F_initTopInfo stores the category and period. GetInfoByStyle then picks the matching self record
 * from the settings database and sets the category icon. ShowInfo fills the rank, name, value
 * text, VIP level and self tag. F_StartGetIcon loads the avatar from the shared image cache or
 * through one Facebook picture request, and Picture_Callback caches and shows it.
 */
using UnityEngine;

public class TopInfoSelf_pre : ViewBase
{
    public UISprite UserHeadIcon;

    public UISprite UserRank;

    public UISprite SelfTag;

    public UISprite InfoTypeImg;

    public UILabel RankNum;

    public UILabel UserLevel;

    public UILabel UserName;

    public GameObject VipObj;

    public UILabel VipLv;

    /// <summary>
    /// Null when the player has no record for the chosen category and period. In that case
    /// F_initTopInfo leaves the row unfilled.
    /// </summary>
    private SettingDB.RankInfo m_info;

    private EM_TopStyle m_style;

    /// <summary>
    /// The period tab. ThisWeek and ThisMonth pick the weekly and monthly queries; any other value
    /// picks the third set, such as F_GetRankByIndexSelf.
    /// </summary>
    private EM_TopStyle m_styleLeft;

    /// <summary>
    /// Set once the avatar is settled, and also after a failed download. Once set, later calls
    /// neither retry nor replace the icon.
    /// </summary>
    private bool m_IfIcon = false;

    private bool m_IsDownLoadIcon = false;

    /// <summary>
    /// The first three names are medal sprites for ranks 1 to 3. The last two are category icons:
    /// LvImg for the level and ratio lists, ConisImg for the win and contest lists.
    /// </summary>
    private string m_top1 = "Top1";
    private string m_top2 = "Top2";
    private string m_top3 = "Top3";
    private string m_start = "LvImg";
    private string m_gold = "ConisImg";

    /// <summary>
    /// Does all the setup here instead of Start. F_StartGetIcon runs only when a row was found, as
    /// it reads m_info.
    /// </summary>
    public void F_initTopInfo(EM_TopStyle style, EM_TopStyle left)
    {
        safeUseDB();
        m_style = style;
        m_styleLeft = left;
        GetInfoByStyle();
        if (m_info != null)
        {
            ShowInfo();
            F_StartGetIcon();
        }
    }

    private void Start()
    {
        safeUseDB();
    }

    private void ShowInfo()
    {
        // "1" to "3" get medal sprites and hide the number. Any other Index, compared as a string,
        // is shown as text.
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
        // A VIP level of 0 or below hides the whole VIP block. Otherwise the level fills the
        // format of string 30022.
        if (m_info.vipLv > 0)
        {
            VipObj.SetActive(true);
            VipLv.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(30022), m_info.vipLv);
        } else
        {
            VipObj.SetActive(false);
        }
        // The self tag appears only when the record's uid equals the logged-in user's id in the
        // level database.
        if (m_info.uid == m_ControlMgr.m_DBMgr.m_LvDB.V_UserId)
        {
            SelfTag.enabled = true;
        } else
        {
            SelfTag.enabled = false;
        }
    }

    public void F_StartGetIcon()
    {
        // m_IfIcon ends avatar work once an icon is set, and m_IsDownLoadIcon allows only one
        // download in flight. A FBId of "0", or none when the player has no row, means no avatar.
        if (!m_IfIcon)
        {
            if (m_info.FBId != null && m_info.FBId != "0")
            {
                if (m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(m_info.FBId, "AllPngWH"))
                {
                    m_IfIcon = true;
                    m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(UserHeadIcon, m_info.FBId, "AllPngWH", string.Empty);
                } else if (!m_IsDownLoadIcon)
                {
                    m_IsDownLoadIcon = true;
                    FB.API(FaceBookHelper.GetPictureURL(m_info.FBId, 64, 64), Facebook.HttpMethod.GET,Picture_Callback);
                }
            }
        }
    }

    private void Picture_Callback(FBResult result)
    {
        // Ignores replies once an icon is settled. Because a failure also sets m_IfIcon,
        // F_StartGetIcon never requests again after an error.
        if (!m_IfIcon)
        {
            m_IfIcon = true;
            if (result.Error != null)
            {
                Debug.LogError("头像获取失败，错误信息为：" + result.Error);
                return;
            }
            Debug.Log("排行头像加载完成");
            // When the sprite is already destroyed, the texture is not cached either, so a later
            // row requests the picture again.
            if (UserHeadIcon != null)
            {
                m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(UserHeadIcon, result.Texture, m_info.FBId, "AllPngWH", "FBHead");
                UserHeadIcon.transform.localScale = new Vector3(76, 76, 1);
            }
        }
    }

    private void GetInfoByStyle()
    {
        // The category chooses the query family and the period chooses week, month or default. For
        // example, BestWin with ThisMonth calls F_GetMonthWinByIndexSelf and shows the ConisImg
        // icon. A style outside the four cases leaves m_info and the icon unchanged.
        switch (m_style)
        {
            case EM_TopStyle.LvTop:
                if (m_styleLeft == EM_TopStyle.ThisWeek)
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWeekRankByIndexSelf();
                } else if (m_styleLeft == EM_TopStyle.ThisMonth)
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMonthRankByIndexSelf();
                } else
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetRankByIndexSelf();
                }
                // The level and ratio lists share the LvImg icon, and the win and contest lists
                // share ConisImg.
                InfoTypeImg.spriteName = m_start;
                break;
            case EM_TopStyle.BestWin:
                if (m_styleLeft == EM_TopStyle.ThisWeek)
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWeekWinByIndexSelf();
                } else if (m_styleLeft == EM_TopStyle.ThisMonth)
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMonthWinByIndexSelf();
                } else
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWinByIndexSelf();
                }
                InfoTypeImg.spriteName = m_gold;
                break;
            case EM_TopStyle.WinRatio:
                if (m_styleLeft == EM_TopStyle.ThisWeek)
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWeekRatioByIndexSelf();
                } else if (m_styleLeft == EM_TopStyle.ThisMonth)
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMonthRatioByIndexSelf();
                } else
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetRatioByIndexSelf();
                }
                InfoTypeImg.spriteName = m_start;
                break;
            case EM_TopStyle.Contests:
                if (m_styleLeft == EM_TopStyle.ThisWeek)
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetWeekContByIndexSelf();
                } else if (m_styleLeft == EM_TopStyle.ThisMonth)
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetMonthContByIndexSelf();
                } else
                {
                    m_info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetContByIndexSelf();
                }
                InfoTypeImg.spriteName = m_gold;
                break;
        }
    }
}
