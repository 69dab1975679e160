/*
 * Runs the card purchase dialog. It has a before-buy panel offering the three cards in
 * V_CardIndexList, an after-buy panel for collecting the owned card's bonus, and a wait animation
 * shown while an F_GetCard request is pending. Each request goes through the level DB, and its
 * outcome comes back as a GetCardResultt event whose code in Parameter1 decides which panel
 * HandleEventMsg shows next or whether the dialog closes. F_ShowAlert picks the starting point:
 * "1" opens straight on the after-buy panel, and any other value sends a request and waits for the
 * reply.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardInfo_pre : ViewBase,AlertHandler,EventHandler {
	
	public GameObject WaitAnim;

	public GameObject NotEnoughDiam;
	public TweenScale NotEnoughDiamScale;

	public GameObject BeforeBuy;
	public GameObject AfterBuy;

	public UISprite Buy1001;
	public UISprite Buy1002;
	public UISprite Buy1003;

	public BoxCollider Box1001;
	public BoxCollider Box1002;
	public BoxCollider Box1003;

	public GameObject BuyEff1001;
	public GameObject BuyEff1002;
	public GameObject BuyEff1003;

	private int m_NowCard;

	LevelDB.CardInfo m_NowCardInfo = new LevelDB.CardInfo();

	List<int> m_CardList = new List<int>();

	public UISprite CollectCard;
	public UILabel CollectCoins;
	public UILabel CollectDay;

	public UISprite ButtonSprite;
	public BoxCollider BottinBox;

	public GameObject BottunEff;
    

	void Start()
	{
		safeUseDB();

		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		RegisterEventHandle(EM_GAMEEVENT.GetCardResultt, this);
	}
	void Update()
	{

	}
	 
	/// <summary>
	/// EM_GAMEEVENT.GetCardResultt:
	/// 返回卡牌购买结果：
	/// 0:成功
	/// 1:奖励领取成功
	/// 2:反回服务器
	/// </summary>
	/// <param name="EventId"></param>
	/// <param name="Parameter1"></param>
	/// <param name="Parameter2"></param>
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}
		else if (EventId == EM_GAMEEVENT.GetCardResultt)
		{
			// While the opening request is pending, only code 2 is acted on; it ends the wait and
			// shows the before-buy panel, and other codes are ignored.
			if (m_IfAlertWait)
			{
				// Parameter1 must be a boxed int, or the cast throws InvalidCastException.
				if ((int)Parameter1 == 2)
				{
					m_IfAlertWait = false;
					m_IfBeforeBuy = true;


					WaitAnim.SetActive(false);
					InitBeforeBuy();
					BeforeBuy.SetActive(true);
				}
			}
			else if ((int)Parameter1 == 0)
			{
				// Code 0 redraws whichever panel m_IfBeforeBuy marks as current, so a purchase
				// reply refreshes the before-buy buttons.
				WaitAnim.SetActive(false);
				if (m_IfBeforeBuy)
				{
					InitBeforeBuy();
					BeforeBuy.SetActive(true);
				}
				else
				{
					InitAfterBuy();
					AfterBuy.SetActive(true);
				}
			}
			else if ((int)Parameter1 == 1)
			{
				OnClickClose();
			}
			else if ((int)Parameter1 == 2)
			{
				// Code 2 after the wait moves to the after-buy panel. When V_IfCanCollectCard is
				// false, the collect button is greyed and its collider disabled.
				if (m_ControlMgr.m_DBMgr.m_LvDB.V_IfCanCollectCard)
				{
					m_IfBeforeBuy = false;
					InitAfterBuy();
					AfterBuy.SetActive(true);
				}
				else
				{
					m_IfBeforeBuy = false;
					InitAfterBuyNotCollect();
					AfterBuy.SetActive(true);
				}
				WaitAnim.SetActive(false);
			}
		}
	}


	bool m_IfBeforeBuy;

	bool m_IfAlertWait;

	public void F_ShowAlert(string Parameter)
	{
		if (Parameter == "1")
		{
			WaitAnim.SetActive(false);
			m_IfBeforeBuy = false;
			InitAfterBuy();
			AfterBuy.SetActive(true);
		}
		else
		{
			m_IfAlertWait = true;

			// The first argument is 3 here, 0 from the buy buttons and 1 from collect. The reply
			// arrives later as a GetCardResultt event.
			m_ControlMgr.m_DBMgr.m_LvDB.F_GetCard(3, 1001);
		}
		
	}
	public void F_ClosedAlert()
	{
		
	}
	void InitAfterBuy()
	{
		m_NowCard = m_ControlMgr.m_DBMgr.m_LvDB.V_BuyCardId;

		CollectCard.spriteName = m_NowCard.ToString();

		m_NowCardInfo = m_ControlMgr.m_DBMgr.m_LvDB.F_GetCardDic(m_NowCard);

		CollectCoins.text = m_NowCardInfo.Cardbonus.ToString("n0");

		// String 10232 is a format template filled with V_BuyCardDuration.
		CollectDay.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10232), m_ControlMgr.m_DBMgr.m_LvDB.V_BuyCardDuration); 
	}

	void InitAfterBuyNotCollect()
	{
		m_NowCard = m_ControlMgr.m_DBMgr.m_LvDB.V_BuyCardId;

		CollectCard.spriteName = m_NowCard.ToString();

		m_NowCardInfo = m_ControlMgr.m_DBMgr.m_LvDB.F_GetCardDic(m_NowCard);

		CollectCoins.text = m_NowCardInfo.Cardbonus.ToString("n0");

		CollectDay.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10232), m_ControlMgr.m_DBMgr.m_LvDB.V_BuyCardDuration);


		ButtonSprite.spriteName = "Collect2";
		BottinBox.enabled = false;

		BottunEff.SetActive(false);
	}

	void InitBeforeBuy()
	{
		m_CardList = m_ControlMgr.m_DBMgr.m_LvDB.V_CardIndexList;
		m_NowCard = m_ControlMgr.m_DBMgr.m_LvDB.V_BuyCardId;

		// Indexes 0 to 2 of V_CardIndexList must exist. The button state follows the card
		// currently held. With no card (0) or the first card, all three buttons are open. With the
		// second card, the first button shows Collect2 and loses its collider. With the third
		// card, the first two buttons do. A card id matching none of these leaves the buttons as
		// they were.
		if (m_NowCard == 0 || m_NowCard == m_CardList[0])
		{
			Buy1001.spriteName = "Collect1";
			Buy1002.spriteName = "Collect1";
			Buy1003.spriteName = "Collect1";

			Box1001.enabled = true;
			Box1002.enabled = true;
			Box1003.enabled = true;
		}
		else if (m_NowCard == m_CardList[1])
		{
			Buy1001.spriteName = "Collect2";
			BuyEff1001.SetActive(false);

			Buy1002.spriteName = "Collect1";
			Buy1003.spriteName = "Collect1";

			Box1001.enabled = false;
			Box1002.enabled = true;
			Box1003.enabled = true;
		}
		else if (m_NowCard == m_CardList[2])
		{
			Buy1001.spriteName = "Collect2";
			BuyEff1001.SetActive(false);
			Buy1002.spriteName = "Collect2";
			BuyEff1002.SetActive(false);
			Buy1003.spriteName = "Collect1";

			Box1001.enabled = false;
			Box1002.enabled = false;
			Box1003.enabled = true;
		}
	}

	void OnClickClose()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
	}

	void OnClickBuy1()
	{
		m_NowCardInfo = m_ControlMgr.m_DBMgr.m_LvDB.F_GetCardDic(m_CardList[0]);

		// A balance equal to the price is enough; otherwise the not-enough panel opens.
		if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim >= m_NowCardInfo.CardDiam)
		{
			m_ControlMgr.m_DBMgr.m_LvDB.F_GetCard(0, m_CardList[0]);

			BeforeBuy.SetActive(false);

			WaitAnim.SetActive(true);
		}
		else
		{
			// Resetting before enabling restarts the scale tween from its start each time the
			// panel reopens.
			NotEnoughDiamScale.Reset();
			NotEnoughDiamScale.enabled = true;
			NotEnoughDiam.SetActive(true);
		}
	}
	void OnClickBuy2()
	{
		m_NowCardInfo = m_ControlMgr.m_DBMgr.m_LvDB.F_GetCardDic(m_CardList[1]);

		if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim >= m_NowCardInfo.CardDiam)
		{
			m_ControlMgr.m_DBMgr.m_LvDB.F_GetCard(0, m_CardList[1]);

			BeforeBuy.SetActive(false);

			WaitAnim.SetActive(true);
		}
		else
		{
			NotEnoughDiamScale.Reset();
			NotEnoughDiamScale.enabled = true;
			NotEnoughDiam.SetActive(true);
		}
	}
	void OnClickBuy3()
	{
		m_NowCardInfo = m_ControlMgr.m_DBMgr.m_LvDB.F_GetCardDic(m_CardList[2]);

		if (m_ControlMgr.m_DBMgr.m_LvDB.V_GetNowDaim >= m_NowCardInfo.CardDiam)
		{
			m_ControlMgr.m_DBMgr.m_LvDB.F_GetCard(0, m_CardList[2]);

			BeforeBuy.SetActive(false);

			WaitAnim.SetActive(true);
		}
		else
		{
			NotEnoughDiamScale.Reset();
			NotEnoughDiamScale.enabled = true;
			NotEnoughDiam.SetActive(true);
		}
	}

	void OnclickCloseBuyDiam()
	{
		NotEnoughDiam.SetActive(false);
	}
	void OnclickBuyDiam()
	{
		// This dialog is closed before the Shop alert opens with parameter "2".
		OnClickClose();

		m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "2", null, string.Empty, true);
	}
	void OnClickCollect()
	{
		// Collects on the card set by InitAfterBuy or InitAfterBuyNotCollect. A reply of 1 closes
		// the dialog.
		m_ControlMgr.m_DBMgr.m_LvDB.F_GetCard(1, m_NowCard);

		AfterBuy.SetActive(false);

		WaitAnim.SetActive(true);
	}
}
