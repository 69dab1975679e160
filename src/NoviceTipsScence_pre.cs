using UnityEngine;

/// <summary>
/// Lobby tutorial (ScenceView.NoviceTips): a pointer at the timed-bonus box until the player has
/// collected it. CollectBox_pre reports each step; at the end the tips close and the lobby goes on
/// with its other popups.
/// </summary>
public class NoviceTipsScence_pre : ViewBase
{
	public GameObject CollectTips;          // points at the collect button
	public GameObject CollectBonusTips;     // the hint that the bonus is not full yet

	public ScenceView MyScenceView;

	private float m_EndDelay = 1.5f;

	void Start()
	{
		safeUseDB();
		CollectTips.SetActive(true);
		CollectBonusTips.SetActive(false);
	}

	/// <summary>
	/// The box was tapped: the pointer hides while the collect is under way.
	/// </summary>
	public void OnClickCollect()
	{
		CollectTips.SetActive(false);
		CollectBonusTips.SetActive(false);
	}

	/// <summary>
	/// Nothing to collect yet: tells the player to wait for the bonus.
	/// </summary>
	public void OnClickCollectBonus()
	{
		CollectBonusTips.SetActive(true);
	}

	/// <summary>
	/// The collect did not pay: the pointer shows again.
	/// </summary>
	public void OnClickCollectNot()
	{
		CollectTips.SetActive(true);
	}

	/// <summary>
	/// The collect paid: the tips end a moment later.
	/// </summary>
	public void OnClickCollectOKDelay()
	{
		Invoke("EndTips", m_EndDelay);
	}

	void EndTips()
	{
		m_ControlMgr.m_DBMgr.m_SettingDB.V_NoviceTips = 1;
		m_ControlMgr.m_DBMgr.m_SettingDB.V_IfNoviceTipsThird = 1;
		gameObject.SetActive(false);
		MyScenceView.CheckNeedShowOtherWin();
	}
}
