/*
 * Sends form POSTs and query-string GETs to a game server through Unity WWW coroutines, hands each
 * reply's text to a caller callback and turns server error codes into alerts. POSTs go to the base
 * address plus an action name and carry the device uuid, user id and game id besides the caller's
 * fields. Replies are checked for a root/error node, and on such an error, on unreadable text or
 * on a network error the callback gets "<root></root>" instead. Timeout coroutines poll each
 * request and report a lost connection after 25 seconds. The not-enough-coins flow copies three
 * settings into fields and chains alerts whose callbacks are passed by method name and read the
 * last alert result.
 */
using System.Collections;
using System;
using System.Globalization;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Facebook;
using Facebook.MiniJSON;
namespace NetManager
{
    public class WebHelper : ViewBase
    {
        #region 各类变量
        /// <summary>
        /// F_PostInfoGetResult appends the action name to this by plain concatenation, so it must
        /// end where the action name can follow directly; V_WebUrl replaces it.
        /// </summary>
        private string m_ServerAdd = "http://c.slotserver.example/slot/";
        /// <summary>
        /// Counts lost-connection reports handled by HandleErrInfo; only a POST whose reply passes
        /// checkErrXml resets it to 0, GET successes leave it.
        /// </summary>
        private int m_TimeOutCount = 0;			//以连接错误
        /// <summary>
        /// Compared with m_TimeOutCount; at its initial 0 the first lost-connection report already
        /// meets count &gt;= max and shows the errInfo alert.
        /// </summary>
        private int m_TryMaxCount = 0;		//最大重试数
        /// <summary>
        /// Parameter for the not-enough-coins info alert, refreshed from the settings DB together
        /// with m_ifShop and m_IfAd before any such alert is chosen.
        /// </summary>
        private int m_notEnoughId = 0;//设置获取金币方式
        /// <summary>
        /// Cast to EM_NotEnoughType to choose shop, info alert or both; a value matching no case
        /// shows no alert.
        /// </summary>
        private int m_ifShop = 0;

        /// <summary>
        /// When true the video alert comes first, and the m_ifShop choice follows only if it is
        /// cancelled.
        /// </summary>
        private bool m_IfAd = false;
        /// <summary>
        /// DateTime ticks are 100 ns each, so 250,000,000 ticks is 25 seconds of wall-clock time
        /// since the request started.
        /// </summary>
        private float m_TimeOutWait = 250000000f;//等待时间
        /// <summary>
        /// 500,000,000 ticks is 50 seconds; a poll past this calls RetryNetQuest instead of
        /// reporting a lost connection.
        /// </summary>
        private float m_TimeOutReload = 500000000f;//重新请求时间
        /// <summary>
        /// Set only through V_IfDisconnect and cleared only by RetryNetQuest.
        /// </summary>
        private bool m_IfDisconnect = false;		//当前是否有记录还没有上报

        /// <summary>
        /// Only stored and returned through V_SendCoinStr.
        /// </summary>
        private string m_SendCoinStr = string.Empty;
        #endregion

        #region 自身接口
        /// <summary>
        /// Write-only; requests already started keep the URL they were built with.
        /// </summary>
        public string V_WebUrl
        {
            set { m_ServerAdd = value; }
        }
        public string V_SendCoinStr
        {
            get { return m_SendCoinStr; }
            set { m_SendCoinStr = value; }
        }
        public bool V_IfDisconnect
        {
            set { m_IfDisconnect = value; }
        }
        #endregion

        #region 网络请求接口
        /// <summary>
        /// With NetLostAlert false, network errors and timeouts neither count toward m_TryMaxCount
        /// nor show an alert, but the callback still receives the empty root.
        /// </summary>
        public void F_PostInfoGetResult(string ActionName,Hashtable Parameter,RequestCallbackStringTable callBackFun,bool NetLostAlert = true)
        {
            F_PostInfoToUrlGetResult(m_ServerAdd, ActionName, Parameter, callBackFun, NetLostAlert);
        }
        public void F_PostInfoToUrlGetResult(string url, string ActionName, Hashtable Parameter, RequestCallbackStringTable callBackFun, bool NetLostAlert)
        {
            
            // ActionName is joined to url with no separator added.
            StartCoroutine(PostInfo(url + ActionName, Parameter, callBackFun, NetLostAlert));
        }
        /// <summary>
        /// The callback gets either the reply text or "&lt;root&gt;&lt;/root&gt;", so callers can
        /// always parse the result; it is invoked only after the request finishes, even when a
        /// timeout was reported.
        /// </summary>
        IEnumerator PostInfo(string url, Hashtable Parameter, RequestCallbackStringTable callBackFun, bool NetLostAlert)
        {
            WWWForm par = new WWWForm();
            if (Parameter != null)
            {
                foreach (DictionaryEntry de in Parameter)
                {
                    // Each value must implement IConvertible, or the cast throws and the coroutine
                    // ends before sending; invariant culture keeps 1.5 as "1.5" on locales that
                    // would write "1,5".
                    par.AddField(de.Key.ToString(), ((IConvertible)de.Value).ToString(CultureInfo.InvariantCulture));
                    
                }
            }
            // Identity fields are appended after the caller's fields on every POST, whatever
            // Parameter holds.
            par.AddField("uuid", m_ControlMgr.m_PhoneHelper.F_GetUUID());
            par.AddField("id", m_ControlMgr.m_DBMgr.m_LvDB.V_UserId);
            par.AddField("gameId", m_ControlMgr.m_PhoneHelper.V_GameId);
            long starttime = DateTime.Now.Ticks;
            WWW PostUrl = new WWW(url, par);
            // IsNetTimeOut2 may report a lost connection at 25 s but still waits for the request,
            // so the checks below see its real outcome.
            yield return StartCoroutine(IsNetTimeOut2(PostUrl, starttime, callBackFun, NetLostAlert));
            if (PostUrl.isDone)
            {
                if (PostUrl.error == null)
                {
                    // checkErrXml returns true both for a root/error reply and for text that is
                    // not well-formed XML; either way the caller gets the empty root, not the
                    // reply.
                    if (!checkErrXml(PostUrl.text))
                    {
                        // A clean POST reply is the point where the lost-connection count starts
                        // again from 0.
                        m_TimeOutCount = 0;
                        if (callBackFun != null)
                        {
                            callBackFun.Invoke(PostUrl.text);
                        }
                    }
                    else
                    {
                        if (callBackFun != null)
                        {
                            callBackFun.Invoke("<root></root>");
                        }
                    }
                }
                else
                {
                    Debug.LogError("请求发生网络错误，url为：" + url + "\n错误信息为：" + PostUrl.error);
                    if (NetLostAlert)
                    {
                        // Counts toward m_TryMaxCount and may show the errInfo alert.
                        HandleErrInfo((int)EM_ErrType.NetConnectLost, string.Empty);
                    }
                    if (callBackFun != null)
                    {
                        callBackFun.Invoke("<root></root>");
                    }
                }
                
            }
        }
        /// <summary>
        /// Builds a GET query: the first pair gets "?" and each later one "&amp;", e.g. a=1 and b=2
        /// give Url?a=1&amp;b=2, in Hashtable order, which is not fixed. No uuid, id or gameId is
        /// added here.
        /// </summary>
        public void F_PostInfoGetResultByUrl(string Url, Hashtable Parameter, RequestCallbackStringTable callBackFun)
        {
            if (Parameter != null)
            {
                bool isFirst = true;
                foreach (DictionaryEntry de in Parameter)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        Url = Url + "?";
                    }
                    else
                    {
                        Url = Url + "&";
                    }
                    // Values follow the same IConvertible and invariant-culture rule as in
                    // PostInfo.
                    Url = Url + de.Key.ToString() + "="+((IConvertible)de.Value).ToString(CultureInfo.InvariantCulture);
                }
            }
            StartCoroutine(GetInfo(Url, callBackFun));
        }

        /// <summary>
        /// There is no NetLostAlert switch here, so a network error always goes through
        /// HandleErrInfo. On timeout IsNetTimeOut has already passed "&lt;root&gt;&lt;/root&gt;" to
        /// the callback, so it is not called again.
        /// </summary>
        IEnumerator GetInfo(string url, RequestCallbackStringTable callBackFun)
        {
            WWW GetUrl = new WWW(url);
            long starttime = DateTime.Now.Ticks;
            yield return StartCoroutine(IsNetTimeOut(GetUrl, starttime, callBackFun));
            if (!GetUrl.isDone)
            {
                yield break;
            }
            // GET replies skip checkErrXml and do not reset m_TimeOutCount; successful text
            // reaches the callback as it arrived.
            if (GetUrl.error == null)
            {
                if (callBackFun != null)
                {
                    callBackFun.Invoke(GetUrl.text);
                }
            }
            else
            {
                Debuger.LogError("请求发生网络错误，url为：" + url + "\n错误信息为：" + GetUrl.error);
                HandleErrInfo((int)EM_ErrType.NetConnectLost, string.Empty);
                if (callBackFun != null)
                {
                    callBackFun.Invoke("<root></root>");
                }
            }
        }

        /// <summary>
        /// Returns true for a root/error reply or on any exception; the catch also covers
        /// HandleErrInfo, so a missing id, or a not-enough-coins error whose msg is empty or not a
        /// number, is logged as a parse error and still returns true.
        /// </summary>
        private bool checkErrXml(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xml);

                XmlNode errNode = xmlDoc.SelectSingleNode("root/error");
                if (errNode != null)
                {
                    //错误ID
                    int errId = int.Parse(errNode.Attributes["id"].Value);
                    //给错误信息赋值
                    string val = string.Empty;
                    if (errNode.Attributes["msg"] != null)
                    {
                        val = errNode.Attributes["msg"].Value;
                    }
                    // Settings are refreshed from the whole reply first so HandleErrInfo below
                    // chooses the alert from current m_IfAd and m_ifShop.
                    if(errId == (int)EM_ErrType.MontyNotEnought)
                    {
                        m_ControlMgr.m_DBMgr.m_SettingDB.NotEnoughCoinsInfo_CallBack(xml);
                        m_notEnoughId = m_ControlMgr.m_DBMgr.m_SettingDB.V_NotEnoughCoinId;
                        m_ifShop = m_ControlMgr.m_DBMgr.m_SettingDB.V_IfShopFirst;
                        m_IfAd = m_ControlMgr.m_DBMgr.m_SettingDB.V_IfAd;
                    }
                    // Codes HandleErrInfo ignores still make this return true, so the caller gets
                    // the empty root with no alert.
                    HandleErrInfo(errId, val);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Debuger.LogError("网络解析发生错误，错误信息为：" + ex.Message + "收到网络消息，内容是：" + xml);
                return true;
            }
            return false;
        }

        /// <summary>
        /// <desc>
        /// 错误操作判断
        /// </desc>
        /// </summary>
        /// <param name="errId">错误编号</param>
        /// <param name="val">参数</param>
        private void HandleErrInfo(int errId, string val)
        {
            // errId comes from a server reply or is NetConnectLost from the timeout and
            // network-error paths.
            switch ((EM_ErrType)errId)
            {
                case EM_ErrType.MontyNotEnought:
                    //判断是否金币不足
                    long NewPoint = long.Parse(val);
                    // val is the msg attribute, read as the player's new coin balance, stored
                    // before any alert is shown.
                    m_ControlMgr.m_DBMgr.m_LvDB.F_SetPlayerPoint(NewPoint);
                    if(m_IfAd)
                    {
                        //当广告可用
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NotEnoughCoinsAd, "0", this.gameObject, "CallBack_GoldNotEnoughAD");	
                    }
                    else
                    {
                        // Same choice as EndMoneyNotEnoughEvent: ShopAndActive opens the shop and,
                        // on Cancel, the info alert through CallBack_GoldNotEnough; OnlyActive
                        // shows just the info alert; OnlyShop just the shop.
                        switch((EM_NotEnoughType)m_ifShop)
                        {
                            case EM_NotEnoughType.ShopAndActive:
                                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "1", this.gameObject, "CallBack_GoldNotEnough");	
                                break;
                            case EM_NotEnoughType.OnlyActive:
                                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NotEnoughCoinsInfo, m_notEnoughId.ToString());	
                                break;
                            case EM_NotEnoughType.OnlyShop:
                                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "1");	
                                break;
                        }
                    }    
                    break;
                case EM_ErrType.GameIsPlayed:
                    // The error code itself is passed as the alert's parameter string.
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, ((int)EM_ErrType.GameIsPlayed).ToString());
                    break;
                case EM_ErrType.HadGetReward:
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, ((int)EM_ErrType.HadGetReward).ToString());
                    break;
                case EM_ErrType.NetConnectLost:
                    // Incremented on every report, including after the alert was shown, until a
                    // clean POST reply resets it.
                    m_TimeOutCount++;
                    if(m_TimeOutCount >= m_TryMaxCount)
                    {
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.errInfo, ((int)EM_ErrType.NetConnectLost).ToString());
                    }
                    
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// <desc>
        /// 清除当前的断线记录
        /// </desc>
        /// </summary>
        private void RetryNetQuest()
        {
            // Reached from both timeout loops on each poll after the 50-second mark.
            if (m_IfDisconnect)
            {
                m_IfDisconnect = false;
            }
        }


        /// <summary>
        /// Polls every 0.5 s. Traced: a check at 24.8 s does nothing; the next at 25.3 s falls in
        /// [25 s, 50 s), reports a lost connection if NetLostAlert and leaves the loop.
        /// RetryNetQuest is reached only when a single wait runs past 50 s, as when the app is
        /// paused.
        /// </summary>
        IEnumerator IsNetTimeOut2(WWW NetRequest, long startTime, RequestCallbackStringTable callBackFun, bool NetLostAlert = true)
        {
            while (!(NetRequest.isDone))
            {
                // WaitForSeconds follows scaled game time while the windows use wall-clock ticks,
                // so polling halts while Time.timeScale is 0.
                yield return new WaitForSeconds(0.5f);
                if (DateTime.Now.Ticks - startTime >= m_TimeOutWait)
                {
                    if (DateTime.Now.Ticks - startTime < m_TimeOutReload)
                    {
                        if (NetLostAlert)
                        {
                            HandleErrInfo((int)EM_ErrType.NetConnectLost, string.Empty);
                        }
                        break;
                    }
                }
                if (DateTime.Now.Ticks - startTime >= m_TimeOutReload)
                {
                    RetryNetQuest();
                }
            }
            // Yielding the WWW waits for it to finish, so the request is still awaited after a
            // timeout report.
            yield return NetRequest;
        }

        /// <summary>
        /// Same timing as IsNetTimeOut2, but on timeout it also logs, passes
        /// "&lt;root&gt;&lt;/root&gt;" to the callback and stops without waiting for the request.
        /// </summary>
        IEnumerator IsNetTimeOut(WWW NetRequest, long startTime, RequestCallbackStringTable callBackFun, bool NetLostAlert = true)
        {
            while (!(NetRequest.isDone))
            {
                yield return new WaitForSeconds(0.5f);
                if (DateTime.Now.Ticks - startTime >= m_TimeOutWait)
                {
                    if (DateTime.Now.Ticks - startTime < m_TimeOutReload)
                    {
                        if (NetLostAlert)
                        {
                            HandleErrInfo((int)EM_ErrType.NetConnectLost, string.Empty);
                        }
                        Debug.LogError("网络超时" + NetRequest.url);
                        if (callBackFun != null)
                        {
                            callBackFun.Invoke("<root></root>");
                        }
                        // Ends without yielding the request, so GetInfo resumes while the request
                        // may still be running.
                        yield break;
                    }
                }
                if (DateTime.Now.Ticks - startTime >= m_TimeOutReload)
                {
                    RetryNetQuest();
                }
            }
            yield return NetRequest;
        }

        /// <summary>
        /// For a not-enough-coins reply handled elsewhere: refreshes the same three values as
        /// checkErrXml, then shows the SendCoin alert with EndMoneyNotEnoughEvent passed by name,
        /// so renaming that method breaks the link.
        /// </summary>
        public void MoneyNotEnoughEvent(string xml)
        {
            m_ControlMgr.m_DBMgr.m_SettingDB.NotEnoughCoinsInfo_CallBack(xml);
            m_notEnoughId = m_ControlMgr.m_DBMgr.m_SettingDB.V_NotEnoughCoinId;
            m_ifShop = m_ControlMgr.m_DBMgr.m_SettingDB.V_IfShopFirst;
            m_IfAd = m_ControlMgr.m_DBMgr.m_SettingDB.V_IfAd;
            m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.SendCoin, string.Empty, this.gameObject, "EndMoneyNotEnoughEvent");
        }

        /// <summary>
        /// Makes the same alert choice as HandleErrInfo but leaves the coin balance unchanged.
        /// </summary>
        void EndMoneyNotEnoughEvent()
        {
            if (m_IfAd)
            {
                //当广告可用
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NotEnoughCoinsAd, "0", this.gameObject, "CallBack_GoldNotEnoughAD");
            }
            else
            {
                switch ((EM_NotEnoughType)m_ifShop)
                {
                    case EM_NotEnoughType.ShopAndActive:
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "1", this.gameObject, "CallBack_GoldNotEnough");
                        break;
                    case EM_NotEnoughType.OnlyActive:
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NotEnoughCoinsInfo, m_notEnoughId.ToString());
                        break;
                    case EM_NotEnoughType.OnlyShop:
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "1");
                        break;
                }
            }   
        }

        void CallBack_GoldNotEnough()
        {
            // Only Cancel on the shop leads on to the info alert; OK or forgo ends the chain.
            if (m_ControlMgr.m_AlertMgr.V_getLastAlertRetVal == EM_AlertRetVal.Cancel)
            {
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NotEnoughCoinsInfo, m_notEnoughId.ToString());
            }
        }
        void CallBack_GoldNotEnoughAD()
        {
            // Cancel on the video alert falls back to the m_ifShop choice, so ShopAndActive can
            // chain video, shop, then info alert.
            if (m_ControlMgr.m_AlertMgr.V_getLastAlertRetVal == EM_AlertRetVal.Cancel)
            {
                switch ((EM_NotEnoughType)m_ifShop)
                {
                    case EM_NotEnoughType.ShopAndActive:
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "1", this.gameObject, "CallBack_GoldNotEnough");
                        break;
                    case EM_NotEnoughType.OnlyActive:
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NotEnoughCoinsInfo, m_notEnoughId.ToString());
                        break;
                    case EM_NotEnoughType.OnlyShop:
                        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "1");
                        break;
                }
            } 
        }
        #endregion

    }
}
