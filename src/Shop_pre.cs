/*
 * A shop popup that shows four tabs (coins, diamonds and two prop tabs), starts store purchases
 * and pays for props with diamonds. Start reads the two unlock flags, fills the price labels,
 * loads or downloads the background images, shows the current tab, and passes a comma-joined list
 * of product ids to m_PhoneHelper. F_ShowAlert sets m_ShowShopIndex and m_IsEnough, which
 * RefilshShop and ShowShopImg read. A prop purchase deducts diamonds at once and waits for a
 * GetBuyPropResult event, which hands the amount back when the result is 1. Closing unregisters
 * the event handlers, releases the "shop" atlas resources and sets the alert's return value.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Shop_pre : ViewBase, AlertHandler, EventHandler
{

    //not enough
    public GameObject NotShopObj;
    public UILabel NotShopLab;
    public UILabel NotShopLab2;

    //disable change shop
    public BoxCollider DiamBox;
    public BoxCollider PropWildBox;
    public BoxCollider PropDoubleBox;

    //not have function
    public UISprite DiamSprite;
    public UISprite PropWildSprite;
    public UILabel PropWildLab;
    public UISprite PropDoubleSprite;

    //NotEnoughDiam
    public GameObject NotEnoughDiam;
    public TweenScale NotEnoughDiamScale;

    //shop tab object
    public GameObject[] Palnes;
    public UISprite[] Sprites;
    //Diamond window
    public UILabel[] DiamondValues;
    public UILabel[] DiamondPrice;
    //DoubleProp window
    public UILabel[] DoubleValues;
    public UILabel[] DoublePrice;
    public GameObject DoubleFather;
    public GameObject DoubleWait;
    //WildProp window
    public UILabel[] WildValues;
    public UILabel[] WildPrice;
    public GameObject WildFather;
    public GameObject WildWait;

    //level
    public UILabel LevelValue;
    public UISprite Level;

    //shop Item
    public ShopItem_pre Item1;
    public ShopItem_pre Item2;
    public ShopItem_pre Item3;
    public ShopItem_pre Item4;
    public ShopItem_pre Item5;
    public ShopItem_pre Item6;

    //first shop Item
    public ShopItem_pre FirstItem1;
    public ShopItem_pre FirstItem2;
    public ShopItem_pre FirstItem3;
    public ShopItem_pre FirstItem4;
    public ShopItem_pre FirstItem5;
    public ShopItem_pre FirstItem6;

    //wait view
    public GameObject WaitView;
    //first shop view
    public GameObject FirstShopView;
    public GameObject ShopView;

    public UISprite ShopBackImg;
    public UISprite ShopCloseImg;
    public UISprite ShopBuyImg;

    public AudioClip CloseSound;
    //if is first rule
    private bool m_IfFirstShop = false;
    //shop Item info
    private ShopDB.ShopItem m_ItemInfo;
    //select item index
    private int m_SelIndex = 1;
    /// <summary>
    /// Index of the visible tab, 0 to 3, used for both Palnes and Sprites.
    /// </summary>
    private int m_ShowShopIndex = 0;

    /// <summary>
    /// Diamond cost of the prop purchase in progress, kept so a GetBuyPropResult of 1 can add the
    /// same amount back.
    /// </summary>
    private int m_BuyPropDiam = 0;
    //if is enough in shop
    private bool m_IsEnough = true;
    //if have propUnLock
    private bool m_IfHasProp = false;
    private bool m_IfHasDiam = false;
    //item current list
    private List<string> m_ItemPid = new List<string>();
    private List<ShopDB.DiamItem> m_DiamInfo = new List<ShopDB.DiamItem>();
    private List<ShopDB.PropItem> m_PropItem1001 = new List<ShopDB.PropItem>();
    private List<ShopDB.PropItem> m_PropItem1002 = new List<ShopDB.PropItem>();

    private string m_BackImg = string.Empty;
    private string m_NotEnough = string.Empty;
    /// <summary>
    /// Counts finished image downloads; ShowShopImg runs once two have arrived.
    /// </summary>
    private int m_FinshNum = 0;

    // Use this for initialization
    void Start()
    {
        safeUseDB();

        RegisterEventHandle(EM_GAMEEVENT.CheckPay, this);
        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
        RegisterEventHandle(EM_GAMEEVENT.GetBuyPropResult, this);

        // Control 11 unlocks the diamond tab and control 12 unlocks both prop tabs;
        // OnClickCoins2/3/4 read these flags.
        m_IfHasDiam = m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(11);

        if (!m_IfHasDiam)
        {
            // The sprite is enabled only while the diamond tab is locked.
            DiamSprite.enabled = true;
        }
        m_IfHasProp = m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo(12);

        if (!m_IfHasProp)
        {
            // With props locked, the wild label moves 18 units right and is set to scale 35 while
            // both prop sprites are shown.
            PropWildLab.transform.localPosition = new Vector3(PropWildLab.transform.localPosition.x + 18, PropWildLab.transform.localPosition.y, PropWildLab.transform.localPosition.z);
            PropWildLab.transform.localScale = new Vector3(35, 35, 1);
            PropWildSprite.enabled = true;
            PropDoubleSprite.enabled = true;
        }

        // "n0" adds group separators and no decimals, so 12345 shows as "12,345" under an English
        // culture.
        LevelValue.text = m_ControlMgr.m_DBMgr.m_LvDB.V_Level.ToString("n0");
        LevelValue.enabled = true;
        Level.enabled = true;

        string url = string.Empty;

        // InitShopValue must run after m_IfHasProp is read, because it only loads the prop lists
        // when that flag is true.
        InitShopValue();

        IsShopImgExit();

        // Shows the tab chosen by m_ShowShopIndex; with no F_ShowAlert parameter this is tab 0.
        RefilshShop();
        //if most first time use 
        if (m_IfFirstShop)
        {
            FirstShopView.SetActive(true);
            ShopView.SetActive(false);
            m_SelIndex = 3;
            SetSelItem();
            // The id list comes from the text asset Config/FirstShop, split on commas, and is
            // joined again without a trailing comma, so "a,b,c" is sent as "a,b,c".
            TextAsset ItemAsset = (TextAsset)Resources.Load("Config/FirstShop", typeof(TextAsset));
            string[] all = ItemAsset.text.Split(',');
            m_ItemPid.Clear();
            foreach (string str in all)
            {
                m_ItemPid.Add(str);
            }

            for (int i = 0; i < m_ItemPid.Count; i++)
            {
                url += m_ItemPid[i];
                if (i < m_ItemPid.Count - 1)
                {
                    url += ',';
                }
            }
            m_ControlMgr.m_PhoneHelper.F_InitShopItem(url);
        }
        else
        {
            // Preselects the first item of type 2 before the selection is pushed to the six items.
            SetPopIsSelect();
            SetSelItem();
            // Each diamond pid is followed by a comma so the shop item pids join after it, e.g.
            // "d1,d2,p1,p2".
            for (int i = 0; i < m_DiamInfo.Count; i++)
            {
                url += m_DiamInfo[i].DiamPid;
                url += ',';
            }
            for (int i = 1; i <= m_ControlMgr.m_DBMgr.m_ShopDB.V_ShopItemNum; i++)
            {
                m_ItemInfo = m_ControlMgr.m_DBMgr.m_ShopDB.F_GetItemByIndex(i);
                if (m_ItemInfo != null)
                {
                    url += m_ItemInfo.Pid;
                    // The comma is skipped only after index V_ShopItemNum, so if that last item is
                    // null the string ends with a comma.
                    if (i < m_ControlMgr.m_DBMgr.m_ShopDB.V_ShopItemNum)
                    {
                        url += ',';
                    }
                }
            }

            m_ControlMgr.m_PhoneHelper.F_InitShopItem(url);
        }
    }

    /// <summary>
    /// "0" turns on not-enough mode and opens tab 0, "1" opens tab 0, and "2" to "4" open tabs 1 to
    /// 3; any other value changes nothing.
    /// </summary>
    public void F_ShowAlert(string Parameter)
    {
        if (Parameter == "0")
        {
            //not enough
            m_IsEnough = false;
            m_ShowShopIndex = 0;
        }
        else if (Parameter == "1")
        {
            m_ShowShopIndex = 0;
        }
        else if (Parameter == "2")
        {
            m_ShowShopIndex = 1;
        }
        else if (Parameter == "3")
        {
            m_ShowShopIndex = 2;
        }
        else if (Parameter == "4")
        {
            m_ShowShopIndex = 3;
        }
    }

    public void F_ClosedAlert()
    {
        OnClickClose();
    }

    /// <summary>
    /// Parameter1 of GetBuyPropResult is cast to int and throws if it is not a boxed int.
    /// </summary>
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
            OnClickClose();
        }
        else if (EventId == EM_GAMEEVENT.CheckPay)
        {
            // CheckPay closes quietly with a forgo result: no close sound and no follow-up alert,
            // unlike OnClickClose.
            UnregisterObjEvent(this);
            m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
            m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("shop", true);
        }
        else if (EventId == EM_GAMEEVENT.GetBuyPropResult)
        {
            // Results 0 and 1 both restore the prop windows; any other value leaves the wait views
            // up.
            if ((int)Parameter1 == 0)
            {
                WildWait.SetActive(false);
                WildFather.SetActive(true);
                DoubleWait.SetActive(false);
                DoubleFather.SetActive(true);
            }
            else if ((int)Parameter1 == 1)
            {
                // Result 1 adds back the amount BuyWild or BuyDouble subtracted.
                m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerDiam(m_BuyPropDiam);
                WildWait.SetActive(false);
                WildFather.SetActive(true);
                DoubleWait.SetActive(false);
                DoubleFather.SetActive(true);
            }
        }
    }

    private void OnClickClose()
    {
        // The close sound plays only when the effect setting is non-zero.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }

        UnregisterObjEvent(this);
        m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("shop", true);

        // A follow-up ActiveInfo alert is shown only in not-enough mode and when F_IsDouble(3)
        // holds, and it comes before the Cancel result is set.
        if (m_IsEnough)
        {
        }
        else if (m_ControlMgr.m_DBMgr.m_SettingDB.F_IsDouble(3))
        {
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, m_ControlMgr.m_DBMgr.m_SettingDB.F_GetDoubleIndex(3), null, string.Empty, true);
        }
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
    }

    /// <summary>
    /// init value in shop
    /// </summary>
    private void InitShopValue()
    {
        // Labels are filled by list position, so the diamond and prop lists must not be longer
        // than their label arrays.
        m_DiamInfo = m_ControlMgr.m_DBMgr.m_ShopDB.F_GetDiamItemByIndex();
        for (int i = 0; i < m_DiamInfo.Count; i++)
        {
            DiamondValues[i].text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10236), m_DiamInfo[i].DiamNum);
            DiamondPrice[i].text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10235), m_DiamInfo[i].DiamPrice);
        }
        // While props are locked, both prop lists stay empty, and BuyWild or BuyDouble would index
        // out of range on them.
        if (m_IfHasProp)
        {
            m_PropItem1001 = m_ControlMgr.m_DBMgr.m_ShopDB.F_GetPropItemByIndex(1001);
            m_PropItem1002 = m_ControlMgr.m_DBMgr.m_ShopDB.F_GetPropItemByIndex(1002);

            for (int i = 0; i < m_PropItem1001.Count; i++)
            {
                WildValues[i].text = m_PropItem1001[i].PropNum.ToString();
                WildPrice[i].text = m_PropItem1001[i].PropDiam.ToString();
            }

            for (int i = 0; i < m_PropItem1002.Count; i++)
            {
                DoubleValues[i].text = m_PropItem1002[i].PropNum.ToString();
                DoublePrice[i].text = m_PropItem1002[i].PropDiam.ToString();
            }
        }
    }
    /// <summary>
    /// refilsh ui image
    /// </summary>
    private void RefilshShop()
    {
        // Palnes and Sprites are parallel arrays: all are hidden and then only the entry at
        // m_ShowShopIndex is shown.
        foreach (GameObject temp in Palnes)
        {
            temp.SetActive(false);
        }
        foreach (UISprite temp in Sprites)
        {
            temp.enabled = false;
        }
        this.Sprites[m_ShowShopIndex].enabled = true;
        Palnes[m_ShowShopIndex].SetActive(true);
    }
    /// <summary>
    /// change to coins
    /// </summary>
    private void OnClickCoins1()
    {
        m_ShowShopIndex = 0;
        RefilshShop();
    }
    /// <summary>
    /// change to diam
    /// </summary>
    private void OnClickCoins2()
    {
        if (!m_IfHasDiam)
        {
            NotShopObj.SetActive(true);
            // The lock panel shows the level that control 11 needs next to the player's current
            // level.
            NotShopLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10265), m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsLevelInfo(11).ToString());
            NotShopLab2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10264), m_ControlMgr.m_DBMgr.m_LvDB.V_Level.ToString());
        }
        else
        {
            m_ShowShopIndex = 1;
            RefilshShop();
        }
    }
    /// <summary>
    /// change to wild double
    /// </summary>
    private void OnClickCoins3()
    {
        if (!m_IfHasProp)
        {
            NotShopObj.SetActive(true);
            // Both prop tabs share control 12, so OnClickCoins3 and OnClickCoins4 show the same
            // lock text.
            NotShopLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10265), m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsLevelInfo(12).ToString());
            NotShopLab2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10264), m_ControlMgr.m_DBMgr.m_LvDB.V_Level.ToString());
        }
        else
        {
            m_ShowShopIndex = 2;
            RefilshShop();
        }
    }
    /// <summary>
    /// change to double wild
    /// </summary>
    private void OnClickCoins4()
    {
        if (!m_IfHasProp)
        {
            NotShopObj.SetActive(true);
            NotShopLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10265), m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsLevelInfo(12).ToString());
            NotShopLab2.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10264), m_ControlMgr.m_DBMgr.m_LvDB.V_Level.ToString());
        }
        else
        {
            m_ShowShopIndex = 3;
            RefilshShop();
        }
    }
    /// <summary>
    /// not open click to close current Lock Window
    /// </summary>
    private void OnclickLock()
    {
        // Only hides the lock panel; the tab stays as it was.
        NotShopObj.SetActive(false);
    }

    private void OnSelItem(int index)
    {
        // Clicking the item that is already selected does nothing.
        if (index != m_SelIndex)
        {
            m_SelIndex = index;
            if (!m_IfFirstShop)
            {
                // m_SelIndex is 1-based and is passed to F_GetItemByIndex unchanged.
                m_ItemInfo = m_ControlMgr.m_DBMgr.m_ShopDB.F_GetItemByIndex(m_SelIndex);
            }
            SetSelItem();
        }
    }

    private void OnClickBuyCoins()
    {
        if (m_IfFirstShop)
        {
            // The first-shop list is 0-based, so index 1 selects m_ItemPid[0]; coin items pass 5
            // as the last argument where diamond packs pass 6.
            m_ControlMgr.m_PhoneHelper.F_BuyItem(m_ItemPid[m_SelIndex - 1], 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 5);
            m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_shop", "CLICK", "BUY", 1);
        }
        else
        {
            // The item is fetched again at click time, and nothing is bought if the index has no
            // item.
            m_ItemInfo = m_ControlMgr.m_DBMgr.m_ShopDB.F_GetItemByIndex(m_SelIndex);
            if (m_ItemInfo != null)
            {
                m_ControlMgr.m_PhoneHelper.F_BuyItem(m_ItemInfo.Pid, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 5);
                m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_shop", "CLICK", "BUY", 1);
            }
        }
    }

    #region buy Diam
    private void OnClickBuyDiam1()
    {
        // Each diamond button uses a fixed list index from 0 to 5, so m_DiamInfo must hold at
        // least that many packs.
        m_ControlMgr.m_PhoneHelper.F_BuyItem(m_DiamInfo[0].DiamPid, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 6);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_shop", "CLICK", "BUY", 1);
    }

    private void OnClickBuyDiam2()
    {
        m_ControlMgr.m_PhoneHelper.F_BuyItem(m_DiamInfo[1].DiamPid, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 6);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_shop", "CLICK", "BUY", 1);
    }

    private void OnClickBuyDiam3()
    {
        m_ControlMgr.m_PhoneHelper.F_BuyItem(m_DiamInfo[2].DiamPid, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 6);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_shop", "CLICK", "BUY", 1);
    }

    private void OnClickBuyDiam4()
    {
        m_ControlMgr.m_PhoneHelper.F_BuyItem(m_DiamInfo[3].DiamPid, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 6);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_shop", "CLICK", "BUY", 1);
    }

    private void OnClickBuyDiam5()
    {
        m_ControlMgr.m_PhoneHelper.F_BuyItem(m_DiamInfo[4].DiamPid, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 6);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_shop", "CLICK", "BUY", 1);
    }

    private void OnClickBuyDiam6()
    {
        m_ControlMgr.m_PhoneHelper.F_BuyItem(m_DiamInfo[5].DiamPid, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 6);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_shop", "CLICK", "BUY", 1);
    }
    #endregion

    #region BuyWild
    /// <summary>
    /// The six wild buttons map to list indexes 0 to 5 of m_PropItem1001.
    /// </summary>
    private void OnClickBuyWild1()
    {
        BuyWild(0);
    }

    private void OnClickBuyWild2()
    {
        BuyWild(1);
    }

    private void OnClickBuyWild3()
    {
        BuyWild(2);
    }

    private void OnClickBuyWild4()
    {
        BuyWild(3);
    }

    private void OnClickBuyWild5()
    {
        BuyWild(4);
    }

    private void OnClickBuyWild6()
    {
        BuyWild(5);
    }
    #endregion

    #region BuyDouble
    /// <summary>
    /// The six double buttons map to list indexes 0 to 5 of m_PropItem1002.
    /// </summary>
    private void OnClickBuyDouble1()
    {
        BuyDouble(0);
    }

    private void OnClickBuyDouble2()
    {
        BuyDouble(1);
    }

    private void OnClickBuyDouble3()
    {
        BuyDouble(2);
    }

    private void OnClickBuyDouble4()
    {
        BuyDouble(3);
    }

    private void OnClickBuyDouble5()
    {
        BuyDouble(4);
    }

    private void OnClickBuyDouble6()
    {
        BuyDouble(5);
    }
    #endregion

    private void BuyWild(int index)
    {
        // Checks the price against the current balance. With price 30 and balance 20 the
        // not-enough popup opens; with balance 50 the balance drops to 20 now and goes back to 50
        // if the result event reports 1.
        if (m_PropItem1001[index].PropDiam > m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim)
        {
            // Resets the TweenScale and enables it again so the popup animation replays on every
            // failed attempt.
            NotEnoughDiamScale.Reset();
            NotEnoughDiamScale.enabled = true;
            NotEnoughDiam.SetActive(true);
        }
        else
        {
            m_BuyPropDiam = m_PropItem1001[index].PropDiam;
            m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerDiam(-m_BuyPropDiam);

            // Both prop windows switch to their wait views until HandleEventMsg gets
            // GetBuyPropResult.
            WildWait.SetActive(true);
            WildFather.SetActive(false);

            DoubleWait.SetActive(true);
            DoubleFather.SetActive(false);

            m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyProp(m_PropItem1001[index].PropPid, m_PropItem1001[index].PropId);
        }
    }

    private void BuyDouble(int index)
    {
        // Same flow as BuyWild, using the m_PropItem1002 list.
        if (m_PropItem1002[index].PropDiam > m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim)
        {
            NotEnoughDiamScale.Reset();
            NotEnoughDiamScale.enabled = true;
            NotEnoughDiam.SetActive(true);
        }
        else
        {
            m_BuyPropDiam = m_PropItem1002[index].PropDiam;
            m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerDiam(-m_BuyPropDiam);

            WildWait.SetActive(true);
            WildFather.SetActive(false);

            DoubleWait.SetActive(true);
            DoubleFather.SetActive(false);

            m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyProp(m_PropItem1002[index].PropPid, m_PropItem1002[index].PropId);
        }
    }
    /// <summary>
    /// colos buy diam box
    /// </summary>
    private void OnclickCloseBuyDiam()
    {
        NotEnoughDiam.SetActive(false);
    }
    /// <summary>
    /// onclick buy diam buy diam view
    /// </summary>
    private void OnclickBuyDiam()
    {
        // Closes the popup and switches to diamond tab 1 without reading m_IfHasDiam.
        NotEnoughDiam.SetActive(false);
        m_ShowShopIndex = 1;
        RefilshShop();
    }

    private void SetSelItem()
    {
        // Sends the same m_SelIndex to all six items of whichever set is in use.
        if (m_IfFirstShop)
        {
            FirstItem1.F_SetCheckIndex(m_SelIndex);
            FirstItem2.F_SetCheckIndex(m_SelIndex);
            FirstItem3.F_SetCheckIndex(m_SelIndex);
            FirstItem4.F_SetCheckIndex(m_SelIndex);
            FirstItem5.F_SetCheckIndex(m_SelIndex);
            FirstItem6.F_SetCheckIndex(m_SelIndex);
        }
        else
        {
            Item1.F_SetCheckIndex(m_SelIndex);
            Item2.F_SetCheckIndex(m_SelIndex);
            Item3.F_SetCheckIndex(m_SelIndex);
            Item4.F_SetCheckIndex(m_SelIndex);
            Item5.F_SetCheckIndex(m_SelIndex);
            Item6.F_SetCheckIndex(m_SelIndex);
        }
    }

    private void SetPopIsSelect()
    {
        // Scans indexes 1 to V_ShopItemNum and keeps the first type-2 item; if there is none,
        // m_SelIndex stays at 1.
        for (int i = 1; i <= m_ControlMgr.m_DBMgr.m_ShopDB.V_ShopItemNum; i++)
        {
            m_ItemInfo = m_ControlMgr.m_DBMgr.m_ShopDB.F_GetItemByIndex(i);
            if (m_ItemInfo != null)
            {
                if (m_ItemInfo.type == 2)
                {
                    m_SelIndex = m_ItemInfo.index;
                    break;
                }
            }
        }
    }

    private void IsShopImgExit()
    {
        string url = m_ControlMgr.m_DBMgr.m_ShopDB.V_ShopBGPic;
        string url2 = m_ControlMgr.m_DBMgr.m_ShopDB.V_NotEnoughPic;

        // Image names come from V_ShopInfoId; with an id of 7 they are "shop/7_back.png" and
        // "shop/7_NotEnough.png".
        m_BackImg = "shop/" + m_ControlMgr.m_DBMgr.m_ShopDB.V_ShopInfoId + "_back.png";
        m_NotEnough = "shop/" + m_ControlMgr.m_DBMgr.m_ShopDB.V_ShopInfoId + "_NotEnough.png";

        bool isInRes = m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg);
        bool isInRes1 = m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_NotEnough);

        // Both files must be present to show from local resources; if either is missing, the shop
        // folder is emptied and both are downloaded again.
        if (isInRes && isInRes1)
        {
            ShowShopImg();
        }
        else
        {
            string path = System.IO.Path.Combine(m_ControlMgr.m_DBMgr.V_ResPath, "shop");
            m_ControlMgr.m_ResHelper.F_DelPathAllFile(path);

            // Both downloads share one callback, so ShowShopImg waits for the count to reach 2.
            m_ControlMgr.m_ResHelper.F_DownLoadFile(url, m_BackImg, DownFinsh_CallBack);
            m_ControlMgr.m_ResHelper.F_DownLoadFile(url2, m_NotEnough, DownFinsh_CallBack);
        }
    }

    private void DownFinsh_CallBack(string xml)
    {
        // The downloaded text passed in is not used; only the number of calls counts.
        m_FinshNum++;
        if (m_FinshNum >= 2)
        {
            ShowShopImg();
        }
    }

    private void ShowShopImg()
    {
        Texture2D png = null;
        // When m_IsEnough is false the _NotEnough image is shown, otherwise _back. Both go into
        // ShopBackImg.
        if (!m_IsEnough)
        {
            png = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_NotEnough);
            m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(ShopBackImg, m_NotEnough, png, "AllPngWH", "shop");
        }
        else
        {
            png = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_BackImg);
            m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(ShopBackImg, m_BackImg, png, "AllPngWH", "shop");
        }

        // After the texture swap, the background is set to a fixed 985 by 497 scale and a fixed
        // position.
        if (ShopBackImg != null)
        {
            ShopBackImg.transform.localScale = new Vector3(985,497,1);
            ShopBackImg.transform.localPosition = new Vector3(0.5f, -45, -1.1f);
        }
    }
}
