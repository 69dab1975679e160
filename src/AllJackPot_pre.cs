/*
 * Shows three jackpot amounts (minor, major and mega) as dollar labels and animates each one
 * toward a new value whenever a slots result event arrives. LabelInit caches the current mission
 * and writes its three amounts straight to the labels. It must run before the first slotsResultOk
 * event, because the per-tier change methods read their targets from that cached mission. Each
 * tier keeps a displayed value (min_f, maj_f, me_f) and a target (minor_f, major_f, mega_f). A
 * change method picks a per-second rate and sets a flag, and Update then moves the displayed value
 * each frame until the duration has passed, at which point it snaps the value to the target.
 */
using UnityEngine;

public class AllJackPot_pre : ViewBase, AlertHandler, EventHandler
{

    public UILabel minorValue;
    public UILabel majorValue;
    public UILabel megaValue;

    /// <summary>
    /// Target amount for the minor tier, while min_f is the value currently shown; major_f/maj_f
    /// and mega_f/me_f pair up the same way.
    /// </summary>
    double minor_f;
    double min_f;
    double major_f;
    double maj_f;
    double mega_f;
    double me_f;
    /// <summary>
    /// Used as the animation length in seconds, not as a rate: each rate is computed so the climb
    /// finishes in this many seconds, and Update stops a tier once its elapsed time exceeds this
    /// value.
    /// </summary>
    double changeNumSpeed = 40;
    MissionDB.MissionInfo m_myMission;

    bool isChangeMinor;
    bool isChangeMajor;
    bool isChangeMega;
    double speedMinor;
    float passtimeMinor;
    double HalfMinor_f;

    //==========================================================
    double speedMajor;
    float passtimeMajor;
    double HalfMajor_f;

    //=========================================================
    double speedMega;
    float passtimeMega;
    double HalfMega_f;





    // Use this for initialization
    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.slotsResultOk, this);
    }

    /*初始化*/
    public void LabelInit()
    {
        m_myMission = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission;
        min_f = m_myMission.AllJackPotMinor;
        maj_f = m_myMission.AllJackPotMajor;
        me_f = m_myMission.AllJackPotMega;
        // Amounts under one million show two decimals and larger ones show none, so 999999.5
        // prints as "$ 999,999.50" and 1234567.8 as "$ 1,234,568", with separators taken from the
        // current culture.
        if (min_f < 1000000)
        {
            minorValue.text = "$ " + min_f.ToString("n2");
        }
        else
        {
            minorValue.text = "$ " + min_f.ToString("n0");
        }
        if (maj_f < 1000000)
        {
            majorValue.text = "$ " + maj_f.ToString("n2");
        }
        else
        {
            majorValue.text = "$ " + maj_f.ToString("n0");
        }
        if (me_f < 1000000)
        {
            megaValue.text = "$ " + me_f.ToString("n2");
        }
        else
        {
            megaValue.text = "$ " + me_f.ToString("n0");
        }

    }

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.slotsResultOk)
        {
            EndResultReward();
        }
    }


    public void F_ShowAlert(string Parameter)
    {

    }
    /**
     * 显示奖励数额
     */
    private void EndResultReward()
    {
        // All three tiers restart together, and each resets its own elapsed time, so a new result
        // cuts short any animation still running.
        MethodChangeMinor();
        MethodChangeMajor();
        MethodChangeMega();
    }

    void Update()
    {
        if (isChangeMinor)
        {
            // Elapsed time and value both advance by this frame's delta, so the shown amount grows
            // linearly at speedMinor per second.
            passtimeMinor += Time.deltaTime;
            min_f += Time.deltaTime * speedMinor;
            // Once the duration is exceeded, the shown value is set to the exact target, which
            // discards any overshoot or float drift from the per-frame additions, and the
            // animation stops.
            if (passtimeMinor > changeNumSpeed)
            {
                min_f = minor_f;
                passtimeMinor = 0;
                isChangeMinor = false;
            }
            if (min_f < 1000000)
            {
                minorValue.text = "$ " + min_f.ToString("n2");
            }
            else
            {
                minorValue.text = "$ " + min_f.ToString("n0");
            }
        }
        if (isChangeMajor)
        {
            passtimeMajor += Time.deltaTime;
            maj_f += Time.deltaTime * speedMajor;
            if (passtimeMajor > changeNumSpeed)
            {
                maj_f = major_f;
                passtimeMajor = 0;
                isChangeMajor = false;
            }
            if (maj_f < 1000000)
            {
                majorValue.text = "$ " + maj_f.ToString("n2");
            }
            else
            {
                majorValue.text = "$ " + maj_f.ToString("n0");
            }
        }
        if (isChangeMega)
        {
            passtimeMega += Time.deltaTime;
            me_f += Time.deltaTime * speedMega;
            if (passtimeMega > changeNumSpeed)
            {
                me_f = mega_f;
                passtimeMega = 0;
                isChangeMega = false;
            }
            if (me_f < 1000000)
            {
                megaValue.text = "$ " + me_f.ToString("n2");
            }
            else
            {
                megaValue.text = "$ " + me_f.ToString("n0");
            }
        }
    }
    void MethodChangeMinor()
    {
        minor_f = m_myMission.AllJackPotMinor;

        passtimeMinor = 0;
        if (minor_f > 0)
        {
            // Rising case, where the gap is spread over the duration: a shown 1000 and a target
            // 5000 over 40 seconds give 100 per second.
            if (min_f <= minor_f)
                speedMinor = (minor_f - min_f) / (changeNumSpeed);
            else//用户的钱大于现在的jackpot的值，
            {
                // When the shown amount is above the new target, the display restarts at half the
                // target and climbs the remaining half; for example, a target of 2000 restarts at
                // 1000 and rises 25 per second.
                HalfMinor_f = minor_f / 2;
                min_f = HalfMinor_f;
                speedMinor = HalfMinor_f / changeNumSpeed;
            }
        }
        else
        {
            // A zero or negative target resets the display to 0 but keeps the previous speedMinor;
            // the flag is still set, so Update moves the label for the full duration before
            // snapping it to the target.
            min_f = 0;
        }
        isChangeMinor = true;

    }
    void MethodChangeMajor()
    {
        major_f = m_myMission.AllJackPotMajor;

        passtimeMajor = 0;
        if (major_f > 0)
        {
            if (maj_f <= major_f)
                speedMajor = (major_f - maj_f) / (changeNumSpeed);
            else//用户的钱大于现在的jackpot的值，
            {
                HalfMajor_f = major_f / 2;
                maj_f = HalfMajor_f;
                speedMajor = HalfMajor_f / changeNumSpeed;
            }
        }
        else
        {
            maj_f = 0;
        }
        isChangeMajor = true;

    }
    void MethodChangeMega()
    {
        mega_f = m_myMission.AllJackPotMega;

        passtimeMega = 0;
        if (mega_f > 0)
        {
            if (me_f <= mega_f)
                speedMega = (mega_f - me_f) / (changeNumSpeed);
            else//用户的钱大于现在的jackpot的值，
            {
                HalfMega_f = mega_f / 2;
                me_f = HalfMega_f;
                speedMega = HalfMega_f / changeNumSpeed;
            }
        }
        else
        {
            me_f = 0;
        }
        isChangeMega = true;

    }



}
