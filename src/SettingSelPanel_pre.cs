/*
 * Settings menu panel. Each button shows a highlight sprite while pressed, hides it on release and
 * opens its alert on click. When there are news items, OnEnable compares the stored last-read time
 * with the newest news time to set the inbox badge. Clicking the inbox stamps the current time as
 * last read. Both times use the same underscore-joined text format.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
//设置菜单的预制界面脚本
public class SettingSelPanel_pre : ViewBase
{
    //按钮图片预制物体
    public UISprite InBoxSelPic;
    public UISprite SettingPic;
    public UISprite RatePic;
    public UISprite AboutPic;
    public UISprite IsNewInBox;
    public UISprite QuitPic;

    public ScenceView MyScenceView;

    private void OnEnable()
    {
        safeUseDB();
        // With no news items the badge is left in its current state.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NewInfoNum > 0)
        {
            List<int> NewsTimeIntArr = new List<int>();
            // The stored value is six underscore-separated integers: year, month, day, hour,
            // minute, second. A first field of "0" marks the inbox as never opened, so the badge
            // is shown without parsing.
            string[] tempStrArr = m_ControlMgr.m_DBMgr.m_SettingDB.V_NewsTime.Split('_');
            if(tempStrArr[0]=="0")
            {
                IsNewInBox.enabled = true;
                return;
            }
            foreach (string tempStr in tempStrArr)
            {
                // Each field must parse as an int, and at least six fields are needed to build the
                // DateTime.
                NewsTimeIntArr.Add(int.Parse(tempStr));
            }
            DateTime MyNewsTime = new DateTime(NewsTimeIntArr[0], NewsTimeIntArr[1], NewsTimeIntArr[2], NewsTimeIntArr[3], NewsTimeIntArr[4], NewsTimeIntArr[5]);

            // News entry 0 is used as the newest item and must follow the same six-field format.
            tempStrArr = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetNewByIndex(0).NewsTime.Split('_');
            NewsTimeIntArr.Clear();
            foreach (string tempStr in tempStrArr)
            {
                NewsTimeIntArr.Add(int.Parse(tempStr));
            }
            DateTime CurNewsTime = new DateTime(NewsTimeIntArr[0], NewsTimeIntArr[1], NewsTimeIntArr[2], NewsTimeIntArr[3], NewsTimeIntArr[4], NewsTimeIntArr[5]);
            // The badge shows only when the last read time is earlier than the newest news time.
            if (DateTime.Compare(MyNewsTime, CurNewsTime) < 0)
            {
                IsNewInBox.enabled = true;
            }
            else
            {
                IsNewInBox.enabled = false;
            }
        }

    }

    /// <summary>
    /// The Press and Release handlers toggle each button's highlight sprite.
    /// </summary>
    private void OnPressInBox()
    {
        InBoxSelPic.enabled = true;

    }
    private void OnReleaseInBox()
    {
        InBoxSelPic.enabled = false;
    }
    private void OnClickInBox()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_NewInfoNum > 0)
        {
            IsNewInBox.enabled = false;

            // Uses local time, matching how OnEnable rebuilds and compares it.
            DateTime tempTime = DateTime.Now;
            List<int> NewsTimeIntArr = new List<int>();
            NewsTimeIntArr.Add(tempTime.Year);
            NewsTimeIntArr.Add(tempTime.Month);
            NewsTimeIntArr.Add(tempTime.Day);
            NewsTimeIntArr.Add(tempTime.Hour);
            NewsTimeIntArr.Add(tempTime.Minute);
            NewsTimeIntArr.Add(tempTime.Second);

            string TimeStr = string.Empty;
            // Joins the fields with "_" and no trailing separator. Values are not padded, so
            // minute 5 is written "5", which OnEnable parses back.
            for (int i = 0; i < NewsTimeIntArr.Count; i++)
            {
                TimeStr += NewsTimeIntArr[i].ToString();
                if (i< NewsTimeIntArr.Count - 1)
                {
                    TimeStr += "_";
                }
            }

            m_ControlMgr.m_DBMgr.m_SettingDB.V_NewsTime = TimeStr;
        }
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.InBox, string.Empty, null, string.Empty);
        // Opening the inbox also closes the scene view.
        MyScenceView.SetOff();
    }
    private void OnPressSetting()
    {
        SettingPic.enabled = true;
    }
    private void OnReleaseSetting()
    {
        SettingPic.enabled = false;
    }
    private void OnClickSetting()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Setting, string.Empty, null, string.Empty);
    }
    private void OnPressRate()
    {
        RatePic.enabled = true;
    }
    private void OnReleaseRate()
    {
        RatePic.enabled = false;
    }
    private void OnClickRate()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.GoToRate, string.Empty, null, string.Empty);
    }
    private void OnPressAbout()
    {
        AboutPic.enabled = true;
    }
    private void OnReleaseAbout()
    {
        AboutPic.enabled = false;
    }
    private void OnClickAbout()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.AboutUs, string.Empty, null, string.Empty);
    }
    private void OnPressQuit()
    {
        QuitPic.enabled = true;
    }
    private void OnReleaseQuit()
    {
        QuitPic.enabled = false;
    }
    private void OnClickQuit()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Quit, string.Empty, null, string.Empty);
        // Quitting also calls the phone helper's quit tracking after showing the quit alert.
        m_ControlMgr.m_PhoneHelper.GetTimingTrackQuit();
    }
}
