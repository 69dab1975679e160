/*
 * Plays a one-off intro effect before a mini game. Start picks the effect prefab and its duration
 * by the index stored in V_MiniGameNameEffOnce, parents the effect under this object and starts
 * its sound. Update then waits out the duration, destroys the effect and closes the alert with OK.
 * Tapping the end collider shortens the wait, while an Esc event or a close from the alert manager
 * closes at once.
 */
using System;
using UnityEngine;
using LitJson;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class MiniGameStart_pre : ViewBase,AlertHandler, EventHandler
{
    public GameObject[] StartEffList;
    public float[] StartEffTime;
    public BoxCollider EndEffBox;
    public AudioClip SoundEff;

    private GameObject EffObj;
    private bool m_IfStartEff;
    private float m_StartEffGo;
    private float m_StartEffAll = 4;

    private AudioClip m_Audio;
    private AudioSource m_Source;

	// Use this for initialization
	void Start () {
        safeUseDB();

        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

        // With no index stored, or an empty slot in StartEffList, the alert closes straight away;
        // a non-numeric value makes int.Parse throw.
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_MiniGameNameEffOnce != string.Empty)
        {
            // The same index selects the prefab and its duration in StartEffTime, so both arrays
            // must line up.
            int _EndName = int.Parse(m_ControlMgr.m_DBMgr.m_slotsDB.V_MiniGameNameEffOnce);

            if (StartEffList[_EndName] != null)
            {
                initSoundEff();
                EffObj = (GameObject)Instantiate(StartEffList[_EndName]);
                EffObj.name = "EffObj";
                EffObj.transform.parent = transform;
                EffObj.transform.localScale = Vector3.one;
                EffObj.transform.localPosition = Vector3.zero;
                m_StartEffAll = StartEffTime[_EndName];
                m_IfStartEff = true;
                EndEffBox.enabled = true;
                PlayDiamondStartEff();
            }else{
                OnClickClose();
            }
        }
        else
        {
            OnClickClose();
        }
        // Vibrates on every Start, including the paths that close immediately.
        Handheld.Vibrate();
    }
    void OnClickEnd()
    {
         // Pushes the elapsed time to the full duration; because Update checks for strictly
         // greater, the effect ends on the next frame with any positive deltaTime.
         m_StartEffGo = m_StartEffAll;
         EndEffBox.enabled = false;
    }
	// Update is called once per frame
	void Update () {
        if (m_IfStartEff)
        {
            m_StartEffGo += Time.deltaTime;
            if (m_StartEffGo > m_StartEffAll)
            {
                m_StartEffGo = 0;
                m_IfStartEff = false;
                EndEffBox.enabled = false;
                Destroy(EffObj);
                OnClickClose();
            }
        }
	}
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
            OnClickClose();
        }
    }
    void OnClickClose()
    {
        // Every close path stops the pack sound and unregisters the event handler before returning
        // OK.
        StopDiamondStartEff();
        UnregisterObjEvent(this);
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.OK, string.Empty, string.Empty);
    }

    #region AlertHandler 成员
    public void F_ShowAlert(string Parameter)
    {
    }
    public void F_ClosedAlert()
    {
        safeUseDB();
        OnClickClose();
    }
    #endregion
    #region 音效
    private void initSoundEff()
    {
        // The sound is looked up in the resource pack named after the current mission; a null
        // result leaves m_Audio null, so the inspector clip SoundEff is used instead.
        string OldBundleName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        if (m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(OldBundleName, "ChangeBgOnceSoundMini") != null)
        {
            m_Audio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(OldBundleName, "ChangeBgOnceSoundMini");
        }
        else
        {
            m_Audio = null;
        }
    }
    private void PlayDiamondStartEff()
    {
        if (m_Audio != null)
        {
            // Sound plays only when the effect setting is non-zero; an existing source is replayed
            // rather than a new one being created.
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            {
                if (m_Source == null)
                {
                    m_Source = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_Audio, false);
                }
                else
                {
                    m_Source.Play();
                }
            }
        }
        else
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            {
                m_Source = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(SoundEff, false);
            }
        }
    }
    private void StopDiamondStartEff()
    {
        // Only the pack clip is stopped; playback of the SoundEff fallback is left to run out.
        if (m_Audio != null)
        {
            if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            {
                if (m_Source.isPlaying)
                {
                    m_Source.Stop();
                }
            }
        }
    }
    #endregion
}
