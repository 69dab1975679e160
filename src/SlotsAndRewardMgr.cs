/*
 * Builds the bonus and jackpot decorations on the slot screen from the current slots data, then
 * reacts to race, hot-symbol and respin events while the screen runs. Start calls safeUseDB before
 * any m_ControlMgr access. It turns on one panel from ObjLists and creates bar prefabs under
 * DiamondPlane. The diamond-style bars exclude each other through an else-if chain, while the
 * jackpot, title and dragons bars are chosen by separate checks and can stack. Later,
 * HandleEventMsg slides the panel with MovePanelTween, shows the hot symbol, and creates, updates
 * or destroys the respin bar along with its sound, using m_RespinBarScr as shared state.
 */
using UnityEngine;
using System.Globalization;

public class SlotsAndRewardMgr : ViewBase, EventHandler {

    public Transform BGDown;
    public TweenPosition MovePanelTween;
    public Transform RewardFatherTf;
    public Transform DiamondPlaneFather;
    public GameObject BgTitlePre;
    public GameObject DiamondPlane;
    public GameObject DiamondPre;
    public GameObject TellersPre;
    public GameObject GeniesPre;
    public GameObject HattersPre;
    public GameObject WalletPre;
    public GameObject JackPotPre;
    public GameObject DragonsPre;
    public GameObject RespinBar;
    public GameObject IndiaImgPre;

    public GameObject AllJackPotPre;
    public GameObject OneJackPotPre;
    /// <summary>
    /// While m_ifDelayRace is true, a RaceOpenValue event is not applied at once; it only sets
    /// m_ifDelayRacePanel. Update clears m_ifDelayRace once the elapsed time passes
    /// m_DelayRaceTime.
    /// </summary>
    private float m_DelayRaceTime = 1f;
    private bool m_ifDelayRace = false;
    private float m_DelayRaceTimeGo = 0f;

    private float m_DelayRacePanelTime = 0.6f;
    /// <summary>
    /// Marks a race panel change that HandleEventMsg put off because m_ifDelayRace was set.
    /// </summary>
    private bool m_ifDelayRacePanel = false;
    private float m_DelayRacePanelTimeGo = 0f;
    public GameObject SymbolObj;
    public HotSymbol_pre SymbolScr;
    public GameObject[] ObjLists;
    /// <summary>
    /// HandleEventMsg uses this reference to tell whether a respin bar is present. Both respin init
    /// methods set it, and a Respin event with Parameter1 0 clears it.
    /// </summary>
    RespinBar_pre m_RespinBarScr;
    /// <summary>
    /// The clip is loaded once and then reused. m_RespinSource is the source the sound manager
    /// returns, kept so StopRespinSound can stop it later.
    /// </summary>
    AudioClip m_RespinAudio;
    AudioSource m_RespinSource;
    
    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.RaceOpenValue, this);
        RegisterEventHandle(EM_GAMEEVENT.HotSymbol, this);
        RegisterEventHandle(EM_GAMEEVENT.Respin, this); 
        
        // V_SlotPanel is cast to int and used as an index into ObjLists. A value outside the array
        // throws, and the rest of Start does not run.
        ObjLists[(int)m_ControlMgr.m_DBMgr.m_slotsDB.V_SlotPanel].SetActive(true);  
        //DiamondBar
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DiamondBarName == "DiamondBar")
        {
            // V_DiamondBarName picks at most one bar from this chain. TellersBar and ArcticBar
            // share the same prefab and setup, and a name that matches nothing builds no bar.
            InitDiamondBar();
        }
        //TellersBar
        else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DiamondBarName == "TellersBar" || m_ControlMgr.m_DBMgr.m_slotsDB.V_DiamondBarName == "ArcticBar")
        {
            InitTellersBar();
        }
        //WalletBar
        else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DiamondBarName == "WalletBar")
        {
            InitWalletBar();
        }
        //GeniesBar
        else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DiamondBarName == "GeniesBar")
        {
            InitGeniesBar();
        }
        //Hatters
        else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DiamondBarName == "HattersBar")
        {
            InitHattersBar();
        }
        //JackPotBar
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_JackPotBarName == "JackPotBar")
        {
            // The checks from here on are independent, so a jackpot bar, title, single or all
            // jackpot, dragons bar and respin bar can all appear together under DiamondPlane.
            InitJackPotBar();
        }
        //BgTitleBar
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BgTitle != string.Empty)
        {
            InitBgTitle();
        }
        //OneJackPot
        if(m_ControlMgr.m_DBMgr.m_slotsDB.V_OneJackPotName == "OneJackPot")
        {
            InitOneJackPot();
        }
        //AllJackPot
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_ALLjackPotName == "ALLjackPot")
        {
            InitAllJackPot();
        }
        //DragonsBar
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_DragonsBarName == "DragonsBar")
        {
            InitDragonsBar();
        }
        //ReSpinBar
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.IfRespin)
        { 
            // The bar is built here only when V_Respin is "0". The respin sound is still loaded
            // and played for any mission with IfRespin set.
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Respin == "0")
            {
                InitReSpinBarFromScence();
            }
            initRespinSound();
            PlayRespinSound();
        }
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_addIconBgDown != string.Empty)
        {
            // V_addIconBgDown is parsed with the invariant culture, so "12.5" reads the same in
            // any locale. The value is subtracted from y, so "40" moves BGDown from y 0 to -40.
            // Text that does not parse throws a FormatException.
            BGDown.localPosition = new Vector3(BGDown.localPosition.x, BGDown.localPosition.y - float.Parse(m_ControlMgr.m_DBMgr.m_slotsDB.V_addIconBgDown, CultureInfo.InvariantCulture), BGDown.localPosition.z);
        }
    }

    void Update()
    {
        if (m_ifDelayRace)
        {
            // The delay is counted in frame time, and the check is strictly greater than. With
            // m_DelayRaceTime at 1, the flag clears on the first frame after more than one second
            // has passed.
            m_DelayRaceTimeGo += Time.deltaTime;
            if (m_DelayRaceTimeGo > m_DelayRaceTime)
            {
                m_ifDelayRace = false;
                m_DelayRaceTimeGo = 0f;
            }
        }
        if (m_ifDelayRacePanel)
        {
            m_DelayRaceTimeGo += Time.deltaTime;
            if (m_DelayRacePanelTimeGo > m_DelayRacePanelTime)
            {
                m_ifDelayRacePanel = false;
                m_DelayRacePanelTimeGo = 0f;
                ChangeSlotsPanel();
            }
        }
    }

    /// <summary>
    /// Each bar builder follows the same pattern: instantiate the prefab, name it, parent it under
    /// DiamondPlane, and set a fixed local position. Setting transform.parent keeps the world
    /// transform, so localScale is reset to 1 afterwards. If the prefab has no matching component,
    /// the init call is skipped.
    /// </summary>
    void InitDiamondBar()
    {
        GameObject go = (GameObject)Instantiate(DiamondPre);
        go.name = "DiamondBar";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(0, -235, -20);
        go.transform.localScale = new Vector3(1, 1, 1);
        DiamondBar_pre DiamondBarScr = go.GetComponent<DiamondBar_pre>();
        if (DiamondBarScr != null)
        {
            DiamondBarScr.InitDiamond();
        }
    }

    void InitTellersBar()
    {
        GameObject go = (GameObject)Instantiate(TellersPre);
        go.name = "TellersBar";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(508, -100, -20);
        go.transform.localScale = new Vector3(1, 1, 1);
        DiamondBar_pre DiamondBarScr = go.GetComponent<DiamondBar_pre>();
        if (DiamondBarScr != null)
        {
            DiamondBarScr.InitTellers();
        }
    }

    void InitHattersBar()
    {
        GameObject go = (GameObject)Instantiate(HattersPre);
        go.name = "Hatters";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(484, -77, -20);
        go.transform.localScale = new Vector3(1, 1, 1);
        DiamondBar_pre DiamondBarScr = go.GetComponent<DiamondBar_pre>();
        if (DiamondBarScr != null)
        {
            DiamondBarScr.InitGenies();
        }
    }

    void InitGeniesBar()
    {
        GameObject go = (GameObject)Instantiate(GeniesPre);
        go.name = "GeniesBar";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(508, -100, -20);
        go.transform.localScale = new Vector3(1, 1, 1);
        DiamondBar_pre DiamondBarScr = go.GetComponent<DiamondBar_pre>();
        if (DiamondBarScr != null)
        {
            DiamondBarScr.InitGenies();
        }
    }
    void InitWalletBar()
    {
        GameObject go = (GameObject)Instantiate(WalletPre);
        go.name = "WallerBar";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(0, -224, -20);
        go.transform.localScale = new Vector3(1, 1, 1);
        DiamondBar_pre DiamondBarScr = go.GetComponent<DiamondBar_pre>();
        if (DiamondBarScr != null)
        {
            DiamondBarScr.InitWallet();
        }
    }

    void InitJackPotBar()
    {
        GameObject go = (GameObject)Instantiate(JackPotPre);
        go.name = "JackPotBar";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(0, -569, -19.5f);
        go.transform.localScale = new Vector3(1, 1, 1);
        JackPotBar_pre JackPotBarScr = go.GetComponent<JackPotBar_pre>();
        if (JackPotBarScr != null)
        {
            JackPotBarScr.InitJackPot();
        }
    }

    /// <summary>
    /// Moves RewardFatherTf down to y -21 and scales it to 0.9. InitOneJackPot and InitAllJackPot
    /// set the same values, so running more than one of them gives the same result. This title gets
    /// no component init.
    /// </summary>
    void InitBgTitle()
    {
        RewardFatherTf.localPosition = new Vector3(0, -21, 0);
        RewardFatherTf.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        GameObject go = (GameObject)Instantiate(BgTitlePre);
        go.name = "BgTitleObj";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localPosition = new Vector3(0, 35, -18);
       
    }

    void InitOneJackPot()
    {
        RewardFatherTf.localPosition = new Vector3(0, -21, 0);
        RewardFatherTf.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        GameObject go = (GameObject)Instantiate(OneJackPotPre);
        go.name = "OneJackPot";
        go.transform.parent = DiamondPlaneFather;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(0, 35, -18);
        OneJackPotBar_pre OneJackPotScr = go.GetComponent<OneJackPotBar_pre>();
        if (OneJackPotScr != null)
        {
            OneJackPotScr.InitOneJackPot();
        }
    }

    void InitAllJackPot()
    {
        RewardFatherTf.localPosition = new Vector3(0, -21, 0);
        RewardFatherTf.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        GameObject go = (GameObject)Instantiate(AllJackPotPre);
        go.name = "AllJackPot";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(0, 35, -18);
        // Also places the IndiaImgUp image at y 71, just above the all-jackpot bar at y 35.
        InitIndiaImg();
        go.transform.localScale = new Vector3(1, 1, 1);
        AllJackPot_pre AllJackPotOne = go.GetComponent<AllJackPot_pre>();
        if (AllJackPotOne != null)
        {
            AllJackPotOne.LabelInit();
        }
    }
    void InitDragonsBar()
    {
        GameObject go = (GameObject)Instantiate(DragonsPre);
        go.name = "DragonsBar";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        DragonsBar_pre DragonsScr = go.GetComponent<DragonsBar_pre>();
        if (DragonsScr != null)
        {
            DragonsScr.InitDragons();
        }
    }

    /// <summary>
    /// The two respin builders create the same bar at y 334. They differ only in which
    /// RespinBar_pre init they call: this one from Start, and InitReSpinBarFromGame from a Respin
    /// event.
    /// </summary>
    void InitReSpinBarFromScence()
    {
        GameObject go = (GameObject)Instantiate(RespinBar);
        go.name = "RespinBar";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(0, 334, -20);
        go.transform.localScale = new Vector3(1, 1, 1);
        m_RespinBarScr = go.GetComponent<RespinBar_pre>();
        if (m_RespinBarScr != null)
        {
            m_RespinBarScr.InitRespinBarFromScence();
        }
    }
    void InitReSpinBarFromGame()
    {
        GameObject go = (GameObject)Instantiate(RespinBar);
        go.name = "RespinBar";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(0, 334, -20);
        go.transform.localScale = new Vector3(1, 1, 1);
        m_RespinBarScr = go.GetComponent<RespinBar_pre>();
        if (m_RespinBarScr != null)
        {
            m_RespinBarScr.InitReSpinBarFromGame();
        }
    }


    void InitIndiaImg()
    {
        GameObject go = (GameObject)Instantiate(IndiaImgPre);
        go.name = "IndiaImgUp";
        go.transform.parent = DiamondPlane.transform;
        go.transform.localPosition = new Vector3(0, 71, -18);
        go.transform.localScale = new Vector3(1, 1, 1);
    }
    void ChangeReSpinBarFromGame()
    {
        if (m_RespinBarScr != null)
        {
            m_RespinBarScr.ChangeReSpinBarFromGame();
        }
    }

    /// <summary>
    /// Parameter1 is unboxed to int in the Respin branch, so it must carry a boxed int there, or
    /// the cast throws InvalidCastException.
    /// </summary>
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.RaceOpenValue)
        {
            if (!m_ifDelayRace)
            {
                ChangeSlotsPanel();
            }
            else
            {
                m_ifDelayRacePanel = true;
            }
          }
        else if (EventId == EM_GAMEEVENT.HotSymbol)
        {
            // The first HotSymbol event turns the symbol on and initialises it. Later events only
            // call ShowSymbol on the object that is already active.
            if (!SymbolObj.activeSelf)
            {
                SymbolObj.SetActive(true);
                SymbolScr.InitSymbol();
            }
            else if (SymbolObj.activeSelf)
            {
                SymbolScr.ShowSymbol();
            }
        }
        else if (EventId == EM_GAMEEVENT.Respin)
        {   
            // Parameter1 1 starts a respin. The bar and the alert are created only when V_Respin
            // is "0" and no bar exists yet, so repeated events do not create duplicates. The sound
            // restarts on every such event.
            if ((int)Parameter1 == 1)
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_Respin == "0" && m_RespinBarScr == null)
                {
                    InitReSpinBarFromGame();
                    m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Respin, "0", null, string.Empty, true);
                }
                initRespinSound();
                PlayRespinSound();
            }
            else if ((int)Parameter1 == 0)
            {
                // Parameter1 0 ends a respin: it stops the sound, destroys the bar and clears the
                // reference, so a later value of 1 builds a new bar.
                StopRespinSound();
                if (m_RespinBarScr != null)
                {
                    Destroy(m_RespinBarScr.gameObject);
                }
                m_RespinBarScr = null;
            }
            else if ((int)Parameter1 == 2)
            {
                // Parameter1 2 updates the bar that exists. The Unity bool check is also false for
                // a bar that has already been destroyed.
                if (m_RespinBarScr)
                {
                    ChangeReSpinBarFromGame();
                } 
            }
        }
    }

    void ChangeSlotsPanel()
    {
        // When IsOpenRace is true, the tween plays forward; otherwise it plays in reverse, so the
        // panel position follows the race state.
        if (m_ControlMgr.m_DBMgr.m_RaceDB.V_IsOpenRace)
        {
            MovePanelTween.Play(true);
        }
        else
        {
            MovePanelTween.Play(false);
        }
    }

    void initRespinSound()
    {
        // The clip is looked up in the resource pack named after the current mission, under
        // "ReSpin". When the lookup returns null, m_RespinAudio stays null and the next call tries
        // again.
        string _uri = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        if (!m_RespinAudio)
        {
            if (m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(_uri, "ReSpin") != null)
            {
                m_RespinAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(_uri, "ReSpin");
            }
            else
            {
                m_RespinAudio = null;
            }
        }
    }
    void PlayRespinSound()
    {
        // Nothing plays when the effect setting is 0. Any earlier respin source is stopped first,
        // so repeated start events do not stack sounds.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            StopRespinSound();
            m_RespinSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_RespinAudio, true);
        }
    }
    void StopRespinSound()
    {
        // Guards against a source that was never created or has already stopped.
        if (m_RespinSource && m_RespinSource.isPlaying)
        {
            m_RespinSource.Stop();
        }
    }
}
