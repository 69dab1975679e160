using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Opens the alert windows one at a time: F_ShowAlert creates the window class that serves the
/// style (an AlertHandler) and hands it the parameter before its Start; an alert asked for while
/// another is open waits its turn. F_SetAlertRetVal, called by the open window, closes it,
/// remembers the value and calls the caller's callback on its object by name. An errInfo alert
/// shows the error table's "title^body" of its id in the message box.
/// </summary>
public class AlertMgr
{
	private class AlertInfo
	{
		public EM_AlertStyle Style;
		public string Parameter;
		public GameObject CallBackObj;
		public string CallBackFun;
		public GameObject Window;
	}

	/// <summary>
	/// The window class of each style. A style not listed is served by the class named
	/// "&lt;style&gt;_pre" when there is one (the windows later parts add), else by the plain
	/// message box with the style's name and the parameter.
	/// </summary>
	private static readonly Dictionary<EM_AlertStyle, string> m_WindowDic = new Dictionary<EM_AlertStyle, string>
	{
		{ EM_AlertStyle.MessageBox, "MessageBox_pre" },
		{ EM_AlertStyle.errInfo, "MessageBox_pre" },
		{ EM_AlertStyle.topRankInfo, "Top100_pre" },
		{ EM_AlertStyle.AboutUs, "AboutUs_pre" },
		{ EM_AlertStyle.Setting, "SettingGame_pre" },
		{ EM_AlertStyle.GoToRate, "GoToRate_pre" },
		{ EM_AlertStyle.InBox, "InBoxInfo_pre" },
		{ EM_AlertStyle.RaceEndIsWin, "EndHasBonus_pre" },
		{ EM_AlertStyle.RaceEndOnly, "OnlyEndRace_pre" },
		{ EM_AlertStyle.ContactUs, "ContactUs_pre" },
		{ EM_AlertStyle.NewVersionUpdate, "NeedUpdateVer_pre" },
		{ EM_AlertStyle.PlayerLvUp, "PlayerLevelUp_pre" },
		{ EM_AlertStyle.OpenNewMission, "UnLockNewMission_pre" },
		{ EM_AlertStyle.BigWinEff, "BigWinNew_pre" },
		{ EM_AlertStyle.MageWinEff, "BigWinNew_pre" },
		{ EM_AlertStyle.SurperWinEff, "BigWinNew_pre" },
		{ EM_AlertStyle.FreeSpinEnd, "FreeSpinEnd_pre" },
		{ EM_AlertStyle.LoadingAnim, "LoadingAnim_pre" },
		{ EM_AlertStyle.Shop, "Shop_pre" },
		{ EM_AlertStyle.InviteFriend, "InviteSystem_pre" },
		{ EM_AlertStyle.Quit, "QuitConfirm_pre" },
		{ EM_AlertStyle.VipInfo, "VipShowInfo_pre" },
		{ EM_AlertStyle.NotEnoughCoinsInfo, "NotEnoughCoinBox_pre" },
		{ EM_AlertStyle.FreeBet, "FreeBet_pre" },
		{ EM_AlertStyle.NotEnoughCoinsAd, "MoneyNotEnoughAd_pre" },
		{ EM_AlertStyle.GiftsSystem, "GiftSystem_pre" },
		{ EM_AlertStyle.SendGift, "GiftSystem_pre" },
		{ EM_AlertStyle.Respin, "ReSpinStart_pre" },
		{ EM_AlertStyle.BackToLobby, "BackToLobby_pre" },
		{ EM_AlertStyle.SelectFreeSpin, "FreeSpinSelect_pre" },
		{ EM_AlertStyle.Card, "CardInfo_pre" },
		{ EM_AlertStyle.WelcomeNovice, "Welcome_pre" },
		{ EM_AlertStyle.PropTips, "PropTips_pre" },
		{ EM_AlertStyle.LockProp, "LockProp_pre" },
		{ EM_AlertStyle.MiniGameStart, "MiniGameStart_pre" },
		{ EM_AlertStyle.TurntableScattar, "TurntableScattar_pre" },
		{ EM_AlertStyle.BeforeBigWinEff, "BeforeBigWin_pre" },
		{ EM_AlertStyle.RateUsGifts, "RateUsGift_pre" },
		{ EM_AlertStyle.DayBouns2, "DayBouns_pre" }
	};

	private List<AlertInfo> m_WaitList = new List<AlertInfo>();
	private AlertInfo m_NowAlert;
	private AlertInfo m_AfterAlert;
	private EM_AlertRetVal m_LastRetVal = EM_AlertRetVal.OK;
	private GameObject m_Root;

	public EM_AlertRetVal V_getLastAlertRetVal
	{
		get { return m_LastRetVal; }
	}

	/// <summary>
	/// Opens the window of the style with the parameter; CallBackFun is called on CallBackObj by
	/// name when it closes. The last flag is passed by the callers and changes nothing here.
	/// </summary>
	public void F_ShowAlert(EM_AlertStyle Style, string Parameter = "", GameObject CallBackObj = null, string CallBackFun = "", bool Flag = false)
	{
		AlertInfo info = new AlertInfo();
		info.Style = Style;
		info.Parameter = Parameter;
		info.CallBackObj = CallBackObj;
		info.CallBackFun = CallBackFun;
		m_WaitList.Add(info);
		if (!F_IsHasAlert())
		{
			ShowNext();
		}
	}

	public bool F_IsHasAlert()
	{
		return m_NowAlert != null && m_NowAlert.Window != null;
	}

	/// <summary>
	/// Closes the open window with its value. With AnimFun set, AnimFun is called on the callback
	/// object now and the callback waits for F_AfterSetAlertRetVal (the coin animation's end).
	/// </summary>
	public void F_SetAlertRetVal(EM_AlertRetVal RetVal, string AnimFun = "", string Info = "")
	{
		AlertInfo info = m_NowAlert;
		m_NowAlert = null;
		m_LastRetVal = RetVal;
		if (info == null)
		{
			return;
		}
		if (info.Window != null)
		{
			UnityEngine.Object.Destroy(info.Window);
		}
		if (!string.IsNullOrEmpty(AnimFun) && info.CallBackObj != null)
		{
			m_AfterAlert = info;
			info.CallBackObj.SendMessage(AnimFun, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			CallBack(info);
		}
		if (!F_IsHasAlert())
		{
			ShowNext();
		}
	}

	/// <summary>
	/// Calls the callback that F_SetAlertRetVal held back, with this value.
	/// </summary>
	public void F_AfterSetAlertRetVal(EM_AlertRetVal RetVal)
	{
		m_LastRetVal = RetVal;
		AlertInfo info = m_AfterAlert;
		m_AfterAlert = null;
		if (info != null)
		{
			CallBack(info);
		}
	}

	/// <summary>
	/// Sets how dark the open window's back is.
	/// </summary>
	public void F_SetAlertBackAlpha(float Alpha)
	{
		if (F_IsHasAlert())
		{
			m_NowAlert.Window.transform.Find("AlertBack").GetComponent<UISprite>().alpha = Alpha;
		}
	}

	/// <summary>
	/// Shows a short tip with the text at (PosX, PosY) for a few seconds.
	/// </summary>
	public void F_ShowPopTipsWindow(EM_TipsStyle Style, string Info, int Flag, int PosX, int PosY)
	{
		GameObject tip = new GameObject(Style.ToString());
		tip.transform.parent = F_GetRoot().transform;
		tip.transform.localPosition = new Vector3(PosX, PosY, 0);
		tip.AddComponent<UILabel>().text = Info;
		UnityEngine.Object.Destroy(tip, 3f);
	}

	/// <summary>
	/// Closes every alert before the scene changes: the waiting ones are dropped and the open one
	/// closes itself through its F_ClosedAlert.
	/// </summary>
	public void F_CloseAllAlert()
	{
		m_WaitList.Clear();
		if (!F_IsHasAlert())
		{
			return;
		}
		AlertInfo info = m_NowAlert;
		info.Window.SendMessage("F_ClosedAlert", SendMessageOptions.DontRequireReceiver);
		m_WaitList.Clear();
		if (m_NowAlert == info)
		{
			m_NowAlert = null;
			UnityEngine.Object.Destroy(info.Window);
		}
	}

	private void ShowNext()
	{
		m_NowAlert = null;
		if (m_WaitList.Count == 0)
		{
			return;
		}
		AlertInfo info = m_WaitList[0];
		m_WaitList.RemoveAt(0);

		string parameter = info.Parameter;
		Type window = F_GetWindowType(info.Style);
		if (info.Style == EM_AlertStyle.errInfo)
		{
			parameter = ViewBase.m_ControlMgr.m_DBMgr.m_StringConfig.F_GetErrStrById(int.Parse(info.Parameter));
		}
		else if (window == null)
		{
			window = F_GetWindowType(EM_AlertStyle.MessageBox);
			parameter = Regex.Replace(info.Style.ToString(), "(\\B[A-Z])", " $1") + "^" + info.Parameter;
		}

		info.Window = new GameObject(info.Style.ToString());
		info.Window.transform.parent = F_GetRoot().transform;
		GameObject back = new GameObject("AlertBack");
		back.transform.parent = info.Window.transform;
		back.AddComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.5f);
		m_NowAlert = info;
		AlertHandler handler = (AlertHandler)info.Window.AddComponent(window);
		handler.F_ShowAlert(parameter);
	}

	private static Type F_GetWindowType(EM_AlertStyle Style)
	{
		string name;
		if (!m_WindowDic.TryGetValue(Style, out name))
		{
			name = Style + "_pre";
		}
		Type window = typeof(AlertMgr).Assembly.GetType(name);
		return window != null && typeof(AlertHandler).IsAssignableFrom(window) ? window : null;
	}

	private void CallBack(AlertInfo Info)
	{
		if (Info.CallBackObj != null && !string.IsNullOrEmpty(Info.CallBackFun))
		{
			Info.CallBackObj.SendMessage(Info.CallBackFun, SendMessageOptions.DontRequireReceiver);
		}
	}

	// The windows sit under one object of the current scene, made again after a scene change.
	private GameObject F_GetRoot()
	{
		if (m_Root == null)
		{
			m_Root = new GameObject("Alert");
		}
		return m_Root;
	}
}
