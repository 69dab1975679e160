/*
 * Shows one pre-big-win effect, chosen from EffList by V_BeforeBigWinEff, and plays the mission's
 * BeforeBigWinSound when the effect setting is on. After m_EffTimeSound0 seconds it removes the
 * effect and reports Cancel to the alert manager. The Escape close event takes the same Cancel
 * path at any time.
 */
using UnityEngine;

public class BeforeBigWin_pre : ViewBase,AlertHandler,EventHandler
{
	public GameObject[] EffList;

	/// <summary>
	/// Seconds the effect runs. Update adds deltaTime into m_EffTimeSoundGo0 and compares the total
	/// against this value.
	/// </summary>
	float m_EffTimeSound0=8f;
	bool m_IfEffSound0=false;
	float m_EffTimeSoundGo0=0;

	AudioClip m_IconAudio;
	AudioSource m_IconSource;
	
	void Start()
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

		initSoundEff();

		m_IfEffSound0=true;

		PlayIconSound();

		// The stored index must be within EffList's bounds. Update reads the same index again to
		// destroy this element.
		EffList[m_ControlMgr.m_DBMgr.m_slotsDB.V_BeforeBigWinEff].gameObject.SetActive(true);

	}
	public void F_ShowAlert(string Parameter)
	{

	}
	public void F_ClosedAlert()
	{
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
		UnregisterObjEvent(this);
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty,string.Empty);
	}
	void Update()
	{
		if (m_IfEffSound0)
		{
			m_EffTimeSoundGo0 += Time.deltaTime;
			if (m_EffTimeSoundGo0 > m_EffTimeSound0)
			{
				m_EffTimeSoundGo0 = 0;
				m_IfEffSound0 = false;
				Destroy(EffList[m_ControlMgr.m_DBMgr.m_slotsDB.V_BeforeBigWinEff]);
				StopIconSound();
				OnClickClose();
			}
		}
	}
	void OnClickEnd()
	{
		m_EffTimeSoundGo0 = m_EffTimeSound0;
	}
	void initSoundEff()
	{
		string path =m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;

		if (m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(path, "BeforeBigWinSound") != null)
		{
			m_IconAudio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(path, "BeforeBigWinSound");
		}
		else
		{
			m_IconAudio = null;
		}
	}
	 void PlayIconSound()
	{
		if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
		{
			// Skipped when V_Effect is 0, which leaves m_IconSource null; StopIconSound checks for
			// null before stopping.
			m_IconSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_IconAudio, false);
		}
	}
	 void StopIconSound()
	{
		if (m_IconSource != null && m_IconSource.isPlaying)
		{
			m_IconSource.Stop();
		}
	}
}
