using System;
using UnityEngine;

/// <summary>
/// One promotion (alert ActiveInfo; the parameter is the activity's place, as
/// SettingDB.F_GetActiveByIndex takes it, or -1 for the first-purchase offer, the activity of type
/// FirstPay on the background that SettingDB turns daily among three): its pictures, which the
/// lobby downloads to active/&lt;id&gt;_back/_goto/_close.png,
/// its buttons where the activity places them, and its countdown. Goto acts by the activity's
/// button type as ActivityWindow_pre acts by a card's type (EM_ActicityWinType), or opens the
/// activity's link, and closes with OK. Close and Escape close with Cancel, on which the lobby goes
/// on to its next promotion.
/// </summary>
public class ActiveInfo_pre : ViewBase, AlertHandler, EventHandler
{
	public UISprite BackImg;
	public UISprite GotoImg;
	public UISprite CloseImg;
	public BoxCollider GotoBox;
	public BoxCollider CloseBox;
	public UILabel CountDown;

	private string m_Parameter = string.Empty;
	private SettingDB.ActivityInfo m_Info;

	void Start()
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		int index;
		if (int.TryParse(m_Parameter, out index) && index >= 0)
		{
			m_Info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveByIndex(index);
		}
		for (int i = 0; index == -1 && i < m_ControlMgr.m_DBMgr.m_SettingDB.V_ActivityInfoNum; i++)
		{
			if (m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveByIndex(i).type == (int)EM_ActiveType.FirstPay)
			{
				m_Info = m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveByIndex(i);
			}
		}
		if (m_Info == null)
		{
			return;
		}
		if (index == -1)
		{
			BackImg.spriteName = "FirstBuy" + m_ControlMgr.m_DBMgr.m_SettingDB.GetFirstBackGround();
		}
		else
		{
			ShowImg(BackImg, "_back.png");
		}
		ShowImg(GotoImg, "_goto.png");
		ShowImg(CloseImg, "_close.png");
		GotoBox.size = new Vector3(m_Info.GotoInfo.z, m_Info.GotoInfo.w, 1);
		GotoBox.transform.localPosition = new Vector3(m_Info.GotoInfo.x, m_Info.GotoInfo.y, -1);
		CloseBox.size = new Vector3(m_Info.CloseInfo.z, m_Info.CloseInfo.w, 1);
		CloseBox.transform.localPosition = new Vector3(m_Info.CloseInfo.x, m_Info.CloseInfo.y, -2);
		// 99999,99999 marks an activity without a countdown.
		CountDown.enabled = m_Info.TimePos.x != 99999;
		CountDown.transform.localPosition = new Vector3(m_Info.TimePos.x, m_Info.TimePos.y, -1);
	}

	// The activity's holders count CountTime down; the window shows it.
	void Update()
	{
		if (m_Info != null && m_Info.CountTime > 0)
		{
			TimeSpan time = new TimeSpan(0, 0, m_Info.CountTime);
			CountDown.text = string.Format("{0:00}:{1:00}:{2:00}", time.Days * 24 + time.Hours, time.Minutes, time.Seconds);
		}
	}

	public void F_ShowAlert(string Parameter)
	{
		m_Parameter = Parameter;
	}

	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}
	}

	private void ShowImg(UISprite Sprite, string Name)
	{
		string path = "active/" + m_Info.Id + Name;
		if (m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(path))
		{
			Texture2D tex = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(path);
			m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(Sprite, path, tex, "AllPngWH", "active");
		}
	}

	private void OnClickGoto()
	{
		if (m_Info != null)
		{
			switch (m_Info.BtnType)
			{
			case 1:
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.VipInfo, string.Empty, null, string.Empty, true);
				break;
			case 2:
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns2, "0", null, string.Empty, true);
				break;
			case 3:
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Card, "0", null, string.Empty, true);
				break;
			case 5:
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Fund, "0", null, string.Empty, true);
				break;
			case 6:
				m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "0", null, string.Empty, true);
				break;
			case 7:
				m_ControlMgr.m_PhoneHelper.F_InitShopItem(m_Info.Pid);
				m_ControlMgr.m_PhoneHelper.F_BuyItem(m_Info.Pid, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 888888);
				break;
			case 8:
				m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnClickMissionInWindow, m_Info.info, null);
				break;
			default:
				if (m_Info.GotoUrl != string.Empty)
				{
					Application.OpenURL(m_Info.GotoUrl);
				}
				break;
			}
		}
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.OK);
	}

	private void OnClickClose()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel);
	}
}
