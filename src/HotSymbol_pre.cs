/*
 * Shows a countdown badge for the current hot symbol. InitSymbol reads the duration, icon and
 * bonus from the slots data and registers for events, and Start turns on the fire or ice effect.
 * Update then ticks the timer once per second until it runs out, hides the badge and clears the
 * hot-symbol flag. The bonus label is refreshed whenever a slotsInfoChange event arrives.
 */
using System;
using UnityEngine;
using LitJson;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class HotSymbol_pre : ViewBase, EventHandler
{
    public UISprite SymbolSpr;
    public UILabel SymbolLab;
    public UILabel SymbolLabPer;
    public GameObject AdminFire;
    public GameObject AdminIce;

    private int m_SymbolTime;
    private float m_Refresh;

	// Use this for initialization
    public void InitSymbol()
    {
        safeUseDB();
        m_SymbolTime = m_ControlMgr.m_DBMgr.m_slotsDB.V_HotSymbolTime;
        var time = new TimeSpan(0, 0, m_SymbolTime);
        // A duration of 125 seconds gives TimeSpan minutes 2 and seconds 5, shown as 02:05; hours
        // are not shown.
        SymbolLab.text = string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
        SymbolSpr.spriteName = m_ControlMgr.m_DBMgr.m_slotsDB.V_HotSymbolIcon.ToString();
        SymbolLab.enabled = true;
        var bonus = m_ControlMgr.m_DBMgr.m_slotsDB.V_HotSymbolBonusPer * m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost;
        // Drops the decimals for whole amounts: a bonus rate of 0.5 times a cost of 3 gives $1.50,
        // while 2 times 5 gives $10.
        if ((bonus - (int)bonus)>0)
        {
            SymbolLabPer.text = "$" + bonus.ToString("n2");
        }
        else
        {
            SymbolLabPer.text = "$" + bonus.ToString("n0");
        }
        RegisterEventHandle(EM_GAMEEVENT.CanSpin, this);
        RegisterEventHandle(EM_GAMEEVENT.FreeSpinClickSpin, this);
        RegisterEventHandle(EM_GAMEEVENT.slotsInfoChange, this);
    }
    void Start()
    {
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_HotSymbol=="fire")
        {
            AdminFire.SetActive(true);
        }
        else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_HotSymbol == "ice")
        {
            AdminIce.SetActive(true);
        }
    }
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.CanSpin)
        {
            
        }
        else if (EventId == EM_GAMEEVENT.FreeSpinClickSpin)
        {
            
        }
        else if (EventId == EM_GAMEEVENT.slotsInfoChange)
        {
            // Always formats with two decimals, so a whole amount shows as $10.00 here.
            SymbolLabPer.text = "$" + (m_ControlMgr.m_DBMgr.m_slotsDB.V_HotSymbolBonusPer * m_ControlMgr.m_DBMgr.m_slotsDB.V_PlayCost).ToString("n2");
        }
    }
	// Update is called once per frame
	void Update () {
        m_Refresh += Time.deltaTime;
        if (m_Refresh >= 1)
        {
            // Subtracting rather than resetting keeps the leftover fraction, so the countdown does
            // not drift with frame timing.
            m_Refresh -= 1;
            m_SymbolTime -= 1;
            ShowSymbol();
            // The badge hides and V_IfHotSymbol is set to false once the count goes below zero,
            // one tick after it reaches zero.
            if (m_SymbolTime < 0)
            {
                m_SymbolTime = 0;
                SymbolLab.enabled = false;
                gameObject.SetActive(false);
                m_ControlMgr.m_DBMgr.m_slotsDB.V_IfHotSymbol = false;
            }
        }
	}

    public void ShowSymbol()
    {
        var time = new TimeSpan(0, 0, m_SymbolTime);
        SymbolLab.text = string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
    }
}
