/*
 * Shows a coin-purchase offer whose buttons, images and hit areas come from a settings entry
 * chosen by the alert parameter. F_ShowAlert stores the entry id, and Start looks the entry up and
 * prepares its artwork. Start then picks the first-shop or regular view and passes the entry's
 * info values to the phone helper as one comma-joined string. The artwork is either already on
 * disk or fetched by three downloads, each of which calls DownFinsh_CallBack. Only the call that
 * brings the counter to three lays out the images and colliders.
 */
using UnityEngine;

public class NotEnoughCoinBox_pre : ViewBase, AlertHandler, EventHandler
{

	//积分显示
	public UILabel[] PointsList;
	public UILabel[] CoinsList;
	public UILabel[] PricesList;

	//商店界面
	public GameObject FirstShopView;
	public GameObject ShopView;

	public BoxCollider[] BtnBox;
	public BoxCollider CloseBox;
	
	public UISprite[] BtnImg;
	public UISprite CloseImg;
	public UISprite backImg;

	public GameObject loadingAnim;


	//if fist use
	private bool m_IfFirstShop;

	private SettingDB.NotEnoughCoinsInfo  m_notEnoughInfo;
	private int m_NotEnoughCoinsId;
	private int m_BtnCount;
	private string m_BackImg = string.Empty;
	private string m_GoToImg = string.Empty;
	private string m_CloseImg = string.Empty;

	// Use this for initialization
	void Start()
	{
		//重新打开DB
		safeUseDB();


		
		//登记消息
		RegisterEventHandle(EM_GAMEEVENT.CheckPay, this);
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
		
		//获取商店信息
		m_notEnoughInfo=m_ControlMgr.m_DBMgr.m_SettingDB.F_GetNotEnoughCoinsByIndex(m_NotEnoughCoinsId);
		// The button count equals the number of info entries. A missing entry gives zero, so no
		// buttons are laid out.
		m_BtnCount = m_notEnoughInfo != null ? m_notEnoughInfo.info.Count : 0;

		// ShowNotEnoughCoinsInfo sets m_IfFirstShop, so it must run before the branch below.
		if (m_notEnoughInfo != null)
		{
			ShowNotEnoughCoinsInfo();
		}
			
		// m_IfFirstShop is only set true when the entry was found, so this branch may dereference
		// it. It needs at least three values in each of points, coins and prices.
		if (m_IfFirstShop)
		{
			// The bool cast uses Unity's object check, so an unassigned or destroyed animation
			// object is skipped.
			if((bool)loadingAnim)
				loadingAnim.SetActive(false);
			FirstShopView.SetActive(true);
			ShopView.SetActive(false);
			PointsList[0].text = "+ " + m_notEnoughInfo.points[0];
			PointsList[1].text = "+ " + m_notEnoughInfo.points[1];
			PointsList[2].text = "+ " + m_notEnoughInfo.points[2];
			// Coins are parsed as int and shown with group separators; for example "12000" becomes
			// "12,000" under a culture that uses commas.
			CoinsList[0].text = int.Parse(m_notEnoughInfo.coins[0]).ToString("n0");
			CoinsList[1].text = int.Parse(m_notEnoughInfo.coins[1]).ToString("n0");
			CoinsList[2].text = int.Parse(m_notEnoughInfo.coins[2]).ToString("n0");
			PricesList[0].text = "$ " + m_notEnoughInfo.prices[0];
			PricesList[1].text = "$ " + m_notEnoughInfo.prices[1];
			PricesList[2].text = "$ " + m_notEnoughInfo.prices[2];
		}	
		else
		{
			FirstShopView.SetActive(false);
			ShopView.SetActive(true);
		}
		
		string sPay = string.Empty;
		if (m_notEnoughInfo != null)
		{
			// Joins the entries with commas and no trailing comma; for example entries a, b and c
			// give "a,b,c".
			for (int i = 0; i < m_BtnCount; i++)
			{
				sPay += m_notEnoughInfo.info[i];
				if (i < m_BtnCount - 1)
				{
					sPay += ",";
				}
			}
		m_ControlMgr.m_PhoneHelper.F_InitShopItem(sPay);
		}

	}


	// Update is called once per frame
	void Update()
	{

	}

	//注册消息
	#region EventHandler implementation
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		//充值完成
		if (EventId == EM_GAMEEVENT.CheckPay)
		{
			OnClickClose();
		}
		else if (EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}

	}
	#endregion

	//关闭
	#region AlertHandler implementation
	public void F_ShowAlert(string Parameter)
	{
		// int.Parse throws on non-numeric input. The id is only read later, in Start.
		m_NotEnoughCoinsId = int.Parse(Parameter);
	}
	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}
	#endregion


	//关闭商店
	private void OnClickClose()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel);
		
		// Releases the atlas images that DownFinsh_CallBack registered under the "active" tag.
		m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("active", true);
	}

	//购买1
	private void OnClickGoto1()
	{
		//提交支付
		m_ControlMgr.m_PhoneHelper.F_BuyItem(m_notEnoughInfo.info[0],10001,"PRODUCT_SKU_AND_USER_ID_AND_DATE", 4);
		//数据统计,记录商品
		m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_event", "CLICK", "BUY", 1L);
	}

	//购买2
	private void OnClickGoto2()
	{
		//提交支付
		m_ControlMgr.m_PhoneHelper.F_BuyItem(m_notEnoughInfo.info[1],10001,"PRODUCT_SKU_AND_USER_ID_AND_DATE", 4);
		//数据统计,记录商品
		m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_event", "CLICK", "BUY", 1L);
	}

	//购买3
	private void OnClickGoto3()
	{
		//提交支付
		m_ControlMgr.m_PhoneHelper.F_BuyItem(m_notEnoughInfo.info[2],10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 4);
		//数据统计,记录商品
		m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_event", "CLICK", "BUY", 1L);
	}

	/// <summary>
	/// Like the three buttons above, this indexes info directly, so it needs at least four entries;
	/// the next handler needs five.
	/// </summary>
	private void OnClickGoto4()
	{
		//提交支付
		m_ControlMgr.m_PhoneHelper.F_BuyItem(m_notEnoughInfo.info[3],10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 4);
		//数据统计,记录商品
		m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_event", "CLICK", "BUY", 1L);
	}

	private void OnClickGoto5()
	{
		//提交支付
		m_ControlMgr.m_PhoneHelper.F_BuyItem(m_notEnoughInfo.info[4],10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 4);
		//数据统计,记录商品
		m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_event", "CLICK", "BUY", 1L);
	}


	/// <summary>
	/// The m_ finsh number.
	/// 图片下载数量记录
	/// </summary>
	private int m_FinshNum;
	//读取不够的钱数据
	private void ShowNotEnoughCoinsInfo()
	{
		// Paths come from the entry id; for example id 7 gives "MoneyNotEnough/7_back.png", with
		// the goto and close images beside it.
		m_BackImg="MoneyNotEnough/"+m_notEnoughInfo.Id+"_back.png";
		m_GoToImg="MoneyNotEnough/"+m_notEnoughInfo.Id+"_goto.png";
		m_CloseImg="MoneyNotEnough/"+m_notEnoughInfo.Id+"_close.png";

		//判断商店图片是否已经存在
		if(m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BackImg))
		{
			// Only the back image is checked. Setting the counter to 3 lets the single direct call
			// below pass the three-count test at once.
			m_FinshNum=3;
			DownFinsh_CallBack(string.Empty);
			m_IfFirstShop=false;
		}
		else
		{
			// First visit: each of the three downloads calls back once, and the third completion
			// reaches the threshold.
			m_IfFirstShop=true;
			m_ControlMgr.m_ResHelper.F_DownLoadFile(m_notEnoughInfo.GotoImgAdd,m_GoToImg,new NetManager.RequestCallbackStringTable(DownFinsh_CallBack));
			m_ControlMgr.m_ResHelper.F_DownLoadFile(m_notEnoughInfo.CloseImgAdd,m_CloseImg,new NetManager.RequestCallbackStringTable(DownFinsh_CallBack));
			m_ControlMgr.m_ResHelper.F_DownLoadFile(m_notEnoughInfo.ActiveImgAdd,m_BackImg,new NetManager.RequestCallbackStringTable(DownFinsh_CallBack));
		}
	}

	
	/// <summary>
	/// 下载结束呼唤回调
	/// </summary>
	/// <param name='xml'>
	/// return string.
	/// </param>
	private void DownFinsh_CallBack(string xml)
	{
		// Counts completions only; the xml argument is not read.
		m_FinshNum++;

		if(m_FinshNum>=3)
		{
			Texture2D tempTex=null;
			
			tempTex=m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_BackImg);
			// Every image here is tagged "active" so that OnClickClose can release them together.
			m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(backImg,m_BackImg,tempTex,"AllPngWH", "active");

			tempTex=m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_GoToImg);
			
			for (int i=0; i<m_BtnCount; i++)
			{
				if (i<BtnImg.Length)
				{
					// The same goto texture goes to each button sprite, up to the smaller of
					// m_BtnCount and BtnImg.Length.
					m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(BtnImg[i],m_GoToImg,tempTex,"AllPngWH", "active");
					BtnImg[i].enabled=true;
				}
			}

			tempTex=m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_CloseImg);
			m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(CloseImg,m_CloseImg,tempTex, "AllPngWH", "active");

			tempTex=null;
			
			for (int i=0; i<m_BtnCount; i++)
			{
				if (i<BtnBox.Length)
				{
					// Each GotoInfo entry packs a position in x,y and a size in z,w. Buttons sit
					// at z -1 and the close collider at z -2.
					BtnBox[i].size = new Vector3(m_notEnoughInfo.GotoInfo[i].z, m_notEnoughInfo.GotoInfo[i].w, 1);
					BtnBox[i].transform.localPosition = new Vector3(m_notEnoughInfo.GotoInfo[i].x, m_notEnoughInfo.GotoInfo[i].y, -1);
					BtnBox[i].gameObject.SetActive(true);
				}
			}
			CloseBox.size = new Vector3(m_notEnoughInfo.CloseInfo.z, m_notEnoughInfo.CloseInfo.w, 1);
			CloseBox.transform.localPosition = new Vector3(m_notEnoughInfo.CloseInfo.x, m_notEnoughInfo.CloseInfo.y, -2);

			// With no loading animation, the method returns here, leaving the back and close
			// sprites disabled.
			if((bool)loadingAnim)
			{
				loadingAnim.SetActive(false);
			}
			else
			{
				return;
			}

			backImg.enabled=true;
			CloseImg.enabled=true;
			
		}
		
	}
}
