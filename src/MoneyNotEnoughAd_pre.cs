/*
 * Drives the video-ad reward alert in two modes chosen by the parameter passed to F_ShowAlert: 0
 * is the not-enough-money panel and 1 the bonus-collect panel. Start shows the matching panel and
 * asks the phone helper for a video. Progress comes back as MoneyNotEnoughAd events whose code
 * switches the waiting, error, no-offer and main panels, and AdVideoEndAddCoin shows the success
 * panel with V_AdCoins. Click handlers then credit the coins, close, or move on to the shop, and
 * the closing ones unregister the handler before setting the alert result.
 */
using System;
using UnityEngine;
using LitJson;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class MoneyNotEnoughAd_pre : ViewBase, AlertHandler, EventHandler
{
    public GameObject WaitAdmin;

    public GameObject MoneyNotEnough;
    public GameObject MoneyNotEnoughMain;
    public GameObject MoneyNotEnoughMains;
    public GameObject MoneyNotEnoughNoOffer;
    public GameObject MoneyNotEnoughNoError;
    public GameObject MoneyNotEnoughSuccess;
    public UILabel SuccessTitle;

    /// <summary>
    /// Mode set from F_ShowAlert; Start reads it, so it must be set before Start runs or it stays
    /// 0.
    /// </summary>
    private int m_Static;

    public GameObject CollectMoney;
    public GameObject CollectMoneyMain;
    public GameObject CollectNoOffer;
    public GameObject CollectNoError;
    public GameObject CollectSuccess;
    public UILabel CollectSuccessTitle;

    public void F_ShowAlert(string Parameter)
    {
        safeUseDB();
        // int.Parse throws on a non-numeric parameter; values other than 0 and 1 leave every panel
        // hidden in Start.
        m_Static = int.Parse(Parameter);
    }

	// Use this for initialization
	void Start () {
        RegisterEventHandle(EM_GAMEEVENT.MoneyNotEnoughAd, this);
        RegisterEventHandle(EM_GAMEEVENT.AdVideoEndAddCoin, this);
        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
        if (m_Static == 0)
        {
            MoneyNotEnough.SetActive(true);
            m_ControlMgr.m_PhoneHelper.F_MoneyNotEnoughVideoFisrtRequest();

            m_ControlMgr.m_PhoneHelper.GetEventTrack("vidoe_show_not_enough", "SHOW", "ACTIVITIES", 1);
        }
        else if (m_Static == 1)
        {
            WaitAdmin.SetActive(false);
            CollectMoney.SetActive(true);
            CollectMoneyMain.SetActive(true);
            // Runs the collect button's handler at once, so the waiting indicator hidden just
            // above is shown again while the video is requested.
            OnClickGetFreeCoinsCollect();
            m_ControlMgr.m_PhoneHelper.GetEventTrack("vidoe_show_bonus", "SHOW", "ACTIVITIES", 1);
        }
	}
    // Update is called once per frame
    void Update()
    {

    }

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.MoneyNotEnoughAd)
        {
            // Parameter1 must be a boxed int or the cast throws; codes 1, 2, 3, 4, 6 and 7 are
            // handled and any other is ignored.
            if ((int)Parameter1 == 1)
            {
                if (m_Static == 0)
                {
                    WaitAdmin.SetActive(false);
                }
                else if (m_Static == 1)
                {
                    WaitAdmin.SetActive(false);
                }
            }
            else if ((int)Parameter1 == 2)
            {
                if (m_Static == 0)
                {
                    WaitAdmin.SetActive(false);
                    MoneyNotEnoughNoError.SetActive(true);
                }
                else if (m_Static == 1)
                {
                    WaitAdmin.SetActive(false);
                    CollectNoError.SetActive(true);
                }
            }
            else if ((int)Parameter1 == 3)
            {
                // Code 3 asks the bag data for the ad coins; mode 0 keeps the waiting indicator up
                // while mode 1 hides it.
                if (m_Static == 0)
                {
                    WaitAdmin.SetActive(true);
                    m_ControlMgr.m_DBMgr.m_BagDB.F_GetADCoins();
                }

                else if (m_Static == 1)
                {
                    WaitAdmin.SetActive(false);
                    m_ControlMgr.m_DBMgr.m_BagDB.F_GetADCoins();
                }
            }
            else if ((int)Parameter1 == 4)
            {
                // Code 4 shows the no-offer panel without touching the waiting indicator.
                if (m_Static == 0)
                {
                    MoneyNotEnoughNoOffer.SetActive(true);
                }
                else if (m_Static == 1)
                {
                    CollectNoOffer.SetActive(true);
                }
            }
            else if ((int)Parameter1 == 7)
            {
                // Code 7 closes a mode 0 alert with Cancel; mode 1 ignores it.
                if (m_Static == 0)
                {
                    WaitAdmin.SetActive(false);
                    UnregisterObjEvent(this);
                    m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
                }
                else if (m_Static == 1)
                {

                }
            }
            else if ((int)Parameter1 == 6)
            {
                // Code 6 brings back the mode 0 main panel; mode 1 ignores it.
                if (m_Static == 0)
                {
                    WaitAdmin.SetActive(false);
                    MoneyNotEnoughMain.SetActive(true);
                }
                else if (m_Static == 1)
                {
                }
            }
        }
        else if (EventId == EM_GAMEEVENT.AdVideoEndAddCoin)
        {
            WaitAdmin.SetActive(false);
            if (m_Static == 0)
            {
                MoneyNotEnoughSuccess.SetActive(true);
                // String 10131 is used as a format whose first argument is the coin amount, taken
                // from V_AdCoins.
                SuccessTitle.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10131), m_ControlMgr.m_DBMgr.m_BagDB.V_AdCoins.ToString());
            }
            else if (m_Static == 1)
            {
                CollectSuccess.SetActive(true);
                CollectSuccessTitle.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10131), m_ControlMgr.m_DBMgr.m_BagDB.V_AdCoins.ToString());
            }
        }
        else if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
            OnClickClose();
        }
    }

    #region 点击事件
    /// <summary>
    /// Esc and this close path return forgo, while the buy buttons return Cancel.
    /// </summary>
    void OnClickClose()
    {
        UnregisterObjEvent(this);
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
    }
    void OnClickCollect()
    {
        // The alert is closed before the coins are credited, and V_AdCoins is read after the
        // close.
        OnClickClose();
        if (m_Static == 0)
        {
            // Both modes add V_AdCoins to the player and send OnlyAddCoinAdmin with the amount;
            // the second parameter is false for mode 0 and true for mode 1.
            m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPointOnly(m_ControlMgr.m_DBMgr.m_BagDB.V_AdCoins);
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, (object)m_ControlMgr.m_DBMgr.m_BagDB.V_AdCoins, false);
        }
        else if (m_Static == 1)
        {
            m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPointOnly(m_ControlMgr.m_DBMgr.m_BagDB.V_AdCoins);
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, (object)m_ControlMgr.m_DBMgr.m_BagDB.V_AdCoins,(object)true);
        }
    }
    void OnClickBuyCoins()
    {
        UnregisterObjEvent(this);
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
    }
    void OnClickBuyCoinsCollect()
    {
        UnregisterObjEvent(this);
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
        // Cancels this alert first, then opens the shop alert with parameter 1.
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "1", null, string.Empty, true);
    }
    void OnClickGetFreeCoins()
    {
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_vidoe_not_enough", "CLICK", "ACTIVITIES", 1);

        // Shows the waiting indicator and hides the other mode 0 panels, so only the progress
        // events decide what appears next.
        WaitAdmin.SetActive(true);
        MoneyNotEnoughMain.SetActive(false);
        MoneyNotEnoughNoOffer.SetActive(false);
        MoneyNotEnoughNoError.SetActive(false);

        m_ControlMgr.m_PhoneHelper.F_MoneyNotEnoughVideoRequest();
    }
    void OnClickGetFreeCoinsCollect()
    {
        m_ControlMgr.m_PhoneHelper.GetEventTrack("click_vidoe_bonus", "CLICK", "ACTIVITIES", 1);

        WaitAdmin.SetActive(true);
        // Same steps as OnClickGetFreeCoins for the collect panels, using the same video request.
        CollectMoneyMain.SetActive(false);
        CollectNoOffer.SetActive(false);
        CollectNoError.SetActive(false);

        m_ControlMgr.m_PhoneHelper.F_MoneyNotEnoughVideoRequest();
    }
    #endregion
}
