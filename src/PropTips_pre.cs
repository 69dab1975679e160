/*
 * Shows a tip for the wild or double item, chosen by the parameter "0" or "1", with a tick box. If
 * the box is ticked at close, the matching settings flag goes from 0 to 1. Any other parameter
 * shows nothing and leaves the index at 0, so toggling and closing then act on the wild tick.
 */
using UnityEngine;

public class PropTips_pre : ViewBase, AlertHandler
{
		
	public GameObject WildObj;
	public UISprite WildYes;

	public GameObject DoubleObj;
	public UISprite DoubleYes;

	private int m_PropTypeIndex;//用于区分不同的道具显示之用


	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	//处理有外部传入值的情况
	#region AlertHandler implementation
	public void F_ShowAlert(string Parameter)
	{
		if(Parameter == "0") //wild.界面处理
		{
			m_PropTypeIndex = 0;
			WildObj.SetActive(true);
		}
		
		else if(Parameter == "1") //double.界面处理
		{
			m_PropTypeIndex = 1;
			DoubleObj.SetActive(true);
		}
		
	}
	public void F_ClosedAlert()
	{
		OnClickClose();
	}
	#endregion
	
	/// <summary>
	/// Flips the tick sprite's enabled state. OnClickClose reads that state as the box value.
	/// </summary>
	private void OnClickShow()
	{
		if(m_PropTypeIndex == 0)
		{
			if(WildYes.enabled)
			{
				WildYes.enabled = false;
			}
			else
			{
				WildYes.enabled = true;
			}
		}
		
		else if(m_PropTypeIndex == 1)
		{
			if(DoubleYes.enabled)
			{
				DoubleYes.enabled = false;
			}
			else
			{
				DoubleYes.enabled = true;
			}
		}
	}
	
	//关闭
	private void OnClickClose()
	{
		if(m_PropTypeIndex == 0)
		{
			//如果当前不看，则记录不再看广左边百万wild 界面；下次将不弹出
			if(WildYes.enabled && m_ControlMgr.m_DBMgr.m_SettingDB.V_WildTips == 0)
			{
				// This is only written while the flag is still 0; unticking later never sets it
				// back to 0.
				m_ControlMgr.m_DBMgr.m_SettingDB.V_WildTips =1;
			}
			
		}
		
		else if(m_PropTypeIndex == 1)
		{
			//如果当前不看，则记录不再看广右边百万wild 界面；下次将不弹出
			if(DoubleYes.enabled && m_ControlMgr.m_DBMgr.m_SettingDB.V_DoubleTips == 0)
			{
				m_ControlMgr.m_DBMgr.m_SettingDB.V_DoubleTips = 1;
			}
		}
		
		m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel);
	}
}
