/*
 * Fills one row of a bag bonus list and lets the player claim it. F_initBagInfo receives a row
 * index and the parent list object, then fetches that row from the bag database through
 * GetInfoByStyle. When a row is found, ShowInfo writes its number, sender name and time into the
 * labels. F_StartGetIcon is called separately: it shows the sender's avatar from the shared
 * "AllPngWH" image cache, or requests it from Facebook, and Picture_Callback caches the result
 * under the same id. OnClickYes passes the row's Id to the parent CheckBag_pre and calls its
 * GetBouns.
 */
using UnityEngine;

public class BagInfo_pre : ViewBase
{
    public UISprite BagIcon;

    public UILabel BagNums;

    public UILabel BagSendName;

    public UILabel BagScre;

    public UILabel BagSendTime;

    private BagDB.BagBonus myBagInfo;

    private int m_index;

    private CheckBag_pre parentScr;

    private bool m_IsDownLoadIcon;

    /// <summary>
    /// The parent must carry a CheckBag_pre component, because OnClickYes uses it. If the index has
    /// no row, myBagInfo stays null and the labels keep whatever they showed before.
    /// </summary>
    public void F_initBagInfo(int index, GameObject parent)
    {
        safeUseDB();
        parentScr = parent.GetComponent<CheckBag_pre>();
        m_index = index;
        safeUseDB();
        GetInfoByStyle(m_index);
        if (myBagInfo != null)
        {
            ShowInfo();
        }
    }

    /// <summary>
    /// Reads myBagInfo, so it must follow an F_initBagInfo that found a row. An FBId of "0" means
    /// there is no avatar. m_IsDownLoadIcon is never cleared, so this row sends at most one picture
    /// request.
    /// </summary>
    public void F_StartGetIcon()
    {
        if (myBagInfo.FBId != "0")
        {
            if (m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(myBagInfo.FBId, "AllPngWH"))
            {
                m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(BagIcon, myBagInfo.FBId, "AllPngWH", string.Empty);
            } else if (!m_IsDownLoadIcon)
            {
                m_IsDownLoadIcon = true;
                FB.API(FaceBookHelper.GetPictureURL(myBagInfo.FBId, 64, 64), Facebook.HttpMethod.GET,Picture_Callback);
            }
        }
    }

    /// <summary>
    /// On error it only logs, and the sprite keeps its default image. The BagIcon check skips the
    /// update when the sprite is gone, since Unity reports destroyed components as null.
    /// </summary>
    private void Picture_Callback(FBResult result)
    {
        if (result.Error != null)
        {
            Debug.LogError("头像获取失败，错误信息为：" + result.Error);
            return;
        }
        Debug.Log("排行头像加载完成");
        if (BagIcon != null)
        {
            m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(BagIcon, result.Texture, myBagInfo.FBId, "AllPngWH", "FBHead");
            BagIcon.transform.localScale = new Vector3(76, 76, 1);
        }
    }

    private void OnClickYes()
    {
        parentScr.BagOnlyID = myBagInfo.Id;
        parentScr.GetBouns();
    }

    private void Start()
    {
    }

    private void ShowInfo()
    {
        BagNums.text = myBagInfo.NumID;
        BagSendName.text = myBagInfo.SendName;
        switch ((EM_BonusStyle)myBagInfo.Type)
        {
            case EM_BonusStyle.invite:
                break;
            case EM_BonusStyle.receive:
                break;
            case EM_BonusStyle.send:
                break;
            case EM_BonusStyle.GCM:
                break;
        }
        BagSendTime.text = myBagInfo.Time;
    }

    private void GetInfoByStyle(int index)
    {
        myBagInfo = m_ControlMgr.m_DBMgr.m_BagDB.F_GetRankByIndex(index);
    }
}
