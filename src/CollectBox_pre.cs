/*
 * Drives a timed coin bonus button. It counts elapsed seconds into the shared pay record and turns
 * them into collectable parts, a countdown, five progress segments and a button sprite. A click
 * either sends a collect request or opens a bonus dialog, and m_notBtn pauses refreshes until a
 * CollectOk or CollectNotOk event, or the dialog's CloseDayBonus callback, releases it. CollectOk
 * also switches between normal mode and the m_IfEngBonus end mode and awards coins; novice tip
 * calls happen only while the third novice tip setting is 0.
 */
using System;
using UnityEngine;

/// <summary>
/// 每日奖励领取界面
/// </summary>
public class CollectBox_pre : ViewBase, EventHandler
{
    /// <summary>
    /// Swapped by the refresh: TimeObjs1 is shown in end mode, TimeObjs2 when normal progress is
    /// full.
    /// </summary>
    public GameObject TimeObjs1;
    public GameObject TimeObjs2;
	public UISprite Collect;
	/// <summary>
	/// Five progress segments; ShowDayImg lights one per 0.2 of m_TimeSlider when the array holds
	/// exactly five, while both Check methods set indices 0 to 4 directly.
	/// </summary>
	public GameObject[] TimeObjs;
	public UILabel ContionNum;
	public UILabel ContionNum2;
    public UILabel ContionNum3;
    public UILabel BuyMegaSpinNum;
    public UILabel BuyMegaSpinPrice;
	public AudioClip GetCollectAudioClip;
	/// <summary>
	/// True when a click collects; false sends the click to the shop instead.
	/// </summary>
	private bool m_IfCollect;
	public BoxCollider GetBonus;
	public NoviceTipsScence_pre NoviceTipsScr;
	/// <summary>
	/// Set when a click advanced the novice tip, so the later OK-delay tip follows only that.
	/// </summary>
	private bool m_ifNoviceTipsScr;
    /// <summary>
    /// 每日领取奖励信息
    /// </summary>
	private LevelDB.PlayerPay m_PayInfo;
	private int m_CanGetGold;
	private int m_NextGetGold;
	/// <summary>
	/// Seconds left in the current interval, from 1 to m_PayInterval for a positive interval.
	/// </summary>
	private int m_NextPassTime;
	private string m_CoolStr = string.Empty;
    /// <summary>
    /// 可以领取的部分
    /// </summary>
	private int m_GetPart;
    /// <summary>
    /// 所有部分
    /// </summary>
	private int m_AllPart;
	private float m_PassTime;
	private float m_TimeSlider;
	/// <summary>
	/// Stays false until the first CollectOk, so the timer and display do not run before then.
	/// </summary>
	private bool m_IsRecvInfo;
	/// <summary>
	/// True while a request or dialog is pending; Update then skips refreshes.
	/// </summary>
	private bool m_notBtn;
	private string m_Collect = "Collect";
	private string m_NotCollect = "NotCollect";
	public GameObject EffPre;
	public GameObject EffObj;
	/// <summary>
	/// End mode, set by CollectOk with 1 or 2 and cleared by 0.
	/// </summary>
	private bool m_IfEngBonus;
	
	private void Start()
	{
		base.RegisterEventHandle(EM_GAMEEVENT.CollectOk, this);
		base.RegisterEventHandle(EM_GAMEEVENT.CollectNotOk, this);
		base.RegisterEventHandle(EM_GAMEEVENT.CheckDayBonus, this);
		this.m_PayInfo = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay;
	}

	public void F_NoviceError()
	{
		// Shows the collect tip unless the button is collectable and progress is below 0.8.
		if (!this.m_IfCollect)
		{
			this.NoviceTipsScr.OnClickCollectBonus();
		}
		else if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress >= 0.8)
		{
			this.NoviceTipsScr.OnClickCollectBonus();
		}
	}

	private void Update()
	{
		// Adds one second to the record per elapsed second, carrying the remainder, and refreshes
		// unless a request is pending.
		if (this.m_IsRecvInfo && this.m_PayInfo != null)
		{
			this.m_PassTime += Time.deltaTime;
			if (this.m_PassTime >= 1f)
			{
				this.m_PassTime -= 1f;
				this.m_PayInfo.m_PassTime++;
				if (!this.m_notBtn)
				{
					this.ShowDayImg();
				}
			}
		}
		if (!this.m_notBtn)
		{
			this.ShowCanCollectAnim();
		}
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.CollectOk)
		{
			// Parameter1 is unboxed as int, so any other type throws InvalidCastException.
			int num = (int)Parameter1;
			if (num == 1 || num == 2)
			{
				this.m_IfEngBonus = true;
				if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_IfNoviceTipsThird == 0)
				{
					this.NoviceTipsScr.OnClickCollectNot();
				}
			}
			else if (num == 0)
			{
				// The award is m_GetPay; zero or less awards nothing but still leaves end mode.
				if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_GetPay > 0)
				{
					Debuger.Log("OnlyAddCoinAdmin4");
					ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_GetPay, false);
					this.GetCollectPayAudio();
					this.CreatEff();
				}
				this.m_IfEngBonus = false;
			}
			if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_IfNoviceTipsThird == 0 && this.m_ifNoviceTipsScr)
			{
				this.NoviceTipsScr.OnClickCollectOKDelay();
			}
			// Every CollectOk outcome starts the timer and re-enables the button.
			this.m_IsRecvInfo = true;
			this.ShowDayImg();
			this.m_notBtn = false;
		}
		else if (EventId == EM_GAMEEVENT.CollectNotOk)
		{
			// CollectNotOk only re-enables the button; the timer state is left as it was.
			if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_IfNoviceTipsThird == 0)
			{
				this.NoviceTipsScr.OnClickCollectNot();
			}
			this.m_notBtn = false;
		}
	}

	private void AlphaEnd()
	{
	}

	private void CreatEff()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.EffPre) as GameObject;
		gameObject.name = "CoinsEff";
		gameObject.transform.parent = base.transform.parent;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		gameObject.transform.localPosition = new Vector3(-70f, 300f, -1f);
	}

	private void OnClick()
	{
		// A non-collectable click opens the shop and returns before the bonus tracking at the end.
		if (!this.m_IfCollect)
		{
			ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "0", null, string.Empty, true);
			ViewBase.m_ControlMgr.m_PhoneHelper.GetEventTrack("click_shop", "CLICK", "UI", 1L);
			return;
		}
		if (this.m_IsRecvInfo)
		{
			if (this.EffObj.activeSelf)
			{
				this.EffObj.SetActive(false);
			}
			// Each of the three branches disables the button and sets m_notBtn until a reply or
			// the dialog closes.
			if (this.m_IfEngBonus)
			{
				this.m_IfCollect = false;
				this.Collect.spriteName = this.m_NotCollect;
				this.m_notBtn = true;
				ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns, "1", base.gameObject, "CloseDayBonus", true);
			}
			else if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress == 1f || (float)((this.m_GetPart >= this.m_AllPart) ? this.m_AllPart : this.m_GetPart) * 0.2f + ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress >= 1f)
			{
				// Reached when progress is already 1, or when the ready parts, capped at
				// m_AllPart, would fill it at 0.2 each: at progress 0.6 with 2 of 3 parts ready,
				// 0.6 + 0.4 = 1.0 opens the dialog, while 1 ready part gives 0.8 and takes the
				// request branch.
				this.m_IfCollect = false;
				this.Collect.spriteName = this.m_NotCollect;
				this.m_notBtn = true;
				ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns, string.Empty, base.gameObject, "CloseDayBonus", true);
				if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_IfNoviceTipsThird == 0)
				{
					this.NoviceTipsScr.OnClickCollect();
					this.m_ifNoviceTipsScr = true;
				}
			}
			else
			{
				// Sends the collect request; CollectOk or CollectNotOk later releases m_notBtn.
				this.m_IfCollect = false;
				this.Collect.spriteName = this.m_NotCollect;
				if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_IfNoviceTipsThird == 0)
				{
					this.NoviceTipsScr.OnClickCollect();
					this.m_ifNoviceTipsScr = true;
				}
				this.m_notBtn = true;
				ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_GetUserCollect(1);
			}
		}
		ViewBase.m_ControlMgr.m_PhoneHelper.GetEventTrack("click_bonus", "CLICK", "UI", 1L);
	}

	/// <summary>
	/// Named as the callback of the DayBouns alerts opened in OnClick.
	/// </summary>
	private void CloseDayBonus()
	{
		if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_IfNoviceTipsThird == 0 && this.m_ifNoviceTipsScr)
		{
			this.NoviceTipsScr.OnClickCollectOKDelay();
		}
		// Cancel restarts the timer with a fresh refresh; any other result makes the button
		// collectable again, with the NotCollect sprite in end mode.
		if (ViewBase.m_ControlMgr.m_AlertMgr.V_getLastAlertRetVal == EM_AlertRetVal.Cancel)
		{
			this.m_IsRecvInfo = true;
			this.ShowDayImg();
			this.m_notBtn = false;
		}
		else
		{
			this.m_IfCollect = true;
			if (this.m_IfEngBonus)
			{
				this.Collect.spriteName = this.m_NotCollect;
			}
			else
			{
				this.Collect.spriteName = this.m_Collect;
			}
			this.m_notBtn = false;
		}
	}

	private void ShowDayImg()
	{
		if (this.m_IfEngBonus)
		{
			this.CheckCanGetInfoEnd();
		}
		else
		{
			this.CheckCanGetInfo();
		}
		// No ready part makes the button inactive; end mode sets m_GetPart to 1, so there it is
		// always collectable.
		if (this.m_GetPart == 0)
		{
			this.m_IfCollect = false;
			this.Collect.spriteName = this.m_NotCollect;
		}
		else
		{
			this.m_IfCollect = true;
			if (this.m_IfEngBonus)
			{
				this.Collect.spriteName = this.m_NotCollect;
			}
			else
			{
				this.Collect.spriteName = this.m_Collect;
			}
		}
		if (this.m_NextPassTime > 0)
		{
			// TimeSpan.Hours runs 0 to 23, so whole days are dropped; 3500 seconds gives 00:58:20.
			TimeSpan timeSpan = new TimeSpan(0, 0, this.m_NextPassTime);
			this.m_CoolStr = string.Format("{0:00}:{1:00}:{2:00}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		}
		if (this.TimeObjs.Length == 5)
		{
			// For example, 0.65 lights the first three segments, and 1 or more lights all five.
			if (this.m_TimeSlider < 0.2f)
			{
				this.TimeObjs[0].SetActive(false);
				this.TimeObjs[1].SetActive(false);
				this.TimeObjs[2].SetActive(false);
				this.TimeObjs[3].SetActive(false);
				this.TimeObjs[4].SetActive(false);
			}
			else if (this.m_TimeSlider >= 0.2f && this.m_TimeSlider < 0.4f)
			{
				this.TimeObjs[0].SetActive(true);
				this.TimeObjs[1].SetActive(false);
				this.TimeObjs[2].SetActive(false);
				this.TimeObjs[3].SetActive(false);
				this.TimeObjs[4].SetActive(false);
			}
			else if (this.m_TimeSlider >= 0.4f && this.m_TimeSlider < 0.6f)
			{
				this.TimeObjs[0].SetActive(true);
				this.TimeObjs[1].SetActive(true);
				this.TimeObjs[2].SetActive(false);
				this.TimeObjs[3].SetActive(false);
				this.TimeObjs[4].SetActive(false);
			}
			else if (this.m_TimeSlider >= 0.6f && this.m_TimeSlider < 0.8f)
			{
				this.TimeObjs[0].SetActive(true);
				this.TimeObjs[1].SetActive(true);
				this.TimeObjs[2].SetActive(true);
				this.TimeObjs[3].SetActive(false);
				this.TimeObjs[4].SetActive(false);
			}
			else if (this.m_TimeSlider >= 0.8f && this.m_TimeSlider < 1f)
			{
				this.TimeObjs[0].SetActive(true);
				this.TimeObjs[1].SetActive(true);
				this.TimeObjs[2].SetActive(true);
				this.TimeObjs[3].SetActive(true);
				this.TimeObjs[4].SetActive(false);
			}
			else if (this.m_TimeSlider >= 1f)
			{
				this.TimeObjs[0].SetActive(true);
				this.TimeObjs[1].SetActive(true);
				this.TimeObjs[2].SetActive(true);
				this.TimeObjs[3].SetActive(true);
				this.TimeObjs[4].SetActive(true);
			}
		}
	}

	/// <summary>
	/// End mode refresh: one part of one, every segment lit, progress written as 1 into the shared
	/// record, and the countdown taken to the next interval boundary.
	/// </summary>
	private void CheckCanGetInfoEnd()
	{
        TimeObjs1.SetActive(true);
        TimeObjs2.SetActive(false);
        this.ContionNum.enabled = true;
        this.ContionNum2.enabled = true;
        this.m_GetPart = 1;
        this.m_AllPart = 1;
        if (!this.EffObj.activeSelf)
        {
            this.EffObj.SetActive(true);
        }
        this.ContionNum.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10214), this.m_CoolStr);
        this.ContionNum2.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10215));
        this.TimeObjs[0].SetActive(true);
        this.TimeObjs[1].SetActive(true);
        this.TimeObjs[2].SetActive(true);
        this.TimeObjs[3].SetActive(true);
        this.TimeObjs[4].SetActive(true);
        ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress = 1f;
        this.m_NextPassTime = this.m_PayInfo.m_PayInterval - this.m_PayInfo.m_PassTime % this.m_PayInfo.m_PayInterval;
        this.m_TimeSlider = 1f;
	}

	private void CheckCanGetInfo()
	{
		this.ContionNum.enabled = true;
		this.ContionNum2.enabled = true;
		this.BuyMegaSpinNum.enabled = false;
		this.BuyMegaSpinPrice.enabled = false;
		// Integer division: with m_PassTime 7300 and an interval of 3600, m_GetPart is 2 and
		// m_NextPassTime becomes 3600 - 100 = 3500.
		this.m_GetPart = this.m_PayInfo.m_PassTime / this.m_PayInfo.m_PayInterval;
		this.m_AllPart = this.m_PayInfo.m_coolPayTime / this.m_PayInfo.m_PayInterval;
		// The same full-progress test as OnClick, so the label and the click action agree.
		if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress == 1f || (float)((this.m_GetPart >= this.m_AllPart) ? this.m_AllPart : this.m_GetPart) * 0.2f + ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress >= 1f)
		{
			this.TimeObjs1.SetActive(false);
			this.TimeObjs2.SetActive(true);
			if (!this.EffObj.activeSelf)
			{
				this.EffObj.SetActive(true);
			}
			// Pays every part: m_AllPart times m_PartPay, truncated to int.
			this.m_CanGetGold = (int)((float)this.m_AllPart * this.m_PayInfo.m_PartPay);
			this.ContionNum.enabled = false;
			this.TimeObjs[0].SetActive(true);
			this.TimeObjs[1].SetActive(true);
			this.TimeObjs[2].SetActive(true);
			this.TimeObjs[3].SetActive(true);
			this.TimeObjs[4].SetActive(true);
			// Writing 1 into the shared record keeps this branch chosen on later refreshes, since
			// the test checks m_Progress == 1 first.
			ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress = 1f;
            this.ContionNum3.text = ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10135);
		}
		else if (this.m_GetPart >= this.m_AllPart)
		{
			// All parts are ready but progress is not full, so the capped amount is shown.
			if (!this.EffObj.activeSelf)
			{
				this.EffObj.SetActive(true);
			}
			this.m_CanGetGold = (int)((float)this.m_AllPart * this.m_PayInfo.m_PartPay);
			this.ContionNum.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10034), this.m_CanGetGold.ToString("n0"));
			this.ContionNum2.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(60025));
		}
		else
		{
			// Ready parts are paid at m_PartPay each; the next part would add one more m_PartPay.
			this.m_CanGetGold = (int)((float)this.m_GetPart * this.m_PayInfo.m_PartPay);
			this.m_NextGetGold = (int)this.m_PayInfo.m_PartPay;
			// The label depends on whether progress is at least 0.8, no part is ready yet, or some
			// parts are ready.
			if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress >= 0.8f)
			{
				this.ContionNum.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10033), this.m_CoolStr);
                this.ContionNum2.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10134));
			}
			else if (this.m_GetPart == 0)
			{
				this.ContionNum.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10033), this.m_CoolStr);
                this.ContionNum2.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10285), this.m_NextGetGold.ToString("n0"));
			}
			else
			{
				this.ContionNum.text = string.Format(ViewBase.m_ControlMgr.m_DBMgr.F_GetStrById(10001), this.m_NextGetGold.ToString("n0"), this.m_CoolStr);
			}
		}
		this.m_NextPassTime = this.m_PayInfo.m_PayInterval - this.m_PayInfo.m_PassTime % this.m_PayInfo.m_PayInterval;
		// The segments follow stored progress, not the count of ready parts.
		this.m_TimeSlider = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerPay.m_Progress;
	}

	private void GetCollectPayAudio()
	{
		ViewBase.m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(this.GetCollectAudioClip, false);
	}

	private void ShowCanCollectAnim()
	{
	}
}
