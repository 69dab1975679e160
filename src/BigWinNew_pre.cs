/*
 * Shows a big-win count-up: a TweenPosition is driven toward the win amount on x, and its local x
 * is printed each frame as the rising number. After one second the sound plays if effects are on,
 * the device vibrates and the close collider turns on. After m_delayTime seconds the final amount
 * is fixed. Closing takes two steps: the first ends the count-up and shows the collect UI, and the
 * second reports forgo to the alert manager.
 */
using UnityEngine;

public class BigWinNew_pre : ViewBase,AlertHandler,EventHandler {
	
	public BoxCollider bigBox;
	public GameObject Anim;
	

	float m_WinAllNum;

	public UILabel WinNum;
	
	bool m_NeedQuit;


	public TweenPosition ChangeAnim;
	
	bool m_IfWait;
	float m_WaitGo;
	public float m_delayTime=5000f;

	public AudioClip BigWinSoundEff;

	private AudioSource m_EffSource;

    private bool m_IfDelay;
    private float m_DelayTime = 1f;
    private float m_DelayGo;

	public GameObject EndShow;

	bool m_IfEnd;

	public GameObject WinCollect;

	bool m_IsAnimPlay=true;// 动画播放完毕后停止数值增长

	public void F_ShowAlert(string Parameter)
	{
		// Must run before Start, which copies this value into the tween target. A string that
		// float.Parse can't read throws here.
		m_WinAllNum = float.Parse(Parameter);

	}
	public void F_ClosedAlert()
	{
		safeUseDB();
		OnClickClose();
	}
	void OnClickClose()
	{
		// The first close, whether by click or Escape, skips straight to the end. Once m_IfEnd is
		// set, either here or by AnimEnd, the next call closes the alert.
		if (!m_IfEnd)
		{

			if (m_EffSource!=null)
			{
				m_EffSource.Stop();
			}

			m_IfEnd = true;
			ChangeAnim.enabled = false;
			m_IsAnimPlay = false;        //停止动画播放

			// A fractional part selects two decimals: 1234.5 prints as 1,234.50 with comma
			// grouping, while 1234 prints as 1,234.
			float value = m_WinAllNum - (int)m_WinAllNum;

			if (value > 0)
			{
				WinNum.text = m_WinAllNum.ToString("n2");
			}
			else
			{
				WinNum.text = m_WinAllNum.ToString("n0");
			}

			Destroy(Anim.gameObject);

			WinCollect.SetActive(true);

			EndShow.SetActive(true);

			return;
		}
		

		UnregisterObjEvent(this);

		if (m_EffSource != null)
		{
			m_EffSource.Stop();
		}

		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
	}
	void AnimEnd()
	{
		m_IfEnd = true;
		WinCollect.SetActive(true);
	}
	void Start()
	{
		safeUseDB();

		RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

		ChangeAnim.to.x = m_WinAllNum;
		ChangeAnim.enabled = true;

		m_IfWait = true;

	}
	void Update()
	{
		if (m_IfWait)
		{
			m_WaitGo += Time.deltaTime;

			if (m_WaitGo > m_delayTime)
			{
				m_IfWait = false;
				m_WaitGo = 0;
				m_NeedQuit = true;
			}
		}

        if (!m_IfDelay)
        {
            m_DelayGo+=Time.deltaTime;
            if (m_DelayGo > m_DelayTime)
            {
                m_IfDelay = true;

                if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
                {
                    Debuger.Log("播放bigWin声效");
                    m_EffSource = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(BigWinSoundEff, false);
                }

				Handheld.Vibrate();

				bigBox.enabled = true;
            }
        }

		if (m_IsAnimPlay)                                                                        //动画是否在播放中  播放  数值增长
		{                              
			float value = m_WinAllNum - (int)m_WinAllNum;

			if (value > 0)
			{
				WinNum.text = ChangeAnim.transform.localPosition.x.ToString("n2");
			}
			else
			{
				WinNum.text = ChangeAnim.transform.localPosition.x.ToString("n0");
			}
		}
		// m_NeedQuit is never cleared, so the final text is rewritten every frame after the wait
		// ends.
		if (m_NeedQuit)
		{
			m_IsAnimPlay = false;        //停止动画播放
			ShowWinText();
		}
	}
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.EscCloseAlert)
		{
			OnClickClose();
		}
	}

	void ShowWinText()
	{
		float value =m_WinAllNum - (int)m_WinAllNum;

		if (value > 0)
		{
			WinNum.text = m_WinAllNum.ToString("n2");
		}
		else
		{
			WinNum.text = m_WinAllNum.ToString("n0");
		}
	}
}
