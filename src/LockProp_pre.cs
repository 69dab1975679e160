/*
 * Alert that shows string 10248 filled with the result of F_CtrlsLevelInfo(8), and closes by
 * returning Cancel to the alert manager.
 */
using UnityEngine;
using LitJson;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class LockProp_pre : ViewBase, AlertHandler
{
    public UILabel MyLab;

	// Use this for initialization
	void Start () {
        safeUseDB();
        MyLab.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10248), m_ControlMgr.m_DBMgr.m_LvDB.F_CtrlsLevelInfo(8).ToString());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void F_ShowAlert (string Parameter){}
	/// <summary>
	/// Routes through OnClickClose, so closing from the alert manager also returns Cancel.
	/// </summary>
	public void F_ClosedAlert() {
        OnClickClose();
	}

    private void OnClickClose()
    {
        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.Cancel, string.Empty, string.Empty);
    }
}
