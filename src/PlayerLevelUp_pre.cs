/*
 * Runs the level-up popup. Start fills the bonus, level and new-bet labels, sets up the Facebook
 * share toggle and spawns a CountLevel_pre animation under LevelUpObj. The bonus button, or
 * closing the alert, either posts a share or starts a Facebook login; otherwise, or later through
 * an EndShare event, it calls EndOpenShop. EndOpenShop branches on the level DB's V_LevelType to
 * close at once, swap to the next-level panel, or arm a 3-second timer that fills the reward
 * panels. OnClickclose then either closes, or grants the rewards and arms a 4-second timer that
 * ends in DelayClose.
 */
using UnityEngine;

// 玩家升级界面
public class PlayerLevelUp_pre : ViewBase, AlertHandler, EventHandler
{
    #region Object
    //升级对象
    public GameObject LevelUpObj;
    //下一个升级对象
    public GameObject NextBonusObj;
    //现在升级对象
    public GameObject NowBonusObj;
    //奖励数量
    public UILabel BonusNum;
    //升级数量
    public UILabel LvNum;
    //下一级奖金
    public UILabel NextBonusNum;
    //现在级奖金
    public UILabel NowBonusNum;
    //下一级称号0标签
    public UILabel NextTitle0;
    //下一级钻石0标签
    public UILabel NextDiam0;
    //下一级Wild标签
    public UILabel NextWild0;
    //下一级Double标签
    public UILabel NextDouble0;
    //下一级Coin标签
    public UILabel NextCoin0;
    //现标题标签
    public UILabel NowTitle0;
    //现钻石标签
    public UILabel NowDiam0;
    //现Wild标签
    public UILabel NowWild0;
    //现Double标签
    public UILabel NowDouble0;
    //现Coin标签
    public UILabel NowCoin0;
    //钻石图片
    public UISprite NowDiamSprite0;
    //Wild图片
    public UISprite NowWildSprite0;
    //Double图片
    public UISprite NowDoubleSprite0;
    //Coin图片
    public UISprite NowCoinSprite0;
    //1
    public GameObject First0;
    //2
    public GameObject Second0;
    //One
    public GameObject One0;
    //Two
    public GameObject Two0;
    //现称号1标签
    public UILabel NowTitle1;
    //现钻石标签
    public UILabel NowDiam1;
    //现Wild标签
    public UILabel NowWild1;
    //现Double标签
    public UILabel NowDouble1;
    //现Coin标签
    public UILabel NowCoin1;
    //钻石图片
    public UISprite NowDiamSprite1;
    //Wild图片
    public UISprite NowWildSprite1;
    //Double图片
    public UISprite NowDoubleSprite1;
    //Coin图片
    public UISprite NowCoinSprite1;
    //1
    public GameObject First1;
    //2
    public GameObject Second1;
    //One
    public GameObject One1;
    //Two
    public GameObject Two1;
    //新下注标签
    public UILabel NewBet;
    //下注数量
    public UILabel BetNUm;
    //FaceBook图片
    public GameObject FaceBookObj;
    //Share标签
    public UISprite ShareObj;
    //分享数量
    public UILabel ShareLab;
    #endregion

    #region Sound
    //升级音效
    public AudioClip LevelSoundEff;
    //音频播放
    AudioSource m_EffSource;
    //关闭音效
    public AudioClip CloseSound;
    #endregion

    #region Prefab
    //升级动画预制体
    public GameObject CountLevelPre;
    //升级动画对象
    GameObject m_CountLevelObj;
    #endregion

    #region StaticVal
    //滞留时间
    float m_DelayCloseTime0 = 3f;
    //滞留时间
    float m_DelayCloseTime = 4f;
    //等级信息
    LevelDB.LevelBonusInfo m_MyInfo;
    //倒计时显示当前状态
    bool m_IfDelayClose0;
    //倒计时显示当前状态
    float m_DelayCloseGo0;
    //倒计时显示当前状态
    bool m_IfDelayClose;
    //倒计时显示当前状态
    float m_DelayCloseGo;
    #endregion

    #region AlertRelevance
    //警告消息处理
    public void F_ShowAlert(string Parameter)
    {
		
    }
    //关闭警告窗口
    public void F_ClosedAlert()
    {
        // Closing the alert takes the same share-or-advance path as the bonus button, with
        // safeUseDB first as in Start.
        safeUseDB();
        OnClickShowBonus();
    }
    #endregion

    #region Function
    // 最后关闭升级界面
    void EndOpenShop()
    {
        // V_LevelType selects the flow: 0 tears the view down now, 1 swaps to the next-level
        // panel, and 2 hides the level-up panel and lets Update show the current reward panel
        // after m_DelayCloseTime0 (3 s). Any other value does nothing and leaves the view open.
        if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_LevelType==0)
        {
            Debuger.Log("1");
            // The close sound plays only when sound effects are not switched off in settings.
            if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != (int)EM_ControlState.close)
            {
                m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
            }
            // m_EffSource stays null when effects were off in Start, hence the check.
            if (m_EffSource != null)
            {
                m_EffSource.Stop();
            }
            // Stops further EscCloseAlert and EndShare events from reaching this view once it is
            // closing.
            UnregisterObjEvent(this);
            // Unlike the other close paths, this one hands "PlayLevelAddCoinAnim" back with the
            // forgo result instead of an empty string.
            m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, "PlayLevelAddCoinAnim", string.Empty);
            // UnityEngine.Object's bool conversion also treats an already destroyed object as
            // absent. The LevelIcon atlas entries are released only together with the animation
            // object.
            if (m_CountLevelObj)
            {
                GameObject.Destroy(m_CountLevelObj.gameObject);
                m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("LevelIcon",false);
            }
            // Sent last so listeners refresh player data after the teardown steps above.
            ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PlayerInfoChange, null, null);
        }
        else if(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_LevelType==1)
        {
            Debuger.Log("2");
            // The same "1" parameter is sent in the type 2 branch.
            ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.LevelUpAddCoinAinm, "1", null);
            // InitNext fills only the next-level title before its panel replaces LevelUpObj.
            InitNext();
            LevelUpObj.SetActive(false);
            NextBonusObj.SetActive(true);
        }
        else if(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_LevelType==2)
        {
            Debuger.Log("3");
            // Arms the 3-second timer polled by Update, which later calls InitNow and shows
            // NowBonusObj.
            m_IfDelayClose0 = true;
            ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.LevelUpAddCoinAinm, "1", null);
            LevelUpObj.SetActive(false);
        }
    }
    //初始化显示现在信息
    void InitNow()
    {
        // Fills two panels from two sources: the "1" controls from V_NextInfo, then the "0"
        // controls from V_NowInfo. m_MyInfo is reused for both, so it ends up holding V_NowInfo,
        // which the type 2 branch of OnClickclose reads for the rewards it grants.
        m_MyInfo = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_NextInfo;
        // String 10065 is a format that takes the title as its argument.
        NowTitle1.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10065) , m_MyInfo.Title.ToString());
        // The switch fills as many reward slots as BagItemType's value, 1 to 4, and hides or
        // shifts the One/Two/First/Second groups to match. Values outside 1..4 leave only the
        // title filled.
        switch (m_MyInfo.BagItemType)
        {
            case 1:
                // Only the first value is parsed as an integer and grouped with "n0", e.g. "25000"
                // becomes "25,000" under a comma-grouping culture. A non-numeric value throws
                // FormatException. Later values are shown as stored.
                NowDiam1.text = int.Parse(m_MyInfo.BagItemListValue[0]).ToString("n0");
                NowDiamSprite1.spriteName = m_MyInfo.BagItemList[0].ToString();
                NowDiamSprite1.MakePixelPerfect();
                // Offsets are added to the current position rather than set absolutely: One moves
                // 60 right and 66 down.
                One1.transform.localPosition = new Vector3(One1.transform.localPosition.x + 60, One1.transform.localPosition.y - 66, One1.transform.localPosition.z);
                Two1.SetActive(false);
                Second1.SetActive(false);
                break;
            case 2:
                NowDiam1.text = int.Parse(m_MyInfo.BagItemListValue[0]).ToString("n0");
                NowDiamSprite1.spriteName = m_MyInfo.BagItemList[0].ToString();
                NowDiamSprite1.MakePixelPerfect();
                NowWild1.text = m_MyInfo.BagItemListValue[1];
                NowWildSprite1.spriteName = m_MyInfo.BagItemList[1].ToString();
                NowWildSprite1.MakePixelPerfect();
                // With two items, First drops 66 units and the Second group is hidden.
                First1.transform.localPosition = new Vector3(First1.transform.localPosition.x, First1.transform.localPosition.y - 66, First1.transform.localPosition.z);
                Second1.SetActive(false);
                break;
            case 3:
                NowDiam1.text = int.Parse(m_MyInfo.BagItemListValue[0]).ToString("n0");
                NowDiamSprite1.spriteName = m_MyInfo.BagItemList[0].ToString();
                NowDiamSprite1.MakePixelPerfect();
                // Three items skip the Wild slot: index 1 goes to Double and index 2 to Coin.
                NowDouble1.text = m_MyInfo.BagItemListValue[1];
                NowDoubleSprite1.spriteName = m_MyInfo.BagItemList[1].ToString();
                NowDoubleSprite1.MakePixelPerfect();
                NowCoin1.text = m_MyInfo.BagItemListValue[2];
                NowCoinSprite1.spriteName = m_MyInfo.BagItemList[2].ToString();
                NowCoinSprite1.MakePixelPerfect();
                // One moves 60 right only, and Two is hidden.
                One1.transform.localPosition = new Vector3(One1.transform.localPosition.x + 60, One1.transform.localPosition.y, One1.transform.localPosition.z);
                Two1.SetActive(false);
                break;
            case 4:
                // Four items fill every slot with no layout change.
                NowDiam1.text = int.Parse(m_MyInfo.BagItemListValue[0]).ToString("n0");
                NowDiamSprite1.spriteName = m_MyInfo.BagItemList[0].ToString();
                NowDiamSprite1.MakePixelPerfect();
                NowWild1.text = m_MyInfo.BagItemListValue[1];
                NowWildSprite1.spriteName = m_MyInfo.BagItemList[1].ToString();
                NowWildSprite1.MakePixelPerfect();
                NowDouble1.text = m_MyInfo.BagItemListValue[2];
                NowDoubleSprite1.spriteName = m_MyInfo.BagItemList[2].ToString();
                NowDoubleSprite1.MakePixelPerfect();
                NowCoin1.text = m_MyInfo.BagItemListValue[3];
                NowCoinSprite1.spriteName = m_MyInfo.BagItemList[3].ToString();
                NowCoinSprite1.MakePixelPerfect();
                break;
            default:
                break;
        }
        // Same slot rules as above, now applied to the "0" controls with V_NowInfo data.
        m_MyInfo = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_NowInfo;
        NowTitle0.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10065) , m_MyInfo.Title.ToString());
        switch (m_MyInfo.BagItemType)
        {
            case 1:
                NowDiam0.text = int.Parse(m_MyInfo.BagItemListValue[0]).ToString("n0");
                NowDiamSprite0.spriteName = m_MyInfo.BagItemList[0].ToString();
                NowDiamSprite0.MakePixelPerfect();
                One0.transform.localPosition = new Vector3(One0.transform.localPosition.x + 60, One0.transform.localPosition.y - 66, One0.transform.localPosition.z);
                Two0.SetActive(false);
                Second0.SetActive(false);
                break;
            case 2:
                NowDiam0.text = int.Parse(m_MyInfo.BagItemListValue[0]).ToString("n0");
                NowDiamSprite0.spriteName = m_MyInfo.BagItemList[0].ToString();
                NowDiamSprite0.MakePixelPerfect();
                NowWild0.text = m_MyInfo.BagItemListValue[1];
                NowWildSprite0.spriteName = m_MyInfo.BagItemList[1].ToString();
                NowWildSprite0.MakePixelPerfect();
                First0.transform.localPosition = new Vector3(First0.transform.localPosition.x, First0.transform.localPosition.y - 66, First0.transform.localPosition.z);
                Second0.SetActive(false);
                break;
            case 3:
                NowDiam0.text = int.Parse(m_MyInfo.BagItemListValue[0]).ToString("n0");
                NowDiamSprite0.spriteName = m_MyInfo.BagItemList[0].ToString();
                NowDiamSprite0.MakePixelPerfect();
                NowDouble0.text = m_MyInfo.BagItemListValue[1];
                NowDoubleSprite0.spriteName = m_MyInfo.BagItemList[1].ToString();
                NowDoubleSprite0.MakePixelPerfect();
                NowCoin0.text = m_MyInfo.BagItemListValue[2];
                NowCoinSprite0.spriteName = m_MyInfo.BagItemList[2].ToString();
                NowCoinSprite0.MakePixelPerfect();
                One0.transform.localPosition = new Vector3(One0.transform.localPosition.x + 60, One0.transform.localPosition.y, One0.transform.localPosition.z);
                Two0.SetActive(false);
                break;
            case 4:
                NowDiam0.text = int.Parse(m_MyInfo.BagItemListValue[0]).ToString("n0");
                NowDiamSprite0.spriteName = m_MyInfo.BagItemList[0].ToString();
                NowDiamSprite0.MakePixelPerfect();
                NowWild0.text = m_MyInfo.BagItemListValue[1];
                NowWildSprite0.spriteName = m_MyInfo.BagItemList[1].ToString();
                NowWildSprite0.MakePixelPerfect();
                NowDouble0.text = m_MyInfo.BagItemListValue[2];
                NowDoubleSprite0.spriteName = m_MyInfo.BagItemList[2].ToString();
                NowDoubleSprite0.MakePixelPerfect();
                NowCoin0.text = m_MyInfo.BagItemListValue[3];
                NowCoinSprite0.spriteName = m_MyInfo.BagItemList[3].ToString();
                NowCoinSprite0.MakePixelPerfect();
                break;
            default:
                break;
        }
    }
    //初始化显示下级信息
    void InitNext()
    {
        // Reassigns m_MyInfo to V_NextInfo and writes only the title.
        m_MyInfo = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_NextInfo;
        NextTitle0.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10065), m_MyInfo.Title.ToString());
    }
    //关闭升级界面
    void OnClickclose()
    {
        // Type 1 closes at once. Type 2 grants the rewards held in m_MyInfo and arms the 4-second
        // m_DelayCloseTime timer that ends in DelayClose. Other types do nothing.
        if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_LevelType == 1)
        {
            if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != (int)EM_ControlState.close)
            {
                m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
            }
            if (m_EffSource != null)
            {
                m_EffSource.Stop();
            }
            UnregisterObjEvent(this);
            // Same teardown steps as DelayClose.
            m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
			if (m_CountLevelObj)
			{
				GameObject.Destroy(m_CountLevelObj.gameObject);
				m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("LevelIcon",false);
			}
			ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PlayerInfoChange, null, null);
        }
        else if(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_LevelType==2)
        {
            // Arms Update's 4-second timer that ends in DelayClose.
            m_IfDelayClose = true;
            NowBonusObj.SetActive(false);
            // Coins travel in the event, while diamonds and props are written through the level
            // DB.
            ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnlyAddCoinAdmin, m_MyInfo.Coin, true);
            ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_ChangePlayerDiam(m_MyInfo.Diam);
            // The diamond effect event fires only for a positive diamond grant.
            if(m_MyInfo.Diam>0)
            {
                ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropCoinDiamEff, 3, null);
            }
            // Prop id 1001 receives the Wild amount and 1002 the Double amount. GetBuyPropResult
            // with 0 follows so listeners pick up the new counts.
            ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_SetmPropNum(1001, m_MyInfo.Wild);
            ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.F_SetmPropNum(1002, m_MyInfo.Double);
            ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetBuyPropResult, 0, null);
        }
    }
    //关闭升级界面
    void DelayClose()
    {
        // Final teardown after the type 2 timer, matching the type 1 branch of OnClickclose.
        if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != (int)EM_ControlState.close)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }
        if (m_EffSource != null)
        {
            m_EffSource.Stop();
        }
        UnregisterObjEvent(this);
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
        if (m_CountLevelObj)
        {
            GameObject.Destroy(m_CountLevelObj.gameObject);
            m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("LevelIcon",false);
        }
        ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PlayerInfoChange, null, null);
    }
    //显示奖金和进度
    void OnClickShowBonus()
    {
        // ShareObj's enabled flag doubles as the share checkbox flipped by OnClickShare. When
        // logged in with sharing on, this posts the level-up feed and records a tracking hit, and
        // advancing comes later from an EndShare event carrying 1. When logged out with sharing
        // on, it only starts a Facebook login. With sharing off, it advances at once.
        if(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
        {
            if(ShareObj.enabled)
            {
                // The third F_SendFeed argument is true only when V_FbShare is not "0".
                if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_FbShare != "0")
                {
                    ViewBase.m_ControlMgr.m_FbHelper.F_SendFeed(EM_ShareStyle.LevelUp, false, true);
                }
                else
                {
                    ViewBase.m_ControlMgr.m_FbHelper.F_SendFeed(EM_ShareStyle.LevelUp, false, false);
                }
                m_ControlMgr.m_PhoneHelper.GetSocialTrack("fb", "share", "socil_share_lvlup");
            }
            else
            {
                EndOpenShop();
            }
        }
        else
        {
            if(ShareObj.enabled)
            {
                // Only the login is started here; this branch does not advance the view.
                ViewBase.m_ControlMgr.m_FbHelper.FB_CallFBLogin(null);
            }
            else
            {
                EndOpenShop();
            }
        }
    }

    // 玩家是否分享
    private void OnClickShare()
    {
        // Flips the checkbox that OnClickShowBonus reads.
        if (ShareObj.enabled)
        {
            ShareObj.enabled = false;
        }
        else
        {
            ShareObj.enabled = true;
        }


    }
    #endregion

    #region Start/Update
    // Use this for initialization
    void Start()
    {
        safeUseDB();
        // The returned source is kept so the close paths can stop the clip. It stays null when
        // effects are off.
        if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != (int)EM_ControlState.close)
        {
            m_EffSource = ViewBase.m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(LevelSoundEff,false);
        }
        // Every close path removes these handlers with UnregisterObjEvent.
        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);
        RegisterEventHandle(EM_GAMEEVENT.EndShare, this);
        ShowBonusNum();
		showNewBetInfo();
        // FaceBookObj is activated in both branches. Any value other than "0" must parse as an
        // integer for the label, e.g. "500" fills string 10136 as "500".
        if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_FbShare != "0")
        {
            FaceBookObj.SetActive(true);
            if(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
            {
                // The share toggle starts on only when logged in.
                ShareObj.enabled = true;
            }
            else
            {
                ShareObj.enabled = false;
            }
            ShareLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10136), (int.Parse(ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_FbShare)).ToString("n0"));
        }
        else
        {
            FaceBookObj.SetActive(true);
            if (ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_IsFbLogin)
            {
                ShareObj.enabled = true;
            }
            else
            {
                ShareObj.enabled = false;
            }
            // When V_FbShare is "0", FaceBookObj moves 200 units right and the label uses string
            // 10137 with no arguments.
            FaceBookObj.transform.localPosition = new Vector3(FaceBookObj.transform.localPosition.x + 200, FaceBookObj.transform.localPosition.y, FaceBookObj.transform.localPosition.z);
            ShareLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10137));
        }
        ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetAllPreferential();
        InstantiateCountLevel(); 
    }

    void Update()
    {
        // Two independent timers. Each adds frame time until it passes its limit, then clears its
        // flag, resets its counter and fires once. At 60 fps the 4-second one fires after about
        // 241 frames.
        if (m_IfDelayClose)
        {
            m_DelayCloseGo += Time.deltaTime;
            if (m_DelayCloseGo > m_DelayCloseTime)
            {
                m_IfDelayClose = false;
                m_DelayCloseGo = 0;
                DelayClose();
            }
        }
        // The 3-second timer from EndOpenShop's type 2 branch fills both reward panels, then shows
        // NowBonusObj.
        if (m_IfDelayClose0)
        {
            m_DelayCloseGo0 += Time.deltaTime;
            if (m_DelayCloseGo0 > m_DelayCloseTime0)
            {
                m_IfDelayClose0 = false;
                m_DelayCloseGo0 = 0;
                InitNow();
                NowBonusObj.SetActive(true);
            }
        }
    }

    //获得奖励数量
    void ShowBonusNum()
    {
        // String 10285 takes the bonus grouped with "n0", while LvNum shows the plain level.
        BonusNum.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10285),
                        ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_LvUpGetBonus.ToString("n0"));
        LvNum.text =  ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_Level.ToString();
    }
    //接受消息
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        // EscCloseAlert is received but does nothing here.
        if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
        }
        else if(EventId==EM_GAMEEVENT.EndShare)
        { 
            // Parameter1 must be a boxed int, or the cast throws InvalidCastException. Only the
            // value 1 advances the flow.
            if((int)Parameter1==1)
            {
                EndOpenShop();
            }
        }
    }
    private void InstantiateCountLevel()
    {
        // The level log supplies every argument passed to InitCountLevel.
        LevelDB.LevelUpLog myLog = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_LevelLog;
        m_CountLevelObj = (GameObject)Instantiate(CountLevelPre);
        m_CountLevelObj.name = "CountLevel";
        // Parenting under LevelUpObj means hiding that panel also hides the animation.
        // m_CountLevelObj keeps the instance so the close paths can destroy it.
        m_CountLevelObj.transform.parent = LevelUpObj.transform;
        m_CountLevelObj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        m_CountLevelObj.transform.localPosition = new Vector3(0, -63, 0);
        CountLevel_pre CountLevelObj = m_CountLevelObj.GetComponent<CountLevel_pre>();
        // Without a CountLevel_pre component the instance is shown uninitialized.
        if (CountLevelObj != null)
        {
            CountLevelObj.InitCountLevel(myLog.MyLevel, myLog.LeftLevel, myLog.RightLevel, myLog.LeftName, myLog.RightName, myLog.NextLevelExp, myLog.NextLevelBonus,myLog.NextLevelBet,true); 
        }
    }
    //显示新下注
    void showNewBetInfo()
    {
        // A positive V_NewBet fills string 10050 with the value, and zero or a negative value
        // hides both labels.
        float betNum = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_NewBet;
        if(betNum>0)
        {
            BetNUm.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10050), betNum);
        }
        else
        {
            NewBet.enabled = false;
            BetNUm.enabled = false;
        }
    }
    #endregion
}
