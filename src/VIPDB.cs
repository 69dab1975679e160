/*
 * Holds the player's VIP status as display-ready strings. F_GetVipInfo posts getPlayerRank, and
 * VipInfo_CallBack parses the XML reply into one shared VIPInfo and then sends VipInfoOk, which
 * GameView answers by redrawing the VIP level. The DataBase overrides do nothing.
 */
using UnityEngine;
using System.Xml;
using System;
using System.Globalization;

public class VIPDB : DataBase
{

	/// <summary>
	/// One instance for the object's lifetime; replies overwrite its fields in place, so holders of
	/// V_VipInfo see new values.
	/// </summary>
	private VIPInfo m_VipInfo = new VIPInfo();

	private XmlDocument m_xmlDoc = new XmlDocument();


	//--------------------------------------------------------------------------
	public VIPDB ()
	{

	}

	//--------------------------------------------------------------------------
	public override void F_InitData ()
	{
	}

	//--------------------------------------------------------------------------
	protected override void CheckAllDataReal ()
	{
	}

	//--------------------------------------------------------------------------
	public override void F_GetGameDataFromServer ()
	{
	}

	//--------------------------------------------------------------------------
	public override void F_ReSetData ()
	{
	}

	public VIPInfo V_VipInfo
	{ 
		get
		{ 
			return m_VipInfo;
		} 
	}

	public void F_GetVipInfo ()
	{
		NetManager.RequestCallbackStringTable cb = new NetManager.RequestCallbackStringTable (VipInfo_CallBack);

		m_ControlMgr.m_WebHelper.F_PostInfoGetResult ("getPlayerRank",
			null,
			cb,
			true);

	}

	public void VipInfo_CallBack (string xml)
	{
		// With no resolver, LoadXml does not fetch external entities or DTDs named in the reply.
		m_xmlDoc.XmlResolver = null;
		m_xmlDoc.LoadXml (xml);

		// The path is relative to the document, so it matches only a root element named vip; if
		// several nodes match, the last one wins.
		XmlNodeList xmlNodeList = m_xmlDoc.SelectNodes ("vip");

		if (xmlNodeList != null) {

			int i;

			int rounded = 0;

			float parsed = 0.0f;

			for (i = 0; i < xmlNodeList.Count; i++) {

				m_VipInfo.Lv = int.Parse (xmlNodeList [i].Attributes ["vipid"].Value);
				// vipvalue and nextvip are comma lists: exp, three fractions shown as percentages,
				// then an optional weekly amount and an optional fraction; the first four entries
				// are required.
				if (m_VipInfo.Lv >= 0) {
					// When F_CtrlsInfo(4) is true, each reply with a non-negative level also
					// triggers F_GetUserDayBonusNew2.
					if (m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsInfo (4)) {
						m_ControlMgr.m_DBMgr.m_LvDB.F_GetUserDayBonusNew2 ();
					}
					// Example: 1200,0.25,0.5,1,5000,0.25 gives NowExp 1200, Discount 25%, AddExp
					// 50%, RaceReward 100%, WeekReward 5,000 and MedaSpin 25%; the int cast
					// truncates toward zero.
					string[] vipvalue = xmlNodeList [i].Attributes ["vipvalue"].Value.Split (',');
					m_VipInfo.NowExp = long.Parse (vipvalue [0]);
					// A fraction that fails to parse leaves that field's previous text in place.
					if (float.TryParse (vipvalue [1], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						parsed *= 100.0f;		
						rounded = (int)parsed;	
						m_VipInfo.Discount = rounded.ToString () + "%";
					}
					if (float.TryParse (vipvalue [2], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						parsed *= 100.0f;
						rounded = (int)parsed;
						m_VipInfo.AddExp = rounded.ToString () + "%";
					}
					if (float.TryParse (vipvalue [3], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						parsed *= 100.0f;
						rounded = (int)parsed;
						m_VipInfo.RaceReward = rounded.ToString () + "%";
					}
					// The weekly amount is not scaled by 100, only formatted with the current
					// culture's separators.
					if (vipvalue.Length > 4 && float.TryParse (vipvalue [4], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						rounded = (int)parsed;
						m_VipInfo.WeekReward = rounded.ToString ("n0");
					}
					if (vipvalue.Length > 5 && float.TryParse (vipvalue [5], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						parsed *= 100.0f;
						rounded = (int)parsed;
						m_VipInfo.MedaSpin = rounded.ToString () + "%";
					}
					//next
					string[] nextvip = xmlNodeList [i].Attributes ["nextvip"].Value.Split (',');
					m_VipInfo.NextExp = long.Parse (nextvip [0]);
					if (float.TryParse (nextvip [1], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						parsed *= 100.0f;		
						rounded = (int)parsed;	
						m_VipInfo.NextDiscount = rounded.ToString () + "%";
					}
					if (float.TryParse (nextvip [2], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						parsed *= 100.0f;
						rounded = (int)parsed;
						m_VipInfo.NextAddExp = rounded.ToString () + "%";
					}
					if (float.TryParse (nextvip [3], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						parsed *= 100.0f;
						rounded = (int)parsed;
						m_VipInfo.NextRaceReward = rounded.ToString () + "%";
					}
					if (nextvip.Length > 4 && float.TryParse (nextvip [4], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						rounded = (int)parsed;
						m_VipInfo.NextWeekReward = rounded.ToString ("n0");
					}
					if (nextvip.Length > 5 && float.TryParse (nextvip [5], NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
						parsed *= 100.0f;
						rounded = (int)parsed;
						m_VipInfo.NextMedaSpin = rounded.ToString () + "%";
					}

					// vipadd and isvip are optional; when absent, ShopAddExp and isLvUp keep their
					// previous values.
					if (xmlNodeList [i].Attributes ["vipadd"] != null) {
						m_VipInfo.ShopAddExp = xmlNodeList [i].Attributes ["vipadd"].Value;
					}

					if (xmlNodeList [i].Attributes ["isvip"] != null) {
						m_VipInfo.isLvUp = xmlNodeList [i].Attributes ["isvip"].Value == "1";
					}
				} else {
					// A negative level resets the exp and reward fields to 0 or -, but Lv stays
					// negative and ShopAddExp and isLvUp are not touched.
					m_VipInfo.NowExp = 0;
					m_VipInfo.NextExp = 0;
					m_VipInfo.Discount = "-";
					m_VipInfo.NextDiscount = "-";
					m_VipInfo.AddExp = "-";
					m_VipInfo.NextAddExp = "-";
					m_VipInfo.RaceReward = "-";
					m_VipInfo.NextRaceReward = "-";
					m_VipInfo.WeekReward = "-";
					m_VipInfo.NextWeekReward = "-";
					m_VipInfo.MedaSpin = "-";
					m_VipInfo.NextMedaSpin = "-";
				}
			}
		}

		// Sent after every reply that loads without an exception, even when no vip node matched.
		m_ControlMgr.m_EventMgr.SendEvent (
			EM_GAMEEVENT.VipInfoOk);

	}



	//----------------
	public class VIPInfo
	{
		public long NowExp;

		public long NextExp;

		/// <summary>
		/// -1 means no level yet; ShowVipInfo shows it as 0.
		/// </summary>
		public int Lv = -1;

		/// <summary>
		/// These fields hold text ready to show; - is the placeholder before a reply and for
		/// negative levels.
		/// </summary>
		public string Discount = "-";

		public string NextDiscount = "-";

		public string AddExp = "-";

		public string NextAddExp = "-";

		public string RaceReward = "-";

		public string NextRaceReward = "-";

		public string WeekReward = "-";

		public string NextWeekReward = "-";

		public string MedaSpin = "-";

		public string NextMedaSpin = "-";

		public bool isLvUp = false;

		public string ShopAddExp = string.Empty; 
	}
}
