/*
 * Settings menu buttons. Each press and release pair shows a highlight sprite only while the
 * button is held. Each click opens an alert or, for quit, calls the phone helper's home call, and
 * the gift and rank clicks also log a tracking event.
 */
using UnityEngine;

public class SettingSelPanel2_pre : ViewBase
{
    public UISprite GiftPic;
    public UISprite DailyBonusPic;
    public UISprite RankPic;
    public UISprite SettingPic;
    public UISprite RatePic;
    public UISprite AboutPic;
    public UISprite QuitPic;

    void OnEnable()
    {
        // Runs safeUseDB each time the panel is enabled, before the handlers use m_ControlMgr.
        safeUseDB();
    }

    #region 设置界面按钮绑定函数
    void OnPressGift()
    {
        GiftPic.enabled = true;
    }

    void OnReleaseGift()
    {
        GiftPic.enabled = false;
    }

    void OnClickGift()
    {
        // This is the same alert and tracking event as OnClickGiftsSystem in the gold display.
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.GiftsSystem);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_gift", "CLICK", "UI");
    }

    void OnPressRank()
    {
        RankPic.enabled = true;
    }

    void OnReleaseRank()
    {
        RankPic.enabled = false;
    }
    void OnClickRank()
    {
        // Click handlers are separate from release handlers, so the highlight clears even when a
        // press does not end in a click.
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.topRankInfo);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_rank", "CLICK", "UI");
    }

    void OnPressDailyBonus()
    {
        DailyBonusPic.enabled = true;
    }

    void OnReleaseDailyBonus()
    {
        DailyBonusPic.enabled = false;
    }

    void OnClickDailyBonus()
    {
        //! 调用每日奖励的界面
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns2, "0");
    }
     
    void OnPressSetting()
    {
        SettingPic.enabled = true;
    }

    void OnReleaseSetting()
    {
        SettingPic.enabled = false;
    }

    void OnClickSetting()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Setting);
    }

    void OnPressRate()
    {
        RatePic.enabled = true;
    }

    void OnReleaseRate()
    {
        RatePic.enabled = false;
    }

    void OnClickRate()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.GoToRate);
    }

    void OnPressAbout()
    {
        AboutPic.enabled = true;
    }

    void OnReleaseAbout()
    {
        AboutPic.enabled = false;
    }

    void OnClickAbout()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.AboutUs);
    }

    void OnPressQuit()
    {
        QuitPic.enabled = true;
    }

    void OnReleaseQuit()
    {
        QuitPic.enabled = false;
    }

    //! 退出游戏
    void OnClickQuit()
    {
        m_ControlMgr.m_PhoneHelper.F_GotoFBHome();
    }
    #endregion
}
