using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The mini-game scene: the start screen asks the server for the game, then each box the player
/// opens shows its reward and adds it to the score; after the last pick the multiplier flies onto
/// the score, the total is paid and the scene goes back to the slot screen.
/// </summary>
public class MiniPlayMgr : ViewBase, EventHandler
{
	public GameBaseStart_pre StartWin;

	public InfoAddMulit_pre MulitInfo;

	public InfoGetScore_pre ScoreInfo;

	/// <summary>
	/// The boxes the player can open; their UIButtonMessage sends OnClickBox with the box.
	/// </summary>
	public GameObject[] BoxList;

	public GameObject BoxAnimPre;

	private bool m_IsPlaying = false;

	private bool[] m_IsOpened;

	// the delay before going back to the slot machine
	private float m_BackDelay = 3f;

	void Start()
	{
		safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.miniGameOk, this);
		m_IsOpened = new bool[BoxList.Length];
		ScoreInfo.F_Init(this);
	}

	/// <summary>
	/// miniGameOk carries true when the server dealt the game; on a failed request the scene goes
	/// back with nothing won.
	/// </summary>
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.miniGameOk)
		{
			if ((bool)Parameter1)
			{
				StartWin.gameObject.SetActive(false);
				MulitInfo.F_Init("x" + m_ControlMgr.m_DBMgr.m_RedoubleDB.V_Mulit);
				m_IsPlaying = true;
			}
			else
			{
				BackToGame();
			}
		}
	}

	/// <summary>
	/// Opens the box sent, or the first closed one when the sender is no box of the list.
	/// </summary>
	void OnClickBox(GameObject box)
	{
		if (!m_IsPlaying)
		{
			return;
		}
		int index = Array.IndexOf(BoxList, box);
		if (index < 0)
		{
			index = Array.IndexOf(m_IsOpened, false);
		}
		if (index < 0 || m_IsOpened[index])
		{
			return;
		}
		m_IsOpened[index] = true;
		m_ControlMgr.m_DBMgr.m_RedoubleDB.F_OpenPick();

		GameObject anim = (GameObject)Instantiate(BoxAnimPre);
		anim.transform.parent = transform;
		anim.transform.localScale = new Vector3(1, 1, 1);
		anim.transform.localPosition = BoxList[index].transform.localPosition;
		anim.GetComponent<BoxAnim_pre>().F_Init("Anim" + (index + 1), new Vector2(1, 1));
		ScoreInfo.F_changeValue();

		if (m_ControlMgr.m_DBMgr.m_RedoubleDB.V_LeftPickNum <= 0 || Array.IndexOf(m_IsOpened, false) < 0)
		{
			EndGame();
		}
	}

	void EndGame()
	{
		m_IsPlaying = false;
		m_ControlMgr.m_DBMgr.m_RedoubleDB.F_EndMiniGame();
		Vector3 scorePos = ScoreInfo.transform.localPosition;
		MulitInfo.F_EndGameStartAddMutil(new Vector2(scorePos.x, scorePos.y), MulitEnd);
		Invoke("BackToGame", m_BackDelay);
	}

	/// <summary>
	/// The multiplier has reached the score: it now shows the multiplied total.
	/// </summary>
	void MulitEnd(string info)
	{
		ScoreInfo.F_changeValue();
	}

	void BackToGame()
	{
		UnregisterObjEvent(this);
		m_ControlMgr.m_DBMgr.F_ChangeScence("Game", false, false, true);
	}
}
