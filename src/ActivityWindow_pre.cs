/*
 * Shows promotion entries as a horizontal row of panels with a row of indicator dots, and opens
 * the matching alert, purchase or event when the current entry is clicked. InitWindows builds one
 * panel and one background dot per promotion record, then one highlight dot that MovePoint slides
 * to the current entry. ClearAllPanel undoes all of this so InitWindows can run again. When
 * ActiveOk arrives the window may rebuild, and it refreshes the activity data behind each type-0
 * promotion, whose countdowns Update ticks once per second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活动公告界面
/// 
/// </summary>
public class ActivityWindow_pre : ViewBase, EventHandler
{
	/// <summary>
	/// Its m_IfMove flag blocks an ActiveOk rebuild while the row is moving.
	/// </summary>
	public UICenterOnChild_Old MyMove;
	public GameObject ActivityPre;
	public Transform ActivityRoot;
	public Transform PointRoot;
	public GameObject PointPre;
	/// <summary>
	/// Count of panels created since the last clear; InitPoint uses it to centre the dots, so it
	/// must be complete before InitPoint runs.
	/// </summary>
	private int m_ActivityWindowNum;
	private GameObject m_MovePoint;
	/// <summary>
	/// Promotion index of the entry shown; only MovePoint sets it, and OnClickActivity reads it.
	/// </summary>
	private int m_NowIndex;
    /// <summary>
    /// 小圆点列表
    /// </summary>
	private List<GameObject> PointLists = new List<GameObject>();
	/// <summary>
	/// Spacing between dots; dot i sits at x = -20 * i, so dots run from right to left.
	/// </summary>
	private float m_PointWidth = 20f;
	/// <summary>
	/// Spacing between panels; panel i sits at x = 245 * i.
	/// </summary>
	private int m_ActivityWidth = 245;
	/// <summary>
	/// Background dot positions in creation order, so entry i belongs to promotion i.
	/// </summary>
	private List<Vector2> m_MovePointList = new List<Vector2>();
	private bool m_IfCanMove = true;
	private List<ActivityPanel_pre> m_ActivityPanelList = new List<ActivityPanel_pre>();
	private List<SettingDB.ActivityInfo> m_activeInfo = new List<SettingDB.ActivityInfo>();
    /// <summary>
    /// 活动信息
    /// </summary>
	private SettingDB.PropagandaInfo m_PropagandaInfo;
	private SettingDB.PropagandaInfo m_PropagandaInfo2;
	private GameObject m_scenceInfo;
	/// <summary>
	/// Indices of promotions whose type is 0, in ascending order.
	/// </summary>
	private List<int> m_current_intList = new List<int>();
	/// <summary>
	/// Parallel to m_current_intList: the looked-up activity index, or -1 when the promotion value
	/// is empty.
	/// </summary>
	private List<int> m_ActiveIndex_List = new List<int>();
	/// <summary>
	/// Maps a type-0 promotion index to its position in m_current_intList and its parallel lists;
	/// for types 0, 1, 0 it holds {0:0, 2:1}.
	/// </summary>
	private Dictionary<int, int> m_Dic = new Dictionary<int, int>();
    /// <summary>
    /// 时间
    /// </summary>
	private float[] m_PassTime;

	private void Start()
	{
		this.safeUseDB();
		RegisterEventHandle(EM_GAMEEVENT.ActiveOk, this);
		if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.v_IfChangePropaganda)
		{
			ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.v_IfChangePropaganda = false;
		}
		this.InitWindows();
	}

	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
	{
		if (EventId == EM_GAMEEVENT.ActiveOk)
		{
			// Rebuilds only when the row is still and not pressed, so panels are not destroyed
			// mid-drag; otherwise the flag stays set and a later ActiveOk tries again.
			if (!this.MyMove.m_IfMove && this.m_IfCanMove && ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.v_IfChangePropaganda)
			{
				ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.v_IfChangePropaganda = false;
				this.ClearAllPanel();
				this.InitWindows();
			}
			// Both parallel lists are rebuilt from scratch so their positions keep matching m_Dic.
			if (this.m_current_intList.Count > 0)
			{
				this.m_activeInfo.Clear();
				this.m_ActiveIndex_List.Clear();
				for (int i = 0; i < this.m_current_intList.Count; i++)
				{
					if (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetPropagandaByIndex(this.m_current_intList[i]).PropagandaValue == string.Empty)
					{
						this.m_ActiveIndex_List.Add(-1);
						this.m_activeInfo.Add(null);
					}
					else
					{
						// The promotion value is parsed as an integer, so a non-numeric value
						// throws FormatException; the returned index has one subtracted before the
						// activity lookup.
						this.m_ActiveIndex_List.Add(ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveByEidIndex(int.Parse(ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetPropagandaByIndex(this.m_current_intList[i]).PropagandaValue)));
						this.m_activeInfo.Add(ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetActiveByIndex(this.m_ActiveIndex_List[i] - 1));
					}
				}
			}
		}
	}

	private void Update()
	{
		// Each entry with time left loses one CountTime per accumulated second; a frame longer
		// than a second removes only one, and the remainder carries into later frames.
		for (int i = 0; i < this.m_activeInfo.Count; i++)
		{
			if (this.m_activeInfo[i] != null && this.m_activeInfo[i].CountTime > 0)
			{
				this.m_activeInfo[i].PassTime += Time.deltaTime;
				if (this.m_activeInfo[i].PassTime > 1f)
				{
					this.m_activeInfo[i].PassTime -= 1f;
					this.m_activeInfo[i].CountTime--;
				}
			}
		}
	}

	private void InitWindows()
	{
		// Only these lists are cleared here, not panels or dots, so a rebuild calls ClearAllPanel
		// first.
		this.m_current_intList.Clear();
		this.m_Dic.Clear();
		for (int i = 0; i < ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.V_PropagandaInfoNum; i++)
		{
			this.m_PropagandaInfo = ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetPropagandaByIndex(i);
			this.CreatActivityPanel(i, this.m_PropagandaInfo.Id, this.m_PropagandaInfo.type, this.m_PropagandaInfo.PropagandaImg);
			if (this.m_PropagandaInfo.type == 0)
			{
				this.m_current_intList.Add(i);
				this.m_Dic.Add(i, this.m_current_intList.Count - 1);
			}
		}
		// Runs after every panel exists, so m_ActivityWindowNum and m_MovePointList are complete
		// when the highlight dot is placed.
		this.InitPoint(0, "dian");
		Debuger.Log(this.m_current_intList.Count + "int");
	}

	private void OnPressPanel()
	{
		this.m_IfCanMove = false;
	}

	private void OnReleasePanel()
	{
		this.m_IfCanMove = true;
	}

	private void OnClickActivity()
	{
		switch (ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetPropagandaByIndex(this.m_NowIndex).type)
		{
		case 0:
			// m_Dic has keys only for type-0 indices, and m_ActiveIndex_List is filled only by
			// ActiveOk handling. The alert receives the activity index minus one as text.
			if (this.m_ActiveIndex_List[this.m_Dic[this.m_NowIndex]] != -1)
			{
				ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, (this.m_ActiveIndex_List[this.m_Dic[this.m_NowIndex]] - 1).ToString(), null, string.Empty, true);
			}
			break;
		case 1:
			ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.VipInfo, string.Empty, null, string.Empty, true);
			break;
		case 2:
			ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.DayBouns2, "0", null, string.Empty, true);
			break;
		case 3:
			ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Card, "0", null, string.Empty, true);
			break;
		case 4:
			ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.ActiveInfo, "-1", null, string.Empty, true);
			break;
		case 5:
			ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Fund, "0", null, string.Empty, true);
			break;
		case 6:
			ViewBase.m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Shop, "0", null, string.Empty, true);
			break;
		case 7:
			// For type 7 the promotion value serves as the product id both to prepare and to buy
			// the item.
			ViewBase.m_ControlMgr.m_PhoneHelper.F_InitShopItem(ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetPropagandaByIndex(this.m_NowIndex).PropagandaValue);
			ViewBase.m_ControlMgr.m_PhoneHelper.F_BuyItem(ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetPropagandaByIndex(this.m_NowIndex).PropagandaValue, 10001, "PRODUCT_SKU_AND_USER_ID_AND_DATE", 888888);
			ViewBase.m_ControlMgr.m_PhoneHelper.GetEventTrack("buy_activies", "CLICK", "BUY", 1L);
			break;
		case 8:
			ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.OnClickMissionInWindow, ViewBase.m_ControlMgr.m_DBMgr.m_SettingDB.F_GetPropagandaByIndex(this.m_NowIndex).PropagandaValue, null);
			break;
		}
	}

	private void CreatActivityPanel(int index, string id, int type, string image)
	{
		// Each panel gets its background dot first, so m_MovePointList grows in step with the
		// panels.
		this.InitPointBg(index, "dianBG");
		GameObject gameObject = null;
		gameObject = UnityEngine.Object.Instantiate(this.ActivityPre) as GameObject;
		gameObject.name = "ActivityPre_" + index;
		gameObject.transform.parent = this.ActivityRoot.transform;
		gameObject.transform.localPosition = new Vector3((float)(this.m_ActivityWidth * index), 0f, 0f);
		gameObject.transform.localScale = new Vector3(245f, 438f, 1f);
		UIButtonMessage[] components = gameObject.GetComponents<UIButtonMessage>();
		for (int i = 0; i < components.Length; i++)
		{
			UIButtonMessage uIButtonMessage = components[i];
			// Points the prefab's button messages at this window so they reach its handlers.
			uIButtonMessage.target = base.gameObject;
		}
		ActivityPanel_pre component = gameObject.GetComponent<ActivityPanel_pre>();
		// Only panels carrying an ActivityPanel_pre are initialised and tracked for ClearAllPanel.
		if (component != null)
		{
			component.InitActivityPanel(index, id, type, image);
			this.m_ActivityPanelList.Add(component);
		}
		this.m_ActivityWindowNum++;
	}

	private void ClearAllPanel()
	{
		this.m_ActivityWindowNum = 0;
		// Destroys the highlight dot made by InitPoint, which InitWindows creates.
		UnityEngine.Object.Destroy(this.m_scenceInfo.gameObject);
		if (this.m_ActivityPanelList.Count > 0)
		{
			for (int i = 0; i < this.m_ActivityPanelList.Count; i++)
			{
				UnityEngine.Object.Destroy(this.m_ActivityPanelList[i].gameObject);
			}
			this.m_ActivityPanelList.Clear();
		}
		if (this.PointLists.Count > 0)
		{
			for (int i = 0; i < this.PointLists.Count; i++)
			{
				UnityEngine.Object.Destroy(this.PointLists[i].gameObject);
			}
			this.PointLists.Clear();
		}
		this.m_MovePointList.Clear();
	}

	private void InitPoint(int index, string SprieName)
	{
		this.m_scenceInfo = (UnityEngine.Object.Instantiate(this.PointPre) as GameObject);
		this.m_scenceInfo.name = "Point_" + index;
		this.m_scenceInfo.transform.parent = this.PointRoot.transform;
		// Replaced by MovePointAdd whenever a background dot exists.
		this.m_scenceInfo.transform.localPosition = new Vector3(-this.m_PointWidth * (float)index, 0f, -2f);
		this.m_scenceInfo.transform.localScale = new Vector3(17f, 17f, 1f);
		this.m_scenceInfo.GetComponent<UISprite>().spriteName = SprieName;
		this.MovePointAdd(this.m_scenceInfo);
		// Centres the row: with 3 panels the dots span x 0 to -40, and the root moves to 135 + 2 *
		// 20 / 2 = 155, putting their middle at 135.
		this.PointRoot.transform.localPosition = new Vector3(135f + ((float)this.m_ActivityWindowNum - 1f) * this.m_PointWidth / 2f, this.PointRoot.transform.localPosition.y, this.PointRoot.transform.localPosition.z);
	}

	private void InitPointBg(int index, string SprieName)
	{
		GameObject gameObject = null;
		gameObject = (UnityEngine.Object.Instantiate(this.PointPre) as GameObject);
		gameObject.name = "Point_" + index;
		gameObject.transform.parent = this.PointRoot.transform;
		gameObject.transform.localPosition = new Vector3(-this.m_PointWidth * (float)index, 0f, -1f);
		gameObject.transform.localScale = new Vector3(17f, 17f, 1f);
		gameObject.GetComponent<UISprite>().spriteName = SprieName;
		this.PointLists.Add(gameObject);
		this.MovePointListAdd(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y);
	}

	public void MovePointListAdd(float x, float y)
	{
		Vector2 item = new Vector2(x, y);
		this.m_MovePointList.Add(item);
	}

	public void MovePointAdd(GameObject MovePoint)
	{
		this.m_MovePoint = MovePoint;
		if (this.m_MovePointList.Count > 0)
		{
			// Starts the highlight on the last background dot, the leftmost, which MovePoint also
			// picks for index 0.
			this.m_MovePoint.transform.localPosition = new Vector3(this.m_MovePointList[this.m_MovePointList.Count - 1].x, this.m_MovePointList[this.m_MovePointList.Count - 1].y, -2f);
		}
	}

	public void MovePoint(int index)
	{
		// Wraps one step either way: with 3 dots, -1 becomes 2 and 3 becomes 0.
		if (index < 0)
		{
			index += this.m_MovePointList.Count;
		}
		if (index >= this.m_MovePointList.Count)
		{
			index -= this.m_MovePointList.Count;
		}
		this.m_NowIndex = index;
		// Reads from the end because dots run right to left: with 3 dots index 0 gives entry 2 at
		// x -40, and index 2 gives entry 0 at x 0.
		Vector2 vector = this.m_MovePointList[this.m_MovePointList.Count - (index + 1)];
		this.m_MovePoint.transform.localPosition = new Vector3(vector.x, vector.y, -2f);
	}
}
