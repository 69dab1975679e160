/*
 * Holds the shop catalogue and runs the client side of purchase verification. Catalogue replies
 * arrive as XML strings: the shop layout and price tiers, diamond packs, and prop items per tier.
 * They are parsed through one shared XmlDocument and cached in the dictionaries and list that the
 * getters return. Each purchase flow posts its receipt parameters to a server action through the
 * web helper. Its callback then parses the reply, updates VIP, points, diamonds or props in the
 * other databases, and raises game events or alerts. Success sends remember the product id,
 * receipt and signature, so that a reply of exactly an empty root can be resent up to two times.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;

public class ShopDB : DataBase
{
    private bool m_IfShopProp;
    /// <summary>
    /// Shop items keyed by the pay node's "index" attribute. ShopInfo_CallBack rebuilds this on
    /// every reply, and when an index repeats it keeps the first entry.
    /// </summary>
    private Dictionary<int, ShopItem> m_ShopInfo = new Dictionary<int, ShopItem>();
    /// <summary>
    /// Prop item lists keyed by the mall "prop" tier. A tier is stored once and later replies for
    /// it are ignored, so the first non-empty reply for a tier stays for the object's lifetime.
    /// </summary>
    private Dictionary<int, List<PropItem>> m_PropInfo = new Dictionary<int, List<PropItem>>();
    /// <summary>
    /// Diamond packs in the order the reply lists them; a reply with no diam nodes leaves the
    /// previous packs in place.
    /// </summary>
    private List<DiamItem> m_DiamInfo = new List<DiamItem>();
    /// <summary>
    /// Shared by every callback; each one calls LoadXml on its own reply before selecting nodes,
    /// which replaces whatever the previous reply left.
    /// </summary>
    private XmlDocument m_xmlDoc = new XmlDocument();
    public string V_ShopBGPic = string.Empty;
    public string V_ShopBuyPic = string.Empty;
    public string V_ShopClosePic = string.Empty;
    /// <summary>
    /// Taken from the last payinfo node and sent as "payid" by the two store-token verification
    /// routes.
    /// </summary>
    public string V_ShopInfoId = string.Empty;
    public string V_NotEnoughPic;
    /// <summary>
    /// m_PidId, m_Json and m_Sign hold the values of the latest success send in any flow; a retry
    /// resends them, and a verified reply clears them.
    /// </summary>
    private string m_PidId = string.Empty;
    private string m_Json = string.Empty;
    public string V_BuyEffect;
    /// <summary>
    /// Gold reported by the last verified reply; the failure callbacks set it to 0 before raising
    /// CheckPay.
    /// </summary>
    public int V_GetGold;
    private string m_Sign = string.Empty;
    public int V_VipBonus;
    /// <summary>
    /// When positive, this portion of V_GetGold is subtracted to get V_NorGold; otherwise
    /// V_VipBonus is subtracted instead.
    /// </summary>
    public int V_FirstBuy;
    public int V_NorGold;
    /// <summary>
    /// Desc code of the last currency success send; a retry passes it back so the same callback and
    /// desc string are chosen again.
    /// </summary>
    private int m_Int;
    /// <summary>
    /// Counts consecutive empty replies in the current retry chain; a fresh send with IfDisConnect
    /// true resets it to 0.
    /// </summary>
    private int ReConnectTime;

    public ShopDB()
    {
        // With no resolver, LoadXml does not fetch external DTDs or entities named in a reply.
        m_xmlDoc.XmlResolver = null;
    }

    public override void F_InitData()
    {
    }

    protected override void CheckAllDataReal()
    {
    }

    public override void F_GetGameDataFromServer()
    {
    }

    public override void F_ReSetData()
    {
    }

    public int V_ShopItemNum
    {
        get
        {
            return m_ShopInfo.Count;
        }
    }

    public int V_DiamItemNum
    {
        get
        {
            return m_DiamInfo.Count;
        }
    }

    public bool V_IfShopProp
    {
        get
        {
            return m_IfShopProp;
        }
        set
        {
            m_IfShopProp = value;
        }
    }

    /// <summary>
    /// 得到所有钻石购买选项
    /// </summary>
    /// <returns></returns>
    public List<DiamItem> F_GetDiamItemByIndex()
    {
        if (m_DiamInfo.Count > 0)
            return m_DiamInfo;
        else
            return null;
    }

    /// <summary>
    /// Replaces the diamond pack list only when the reply has at least one diams/diam node. A
    /// missing "diam", "pid" or "price" attribute, or a non-numeric diam count, throws partway
    /// through, after the list has been cleared.
    /// </summary>
    public void DiamInfo_CallBack(string xml)
    {
        Debuger.Log("收到DiamInfo返回值：" + xml);
        m_xmlDoc.LoadXml(xml);
        XmlNodeList xnl = m_xmlDoc.SelectNodes("diams/diam");
        if (xnl != null && xnl.Count > 0)
        {
            m_DiamInfo.Clear();
            for (int i = 0; i < xnl.Count; i++)
            {
                DiamItem tTemp = new DiamItem();
                tTemp.DiamNum = int.Parse(xnl[i].Attributes["diam"].Value);
                tTemp.DiamPid = xnl[i].Attributes["pid"].Value;
                tTemp.DiamPrice = xnl[i].Attributes["price"].Value;
                m_DiamInfo.Add(tTemp);
            }
        }
    }

    /// <summary>
    /// 根据点数购买道具的档位得到商品信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public List<PropItem> F_GetPropItemByIndex(int index)
    {
        if (m_PropInfo.ContainsKey(index))
        {
            return m_PropInfo[index];
        }
        Debug.LogError("无法查到商品信息，序号为：" + index);
        return null;
    }

    /// <summary>
    /// Reads the tier number from the root "mall" element's "prop" attribute and builds that tier's
    /// list from its mall/item children. Every id, pid, num and diam attribute must parse as an
    /// int.
    /// </summary>
    public void PropInfo_CallBack(string xml)
    {
        Debuger.Log("收到PropInfo返回值：" + xml);
        int tInt = 0;
        m_xmlDoc.LoadXml(xml);
        XmlNode xn = m_xmlDoc.SelectSingleNode("mall");
        if (xn != null)
        {
            if (xn.Attributes["prop"] != null)
            {
                tInt = int.Parse(xn.Attributes["prop"].Value);
                // An already cached tier is skipped entirely, so new prices for that tier in a
                // later reply are not applied.
                if (!m_PropInfo.ContainsKey(tInt))
                {
                    XmlNodeList xnl;
                    List<PropItem> tList = new List<PropItem>();
                    xnl = m_xmlDoc.SelectNodes("mall/item");
                    if (xnl != null && xnl.Count > 0)
                    {
                        tList.Clear();
                        for (int i = 0; i < xnl.Count; i++)
                        {
                            PropItem temp = new PropItem();
                            temp.PropId = int.Parse(xnl[i].Attributes["id"].Value);
                            temp.PropPid = int.Parse(xnl[i].Attributes["pid"].Value);
                            temp.PropNum = int.Parse(xnl[i].Attributes["num"].Value);
                            temp.PropDiam = int.Parse(xnl[i].Attributes["diam"].Value);
                            tList.Add(temp);
                        }
                        // Only reached when items exist, so a reply with no items stores nothing
                        // and leaves the tier open for a later reply.
                        m_PropInfo.Add(tInt, tList);
                    }
                }
            }
        }
    }

    /// <summary>
    /// One purchasable prop inside a tier, with every field parsed as an int from the item's
    /// attributes.
    /// </summary>
    public class PropItem
    {
        public int PropId;
        public int PropPid;
        public int PropNum;
        public int PropDiam;
    }
    /// <summary>
    /// One diamond pack; the pid and price are kept as the raw attribute text.
    /// </summary>
    public class DiamItem
    {
        public string DiamPid;
        public int DiamNum;
        public string DiamPrice;
    }

    /// <summary>
    /// Posts the billing request with no parameters. ShopInfo_CallBack fills the shop fields and
    /// then raises ShopOk.
    /// </summary>
    public void F_GetShopInfo()
    {
        NetManager.RequestCallbackStringTable callBack = ShopInfo_CallBack;
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getBillingInfo", null, callBack, true);
    }

    /// <summary>
    /// Two passes over one reply. The first copies the picture names and pay id from root/payinfo,
    /// and the second rebuilds m_ShopInfo from root/pay nodes.
    /// </summary>
    public void ShopInfo_CallBack(string xml)
    {
        m_xmlDoc.LoadXml(xml);
        XmlNodeList xnl = m_xmlDoc.SelectNodes("root/payinfo");
        if (xnl != null)
        {
            // Every payinfo node overwrites the same fields, so with several nodes the last one's
            // values are kept.
            for (int i = 0; i < xnl.Count; i++)
            {
                V_ShopBGPic = xnl[i].Attributes["bg"].Value;
                V_ShopBuyPic = xnl[i].Attributes["btn"].Value;
                V_ShopClosePic = xnl[i].Attributes["close"].Value;
                V_ShopInfoId = xnl[i].Attributes["payid"].Value;
                V_NotEnoughPic = xnl[i].Attributes["enou"].Value;
                // "special" is optional, and a missing attribute clears any effect left over from
                // an earlier reply.
                if (xnl[i].Attributes["special"] != null)
                {
                    V_BuyEffect = xnl[i].Attributes["special"].Value;
                }
                else
                {
                    V_BuyEffect = string.Empty;
                }
            }
        }
        xnl = m_xmlDoc.SelectNodes("root/pay");
        if (xnl != null)
        {
            // Cleared before the loop, so a parse exception on a later node leaves a partly filled
            // catalogue and ShopOk is not raised.
            m_ShopInfo.Clear();
            for (int i = 0; i < xnl.Count; i++)
            {
                ShopItem temp = new ShopItem();
                temp.index = int.Parse(xnl[i].Attributes["index"].Value);
                temp.type = int.Parse(xnl[i].Attributes["type"].Value);
                temp.Pid = xnl[i].Attributes["pid"].Value;
                temp.payType = xnl[i].Attributes["ptype"].Value;
                // The price is stored as display text with a leading "$". For example, price
                // "4.99" becomes "$4.99".
                temp.NeedMoney = "$" + xnl[i].Attributes["price"].Value;
                temp.GoldNum = int.Parse(xnl[i].Attributes["value"].Value);
                temp.freeBet = xnl[i].Attributes["free"].Value;
                temp.GiveNum = int.Parse(xnl[i].Attributes["pvalue"].Value);
                temp.AddVipExp = xnl[i].Attributes["vippo"].Value;
                if (m_ShopInfo.ContainsKey(temp.index))
                {
                    Debug.LogError("商城有重复序号的信息，序号为：" + temp.index);
                }
                else
                {
                    m_ShopInfo.Add(temp.index, temp);
                }
            }
            // Raised after the whole catalogue is rebuilt, including when the reply has no pay
            // nodes and the dictionary ends up empty.
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ShopOk, null, null);
        }
    }

    /// <summary>
    /// 根据序号查商品信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public ShopItem F_GetItemByIndex(int index)
    {
        if (m_ShopInfo.ContainsKey(index))
        {
            return m_ShopInfo[index];
        }
        Debug.LogError("无法查到商品信息，序号为：" + index);
        return null;
    }

    /// <summary>
    /// 发送购买猪猪验证
    /// </summary>
    /// <param name="PidId"></param>
    /// <param name="Json"></param>
    /// <param name="sign"></param>
    /// <param name="Desc"></param>
    public void F_CheckBuyIsSuccessPigFalse(string PidId, string Json, string sign = "", string Desc = "")
    {
        Debug.Log("发送购买验证,json为:" + Json);
        NetManager.RequestCallbackStringTable callBack = CheckBuyFalse_CallBackPig;
        Hashtable parms = new Hashtable();
        parms.Add("status", "1");
        parms.Add("str1", Json);
        parms.Add("str2", sign);
        parms.Add("pid", PidId);
        parms.Add("desc", Desc);
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPiggyPay", parms, callBack, true);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("before_send_belravex_false", "GoogleBUY", "GoogleBUY", 1);
    }

    /// <summary>
    /// Applies any VIP update and then logs the result, but takes no gold. It zeroes V_GetGold so
    /// that listeners of CheckPay and the "false" alert do not show an amount from an earlier
    /// purchase.
    /// </summary>
    private void CheckBuyFalse_CallBackPig(string xml)
    {
        m_ControlMgr.m_PhoneHelper.GetEventTrack("after_send_belravex_false", "GoogleBUY", "GoogleBUY", 1);
        m_xmlDoc.LoadXml(xml);
        XmlNode xn = m_xmlDoc.SelectSingleNode("root/vip");
        if (xn != null)
        {
            m_ControlMgr.m_DBMgr.m_VipDB.VipInfo_CallBack(xn.OuterXml);
        }
        xn = m_xmlDoc.SelectSingleNode("root/result");
        if (xn != null)
        {
            Debug.Log("成功");
        }
        else
        {
            Debug.Log("失败");
        }
        V_GetGold = 0;
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckPay, null, null);
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ShopPayEnd, "false", null, string.Empty, true);
    }

    /// <summary>
    /// 发送购买猪猪验证
    /// </summary>
    /// <param name="PidId"></param>
    /// <param name="Json"></param>
    /// <param name="sign"></param>
    /// <param name="IfDisConnect"></param>
    public void F_CheckBuyIsSuccessPig(string PidId, string Json, string sign = "", bool IfDisConnect = true)
    {
        Debug.Log("发送购买验证,json为:" + Json);
        NetManager.RequestCallbackStringTable callBack = CheckBuy_CallBackPig;
        Hashtable parms = new Hashtable();
        parms.Add("status", "0");
        parms.Add("str1", Json);
        parms.Add("str2", sign);
        parms.Add("pid", PidId);
        parms.Add("desc", "PIGY");
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPiggyPay", parms, callBack, true);
        if (IfDisConnect)
        {
            ReConnectTime = 0;
            m_ControlMgr.m_PhoneHelper.GetEventTrack("before_send_belravex_success", "GoogleBUY", "GoogleBUY", 1);
        }
        m_PidId = PidId;
        m_Json = Json;
        m_Sign = sign;
    }

    private void CheckBuy_CallBackPig(string xml)
    {
        // An exactly empty root counts as a missing answer. For example, the first send sets 0,
        // then empty replies raise the count to 1 and 2 with a resend each time, and at 3 the
        // method returns without resending, so there are at most two resends.
        if (xml == "<root></root>")
        {
            ReConnectTime++;
            if (ReConnectTime < 3)
            {
                F_CheckBuyIsSuccessPig(m_PidId, m_Json, m_Sign, false);
                m_ControlMgr.m_PhoneHelper.GetExceptionTrack("error_buy", false);
            }
            return;
        }
        m_ControlMgr.m_PhoneHelper.GetEventTrack("after_send_belravex_success", "GoogleBUY", "GoogleBUY", 1);
        m_xmlDoc.LoadXml(xml);
        // The VIP node is applied before the result node is read, so the VIP level checks at the
        // end see the level from this reply.
        XmlNode xn = m_xmlDoc.SelectSingleNode("root/vip");
        if (xn != null)
        {
            m_ControlMgr.m_DBMgr.m_VipDB.VipInfo_CallBack(xn.OuterXml);
        }
        Debug.Log("购买回调：" + xml);
        xn = m_xmlDoc.SelectSingleNode("root/result");
        if (xn != null)
        {
            // Runs before the saved values are cleared because it needs them. Clearing afterwards
            // stops a later empty reply from resending this receipt.
            m_ControlMgr.m_PhoneHelper.F_SendChartboost(m_PidId, m_Json, m_Sign);
            ReConnectTime = 0;
            m_PidId = string.Empty;
            m_Json = string.Empty;
            m_Sign = string.Empty;
            long tPlayerPoint;
            //玩家点数
            tPlayerPoint = long.Parse(xn.Attributes["plg"].Value);
            V_GetGold = int.Parse(xn.Attributes["gold"].Value);
            // When the local point total differs from the server's "plg", the purchased gold is
            // added rather than the total being set. If they already match, nothing is added.
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint != tPlayerPoint)
                m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPointOnly(V_GetGold);
            //弹出购买成功界面
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckPay, null, null);
            //判断是否成功
            tPlayerPoint = int.Parse(xn.Attributes["isSuc"].Value);
            // Both checks run on every verified reply. A player at level 10 or above unlocks both
            // achievements.
            if (m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv >= 1)
            {
                m_ControlMgr.m_GoogleServerHelper.F_UnlockAchievement(GoogleServerHelper.EM_AchievementsId.VipLevel1);
            }
            if (m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv >= 10)
            {
                m_ControlMgr.m_GoogleServerHelper.F_UnlockAchievement(GoogleServerHelper.EM_AchievementsId.VipLevel10);
            }
        }
    }

    /// <summary>
    /// 发送购买转盘验证
    /// </summary>
    /// <param name="PidId"></param>
    /// <param name="Json"></param>
    /// <param name="sign"></param>
    /// <param name="Desc"></param>
    public void F_CheckBuyIsSuccessWheelFalse(string PidId, string Json, string sign = "", string Desc = "")
    {
        Debug.Log("发送购买验证,json为:" + Json);
        NetManager.RequestCallbackStringTable callBack = CheckBuyWheelFalse_CallBack;
        Hashtable parms = new Hashtable();
        parms.Add("status", "1");
        parms.Add("str1", Json);
        parms.Add("str2", sign);
        parms.Add("pid", PidId);
        parms.Add("desc", Desc);
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getMegaSpinPay", parms, callBack, true);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("before_send_belravex_false", "GoogleBUY", "GoogleBUY", 1);
    }

    /// <summary>
    /// Same handling as the piggy failure callback: a VIP update if present, a log line, gold
    /// zeroed, then CheckPay and the "false" pay-end alert.
    /// </summary>
    private void CheckBuyWheelFalse_CallBack(string xml)
    {
        m_ControlMgr.m_PhoneHelper.GetEventTrack("after_send_belravex_false", "GoogleBUY", "GoogleBUY", 1);
        m_xmlDoc.LoadXml(xml);
        XmlNode xn = m_xmlDoc.SelectSingleNode("root/vip");
        if (xn != null)
        {
            m_ControlMgr.m_DBMgr.m_VipDB.VipInfo_CallBack(xn.OuterXml);
        }
        xn = m_xmlDoc.SelectSingleNode("root/result");
        if (xn != null)
        {
            Debug.Log("成功");
        }
        else
        {
            Debug.Log("失败");
        }
        V_GetGold = 0;
        m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckPay, null, null);
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ShopPayEnd, "false", null, string.Empty, true);
    }

    /// <summary>
    /// 发送购买转盘
    /// </summary>
    /// <param name="PidId"></param>
    /// <param name="Json"></param>
    /// <param name="sign"></param>
    /// <param name="IfDisConnect"></param>
    public void F_CheckBuyIsSuccessWheel(string PidId, string Json, string sign = "", bool IfDisConnect = true)
    {
        Debug.Log("发送购买验证,json为:" + Json);
        NetManager.RequestCallbackStringTable callBack = CheckBuy_CallBackWheel;
        Hashtable parms = new Hashtable();
        parms.Add("status", "0");
        parms.Add("str1", Json);
        parms.Add("str2", sign);
        parms.Add("pid", PidId);
        parms.Add("desc", "MEGA");
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getMegaSpinPay", parms, callBack, true);
        if (IfDisConnect)
        {
            ReConnectTime = 0;
            m_ControlMgr.m_PhoneHelper.GetEventTrack("before_send_belravex_success", "GoogleBUY", "GoogleBUY", 1);
        }
        m_PidId = PidId;
        m_Json = Json;
        m_Sign = sign;
    }

    /// <summary>
    /// Follows the piggy success callback step for step, except that it also reads the bonus
    /// breakdown before raising CheckPay.
    /// </summary>
    private void CheckBuy_CallBackWheel(string xml)
    {
        if (xml == "<root></root>")
        {
            ReConnectTime++;
            if (ReConnectTime < 3)
            {
                F_CheckBuyIsSuccessWheel(m_PidId, m_Json, m_Sign, false);
                m_ControlMgr.m_PhoneHelper.GetExceptionTrack("error_buy", false);
            }
            return;
        }
        m_ControlMgr.m_PhoneHelper.GetEventTrack("after_send_belravex_success", "GoogleBUY", "GoogleBUY", 1);
        m_xmlDoc.LoadXml(xml);
        XmlNode xn = m_xmlDoc.SelectSingleNode("root/vip");
        if (xn != null)
        {
            m_ControlMgr.m_DBMgr.m_VipDB.VipInfo_CallBack(xn.OuterXml);
        }
        Debug.Log("购买回调：" + xml);
        xn = m_xmlDoc.SelectSingleNode("root/result");
        if (xn != null)
        {
            m_ControlMgr.m_PhoneHelper.F_SendChartboost(m_PidId, m_Json, m_Sign);
            ReConnectTime = 0;
            m_PidId = string.Empty;
            m_Json = string.Empty;
            m_Sign = string.Empty;
            long tPlayerPoint;
            //玩家点数
            tPlayerPoint = long.Parse(xn.Attributes["plg"].Value);
            V_GetGold = int.Parse(xn.Attributes["gold"].Value);
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint != tPlayerPoint)
                m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPointOnly(V_GetGold);
            //判断是否成功
            tPlayerPoint = int.Parse(xn.Attributes["isSuc"].Value);
            // An "isSuc" of 0 means the reply carries "vipbonus" and "isFirst". For example, gold
            // 1200 with isFirst 200 gives V_NorGold 1000, and gold 1200 with isFirst 0 and
            // vipbonus 100 gives 1100.
            if (tPlayerPoint == 0)
            {
                V_VipBonus = int.Parse(xn.Attributes["vipbonus"].Value);
                V_FirstBuy = int.Parse(xn.Attributes["isFirst"].Value);
                if (V_FirstBuy > 0)
                {
                    V_NorGold = V_GetGold - V_FirstBuy;
                }
                else
                {
                    V_NorGold = V_GetGold - V_VipBonus;
                }
            }
            //弹出购买成功界面
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckPay, null, null);
            if (m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv >= 1)
            {
                m_ControlMgr.m_GoogleServerHelper.F_UnlockAchievement(GoogleServerHelper.EM_AchievementsId.VipLevel1);
            }
            if (m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv >= 10)
            {
                m_ControlMgr.m_GoogleServerHelper.F_UnlockAchievement(GoogleServerHelper.EM_AchievementsId.VipLevel10);
            }
        }
    }

    /// <summary>
    /// 发送购买货币验证
    /// </summary>
    /// <param name="PidId"></param>
    /// <param name="Json"></param>
    /// <param name="sign"></param>
    /// <param name="Desc"></param>
    public void F_CheckBuyFalse(string PidId, string Json, string sign = "", string Desc = "")
    {
        Debug.Log("发送购买验证,json为:" + Json);
        NetManager.RequestCallbackStringTable callBack = CheckBuyFalse_CallBack;
        Hashtable parms = new Hashtable();
        parms.Add("status", "1");
        parms.Add("pay", Json);
        parms.Add("sign", sign);
        parms.Add("desc", Desc);
        parms.Add("pid", PidId);
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPayVerify", parms, callBack, true);
        m_ControlMgr.m_PhoneHelper.GetEventTrack("before_send_belravex_false", "GoogleBUY", "GoogleBUY", 1);
    }

    /// <summary>
    /// Only tracks the event, applies any VIP node and logs whether root/result was present; gold
    /// and alerts are untouched.
    /// </summary>
    private void CheckBuyFalse_CallBack(string xml)
    {
        m_ControlMgr.m_PhoneHelper.GetEventTrack("after_send_belravex_false", "GoogleBUY", "GoogleBUY", 1);
        m_xmlDoc.LoadXml(xml);
        XmlNode xn = m_xmlDoc.SelectSingleNode("root/vip");
        if (xn != null)
        {
            m_ControlMgr.m_DBMgr.m_VipDB.VipInfo_CallBack(xn.OuterXml);
        }
        xn = m_xmlDoc.SelectSingleNode("root/result");
        if (xn != null)
        {
            Debug.Log("成功");
        }
        else
        {
            Debug.Log("失败");
        }
    }

    /// <summary>
    /// 发送购买货币成功
    /// </summary>
    /// <param name="PidId"></param>
    /// <param name="Json"></param>
    /// <param name="sign"></param>
    /// <param name="Desc"></param>
    /// <param name="IfDisConnect"></param>
    public void F_CheckBuyIsSuccess(string PidId, string Json, string sign = "", int Desc = 0, bool IfDisConnect = true)
    {
        string descS = string.Empty;
        if (Desc == 1)
        {
            descS = "FIRST";
        }
        else if (Desc == 4)
        {
            descS = "EVENT";
        }
        else if (Desc == 5)
        {
            descS = "SHOP";
        }
        else if (Desc > 3)
        {
            descS = "ACTI" + Desc.ToString("n0");
        }
        Debug.Log("发送购买验证,json为:" + Json);
        NetManager.RequestCallbackStringTable callBack = null;
        // Codes 6 and 7 are routed to the diamond callback, which sets diamonds and props; every
        // other code goes to the gold callback.
        if (Desc == 6 || Desc == 7)
        {
            callBack = CheckBuyDiam_CallBack;
        }
        else
        {
            callBack = CheckBuy_CallBack;
        }
        Hashtable parms = new Hashtable();
        parms.Add("status", "0");
        parms.Add("pay", Json);
        parms.Add("sign", sign);
        parms.Add("desc", descS);
        parms.Add("pid", PidId);
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getPayVerify", parms, callBack, true);
        if (IfDisConnect)
        {
            ReConnectTime = 0;
            m_ControlMgr.m_PhoneHelper.GetEventTrack("before_send_belravex_success", "GoogleBUY", "GoogleBUY", 1);
        }
        m_PidId = PidId;
        m_Json = Json;
        m_Sign = sign;
        // Saved with the other values so that a retry rebuilds the same desc string and picks the
        // same callback.
        m_Int = Desc;
    }

    /// <summary>
    /// Verified reply for a diamond purchase. It syncs points, diamonds and props to the server's
    /// absolute values instead of adding a reported amount.
    /// </summary>
    private void CheckBuyDiam_CallBack(string xml)
    {
        if (xml == "<root></root>")
        {
            ReConnectTime++;
            if (ReConnectTime < 3)
            {
                F_CheckBuyIsSuccess(m_PidId, m_Json, m_Sign, m_Int, false);
                m_ControlMgr.m_PhoneHelper.GetExceptionTrack("error_buy", false);
            }
            return;
        }
        m_ControlMgr.m_PhoneHelper.GetEventTrack("after_send_belravex_success", "GoogleBUY", "GoogleBUY", 1);
        m_xmlDoc.LoadXml(xml);
        XmlNode xn = m_xmlDoc.SelectSingleNode("root/vip");
        if (xn != null)
        {
            m_ControlMgr.m_DBMgr.m_VipDB.VipInfo_CallBack(xn.OuterXml);
        }
        Debug.Log("购买回调：" + xml);
        xn = m_xmlDoc.SelectSingleNode("root/result");
        if (xn != null)
        {
            m_ControlMgr.m_PhoneHelper.F_SendChartboost(m_PidId, m_Json, m_Sign);
            ReConnectTime = 0;
            m_PidId = string.Empty;
            m_Json = string.Empty;
            m_Sign = string.Empty;
            m_Int = 0;
            long tPlayerPoint;
            //玩家点数
            tPlayerPoint = long.Parse(xn.Attributes["plg"].Value);
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint != tPlayerPoint)
            {
                // Adds the difference between the server and local totals. For example, a server
                // "plg" of 5000 against a local 4000 adds 1000.
                m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPointOnly(tPlayerPoint - m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint);
            }
            //玩家钻石
            int tDaimNum;
            tDaimNum = int.Parse(xn.Attributes["diam"].Value);
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim != tDaimNum)
            {
                m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerDiam(tDaimNum);
                // The effect event is raised only when the diamond count actually changed.
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropCoinDiamEff, 3, null);
            }
            // "props" is a comma-separated list of id*count pairs. For example, "3*2,5*1" calls
            // F_SetmPropNum(3, 2) and then F_SetmPropNum(5, 1). An empty value sets nothing.
            if (xn.Attributes["props"] != null)
            {
                if (xn.Attributes["props"].Value != string.Empty)
                {
                    string[] tProp = xn.Attributes["props"].Value.Split(',');
                    for (int i = 0; i < tProp.Length; i++)
                    {
                        string[] tPropOne = tProp[i].Split('*');
                        m_ControlMgr.m_DBMgr.m_LvDB.F_SetmPropNum(int.Parse(tPropOne[0]), int.Parse(tPropOne[1]));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Verified reply for gold purchases. The Desc codes other than 6 and 7 use it, as do both
    /// store-token routes below.
    /// </summary>
    private void CheckBuy_CallBack(string xml)
    {
        if (xml == "<root></root>")
        {
            ReConnectTime++;
            if (ReConnectTime < 3)
            {
                F_CheckBuyIsSuccess(m_PidId, m_Json, m_Sign, m_Int, false);
                m_ControlMgr.m_PhoneHelper.GetExceptionTrack("error_buy", false);
            }
            return;
        }
        m_ControlMgr.m_PhoneHelper.GetEventTrack("after_send_belravex_success", "GoogleBUY", "GoogleBUY", 1);
        m_xmlDoc.LoadXml(xml);
        XmlNode xn = m_xmlDoc.SelectSingleNode("root/vip");
        if (xn != null)
        {
            m_ControlMgr.m_DBMgr.m_VipDB.VipInfo_CallBack(xn.OuterXml);
        }
        Debug.Log("购买回调：" + xml);
        xn = m_xmlDoc.SelectSingleNode("root/result");
        if (xn != null)
        {
            m_ControlMgr.m_PhoneHelper.F_SendChartboost(m_PidId, m_Json, m_Sign);
            ReConnectTime = 0;
            m_PidId = string.Empty;
            m_Json = string.Empty;
            m_Sign = string.Empty;
            m_Int = 0;
            V_GetGold = int.Parse(xn.Attributes["gold"].Value);
            //玩家点数
            long tPlayerPoint;
            tPlayerPoint = long.Parse(xn.Attributes["plg"].Value);
            if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowPoint != tPlayerPoint)
			{
				// As in the piggy flow, a mismatch adds the purchased gold rather than setting the
				// server total.
				m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerPointOnly(V_GetGold);
			}
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckPay, null, null);
            //判断是否成功
            tPlayerPoint = int.Parse(xn.Attributes["isSuc"].Value);
            Debuger.Log("OnlyAddCoinAdmin1");
            // Raised on every verified reply with the gold amount, before the bonus breakdown is
            // read.
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, V_GetGold, true);
            // Both branches show the same pay-end alert; only an "isSuc" of 0 fills V_VipBonus,
            // V_FirstBuy and V_NorGold first, so otherwise those keep their earlier values.
            if (tPlayerPoint == 0)
            {
                V_VipBonus = int.Parse(xn.Attributes["vipbonus"].Value);
                V_FirstBuy = int.Parse(xn.Attributes["isFirst"].Value);
                if (V_FirstBuy > 0)
                {
                    V_NorGold = V_GetGold - V_FirstBuy;
                }
                else
                {
                    V_NorGold = V_GetGold - V_VipBonus;
                }
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ShopPayEnd, string.Empty, null, string.Empty, true);
            }
            else
            {
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ShopPayEnd, string.Empty, null, string.Empty, true);
            }
            if (m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv >= 1)
            {
                m_ControlMgr.m_GoogleServerHelper.F_UnlockAchievement(GoogleServerHelper.EM_AchievementsId.VipLevel1);
            }
            if (m_ControlMgr.m_DBMgr.m_VipDB.V_VipInfo.Lv >= 10)
            {
                m_ControlMgr.m_GoogleServerHelper.F_UnlockAchievement(GoogleServerHelper.EM_AchievementsId.VipLevel10);
            }
        }
    }

    /// <summary>
    /// 发送亚马逊购买验证
    /// </summary>
    /// <param name="token"></param>
    /// <param name="userid"></param>
    /// <param name="sku"></param>
    public void F_CheckBuyAmazonIsSuccess(string token, string userid, string sku)
    {
        NetManager.RequestCallbackStringTable callBack = CheckBuy_CallBack;
        Hashtable parms = new Hashtable();
        parms.Add("token", token);
        parms.Add("userid", userid);
        parms.Add("pid", sku);
        parms.Add("payid", V_ShopInfoId);
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getAmazonPayVerify", parms, callBack, true);
    }

    /// <summary>
    /// 发送苹果购买验证
    /// </summary>
    /// <param name="token"></param>
    /// <param name="pid"></param>
    public void F_CheckBuyIosIsSuccess(string token, string pid)
    {
        NetManager.RequestCallbackStringTable callBack = CheckBuy_CallBack;
        Hashtable parms = new Hashtable();
        parms.Add("receipt", token);
        parms.Add("pid", pid);
        parms.Add("payid", V_ShopInfoId);
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getIOSPayVerify", parms, callBack, true);
    }

    /// <summary>
    /// 发送购买道具验证
    /// </summary>
    /// <param name="pid"></param>
    /// <param name="id"></param>
    public void F_CheckBuyProp(int pid, int id)
    {
        NetManager.RequestCallbackStringTable callBack = CheckBuyProp_CallBack;
        Hashtable parms = new Hashtable();
        parms.Add("prop", pid.ToString());
        parms.Add("item", id.ToString());
        m_ControlMgr.m_WebHelper.F_PostInfoGetResult("getDiamPurchase", parms, callBack, true);
    }

    /// <summary>
    /// Sets diamonds and the prop count to the server's values, then raises the result event. The
    /// effect event fires only for the two prop ids checked below, with codes 5 and 4 respectively.
    /// </summary>
    private void CheckBuyProp_CallBack(string xml)
    {
        m_xmlDoc.LoadXml(xml);
        XmlNode xn = m_xmlDoc.SelectSingleNode("root/result");
        if (xn != null)
        {
            Debuger.Log("成功");
            int tDaim = int.Parse(xn.Attributes["diam"].Value);
            if (tDaim != m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim)
            {
                m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerDiam(tDaim);
            }
            int num2 = int.Parse(xn.Attributes["prop"].Value);
            if (num2 == 0x3e9)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropCoinDiamEff, 5, null);
            }
            else if (num2 == 0x3ea)
            {
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropCoinDiamEff, 4, null);
            }
            int tNum = int.Parse(xn.Attributes["num"].Value);
            m_ControlMgr.m_DBMgr.m_LvDB.F_SetmPropNum(num2, tNum);
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetBuyPropResult, 0, null);
        }
        else
        {
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetBuyPropResult, 1, null);
        }
    }

    /// <summary>
    /// One shop price tier parsed from a root/pay node. Only index, type, GoldNum and GiveNum are
    /// parsed as ints; the rest keep the attribute text, and NeedMoney has a "$" prefix.
    /// </summary>
    public class ShopItem
    {
        public int index;
        public string Pid;
        public int GoldNum;
        public string freeBet;
        public int GiveNum;
        public string NeedMoney;
        public int type;
        public string payType;
        public string AddVipExp;
    }
}
