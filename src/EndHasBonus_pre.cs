/*
 * Shows the end-of-tournament result: rank, reward, VIP bonus and their sum, a mission icon, a win
 * sound and a Facebook share checkbox. Start reads the race end info, sets up the share widgets,
 * then runs setInfo before playWinAudio, because the sound choice depends on the rank that setInfo
 * stores in m_tempRankNum. OnClickOpenShop ends in the shop alert, while OnClickShowBonus, also
 * used by Esc and F_ClosedAlert, only closes. When the player is logged in and the checkbox is
 * ticked, neither closes directly; an EndShare event carrying 3 or 4 closes it afterwards, and 3
 * also opens the shop.
 */
using System;
using UnityEngine;
using System.Globalization;

public class EndHasBonus_pre : ViewBase,AlertHandler,EventHandler
{
    void Start()
    {
        safeUseDB();

        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);


        RegisterEventHandle(EM_GAMEEVENT.EndShare,this);

        // Any value other than "0" must parse as an int, since it is formatted into string 10136;
        // for example "2500" prints as 2,500 under an en-US culture.
        if (m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.FbShare != "0")
        {

            FaceBookObj.SetActive(true);

            if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
            {
                // The share checkbox starts ticked only when the player is logged in to Facebook;
                // OnClickOther flips it on each click.
                ShareObj.enabled = true;
            }
            else
            {
                ShareObj.enabled = false;
            }

            ShareLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10136), (int.Parse(m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.FbShare)).ToString("n0"));

        }
        else
        {

            FaceBookObj.SetActive(true);

            if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
            {
                ShareObj.enabled = true;
            }
            else
            {
                ShareObj.enabled = false;
            }
            // Without a share amount, the Facebook block is moved 200 units right along x from its
            // prefab position.
            FaceBookObj.transform.localPosition = new Vector3(FaceBookObj.transform.localPosition.x + 200, FaceBookObj.transform.localPosition.y, FaceBookObj.transform.localPosition.z);
            

            ShareLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10137));

        }

        setInfo();

        playWinAudio();
    }

    public UILabel rankNum;
    public UILabel WinNum;
    public UILabel VipNum;
    public UILabel AllBonus;

    public UISprite MissionIcon;

    public GameObject First;
    public GameObject Second;

    public AudioClip ConestWinAudioClipTop3;
    public AudioClip ConestWinAudioClipOther;
    public AudioClip CloseSound;

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
            OnClickShowBonus();
        }
        else if (EventId == EM_GAMEEVENT.EndShare)
        {
            // Parameter1 must be a boxed int or the cast throws. Values other than 3 and 4 are
            // ignored and leave the alert open.
            if ((int)Parameter1 == 3)
            {
                EndOpenShop(true);
            }
            else if ((int)Parameter1 == 4)
            {
                EndOpenShop(false);
            }
        }
    }

    int m_tempRankNum;

    private void setInfo()
    {
        m_ControlMgr.m_AlertMgr.F_SetAlertBackAlpha(0.8f);

       m_tempRankNum = m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.Rank;

        // Ranks 1 to 3 show the First layout and all others show Second; playWinAudio uses the
        // same threshold to pick its clip.
        if (m_tempRankNum <= 3)
        {
            First.SetActive(true);
        }
        else
        {
            Second.SetActive(true);
        }

        rankNum.text = m_tempRankNum.ToString("n0");

        // Prefers a sprite already in PrefabIconAtlas. Otherwise it loads
        // icon/<RaceMissionName>.png from the resource pack, and if neither exists the icon keeps
        // its prefab sprite.
        if (PrefabIconAtlas.GetListOfSprites().Contains(m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.RaceMissionName))
        {
            MissionIcon.atlas = PrefabIconAtlas;
            MissionIcon.spriteName = m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.RaceMissionName;
        }
        else
        {
            string strBackImagePath = "icon" + "/" + m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.RaceMissionName + ".png";
            if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(strBackImagePath))
            {
                Texture2D m_wallPicTexture2D = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(strBackImagePath);
                // Images loaded here are tagged "icon", which EndOpenShop later frees with
                // F_DelResByTagetStr.
                m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(MissionIcon, strBackImagePath, m_wallPicTexture2D, "AllPngWH", "icon");

            }
        }

        MissionIcon.transform.localScale = new Vector3(250, 250, 1);

        // VipMore and Reward are parsed with the invariant culture, so a dot is the decimal
        // separator on every device; a non-numeric string throws here.
        float tempVipNum = float.Parse(m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.VipMore, CultureInfo.InvariantCulture);

        // The become-VIP prompt appears only when the VIP bonus is zero and F_CtrlsInfo(3) returns
        // true.
        if (tempVipNum == 0 && m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(3))
        {
            BecomeVip.SetActive(true);
        }
        

        VipNum.text = tempVipNum.ToString("n0");

        float tempWinNum = float.Parse(m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.Reward, CultureInfo.InvariantCulture);

        WinNum.text = tempWinNum.ToString("n0");

        // Example: VipMore "500" and Reward "1500.7" give 2000.7. The reward label rounds it to
        // 1,501, but the total shows 2,000 because the cast to int truncates, and the leaderboard
        // gets 2000 as a long.
        float tempBonus = tempVipNum + tempWinNum;

        AllBonus.text = ((int)tempBonus).ToString("n0");


        m_ControlMgr.m_GoogleServerHelper.F_SetLeaderBoardsValue(GoogleServerHelper.EM_AchievementsId.BestTournamentWin, (long)tempBonus);

    }

    private void OnClickOther()
    {
        if (ShareObj.enabled)
        {
            ShareObj.enabled = false;
        }
        else
        {
            ShareObj.enabled = true;
        }
    }

    /// <summary>
    /// Shares only when the player is logged in and the checkbox is ticked. The first F_SendFeed
    /// flag is true here and false in OnClickShowBonus, and the second says whether FbShare is not
    /// "0". In both other cases the alert closes straight to the shop.
    /// </summary>
    private void OnClickOpenShop()
    {

        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
        {
            if (ShareObj.enabled)
            {
                if (m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.FbShare != "0")
                {
                    m_ControlMgr.m_FbHelper.F_SendFeed(EM_ShareStyle.WinRace, true, true);
                }
                else
                {
                    m_ControlMgr.m_FbHelper.F_SendFeed(EM_ShareStyle.WinRace, true, false);
                }

                m_ControlMgr.m_PhoneHelper.GetSocialTrack("fb", "share", "socil_share_contest");
            }
            else
            {
                EndOpenShop(true);
            }
        }
        else
        {
            EndOpenShop(true);
        }
      
    }

    private void EndOpenShop(bool IfShop)
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }
        
        // Unregistering first stops further Esc or EndShare events from reaching this alert. The
        // PlayRaceAddCoinAnim string travels with the forgo result.
        UnregisterObjEvent(this);
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, "PlayRaceAddCoinAnim", string.Empty);

        m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("icon", false);

        if (IfShop)
        {
            // The shop alert is requested only after this alert has reported its result and freed
            // its icon images.
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, string.Empty, null, string.Empty, true);
        }
    }


    private void OnClickShowBonus()
    {
        if (m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
        {
            if (ShareObj.enabled)
            {
                if (m_ControlMgr.m_DBMgr.m_RaceDB.V_GetRaceEndInfo.FbShare != "0")
                {
                    m_ControlMgr.m_FbHelper.F_SendFeed(EM_ShareStyle.WinRace, false, true);
                }
                else
                {
                    m_ControlMgr.m_FbHelper.F_SendFeed(EM_ShareStyle.WinRace, false, false);
                }
                m_ControlMgr.m_PhoneHelper.GetSocialTrack("fb", "share", "socil_share_contest");
            }
            else
            {
                EndOpenShop(false);
            }
        }
        else
        {
            // When logged out with the checkbox ticked, starts Facebook login and returns without
            // closing, so the player stays on this screen.
            if (ShareObj.enabled)
            {
               m_ControlMgr.m_FbHelper.FB_CallFBLogin(null);

                return;

            }

            EndOpenShop(false);
        }
       
    }

    public void F_ShowAlert(string Parameter)
    {

    }

    public void F_ClosedAlert()
    {
       safeUseDB();

       OnClickShowBonus();
    }

    void playWinAudio()
    {
        if (m_tempRankNum <= 3)
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            {
                m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(ConestWinAudioClipTop3, false);
            }
        }
        else
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            {
                m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(ConestWinAudioClipOther, false);
            }
        }

    }


    public GameObject FaceBookObj;

    public UISprite ShareObj;
    public UILabel ShareLab;

    public GameObject BecomeVip;

    public UIAtlas PrefabIconAtlas;

}
