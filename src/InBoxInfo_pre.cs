/*
 * Builds a vertical list of inbox entries from the InfoPre prefab under ListRoot, one entry per
 * V_NewInfoNum, then enables panel dragging only if the entries are taller than the visible area.
 * Start must run ShowInfoList before CheckNeedDrag, because the drag check sums the boxes
 * collected in m_infoList. Esc, F_ClosedAlert and the close button all close with a forgo result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InBoxInfo_pre : ViewBase,AlertHandler,EventHandler
{

    public GameObject InfoPre;

    public Transform ListRoot;

    public UIDraggablePanel RootDraggable;

    /// <summary>
    /// m_StartY is the y of the next entry and moves down as entries are added; m_CanDragY is the
    /// total height above which dragging is turned on.
    /// </summary>
    private float m_StartY = 150;
    private float m_CanDragY = 450;

    private List<InBoxListBox_pre> m_infoList = new List<InBoxListBox_pre>();

    void Start()
    {
        safeUseDB();

        RegisterEventHandle(EM_GAMEEVENT.EscCloseAlert, this);

        ShowInfoList();

        CheckNeedDrag();

    }

    public AudioClip CloseSound;

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        if (EventId == EM_GAMEEVENT.EscCloseAlert)
        {
            OnClickClose();
        }
    }

    public void F_ShowAlert(string Parameter)
    {

    }

    public void F_ClosedAlert()
    {
        safeUseDB();

        OnClickClose();
    }

    void ShowInfoList()
    {
        int tmpInfoNum = m_ControlMgr.m_DBMgr.m_SettingDB.V_NewInfoNum;

        for (int i = 0; i < tmpInfoNum; i++)
        {
            CreateInfo(i);

            // Example: with boxes 100 high, the entries sit at y 150, 50 and -50.
            m_StartY -= m_infoList[i].V_BoxH; 
        }

    }

    void CreateInfo(int index)
    {
        GameObject tmpGm = (GameObject)UnityEngine.Object.Instantiate(InfoPre);

        tmpGm.name = "new_" + index;

        // Setting transform.parent keeps the world position and scale, so the local position and
        // scale are set again afterwards.
        tmpGm.transform.parent = ListRoot.transform;

        tmpGm.transform.localPosition = new Vector3(0, m_StartY, -1);

        tmpGm.transform.localScale = new Vector3(1, 1, 1);

        InBoxListBox_pre tmpInBOxL = tmpGm.GetComponent<InBoxListBox_pre>();

        if (tmpInBOxL != null)
        {
            tmpInBOxL.F_InitInfo(index);

            m_infoList.Add(tmpInBOxL);
        }
    }

    void CheckNeedDrag()
    {
        float tempH = 0;

        float tmpInfoNum = m_infoList.Count;

        for (int i = 0; i < tmpInfoNum; i++)
        {
            tempH += m_infoList[i].BoxSize.size.y;
        }

        // Sums BoxSize heights, not V_BoxH. For example, three boxes of 160 total 480 and enable
        // dragging, while a total of exactly 450 leaves it off.
        if (tempH > m_CanDragY)
        {
            RootDraggable.enabled = true;
        }
        else
        {
            RootDraggable.enabled = false;
        }

    }

    private void OnClickClose()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(CloseSound, false);
        }

        UnregisterObjEvent(this);

        m_ControlMgr.m_AlertMgr.F_SetAlertRetVal(EM_AlertRetVal.forgo, string.Empty, string.Empty);
    }

}
