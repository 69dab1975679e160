/*
 * Shows one background effect on the slot panel when a ShowLineBackGroundEff event arrives and
 * removes it when a spin starts. m_BGEff holds the current effect, and each new one destroys the
 * last. The effect prefab is picked by V_WildAnim. OnClickBackChapter opens the quit alert and
 * calls GetTimingTrackQuit.
 */
using UnityEngine;

public class SlotsPanelMgr : ViewBase, EventHandler {

    public GameObject[] EffList;
    public GameObject Father;
    private GameObject m_BGEff;


    void Start()
    {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.ShowLineBackGroundEff, this);
        RegisterEventHandle(EM_GAMEEVENT.StartSpin, this);
    }

    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
         if (EventId == EM_GAMEEVENT.ShowLineBackGroundEff)
         {
             if (m_BGEff)
             {
                 Destroy(m_BGEff);
             }
             int _index = 0;
             // V_WildAnim must be integer text within the EffList range; for example, "2" picks
             // EffList[2]. Anything else throws in Parse or in the index, and no effect is shown.
             _index = int.Parse(m_ControlMgr.m_DBMgr.m_slotsDB.V_WildAnim);
             CreatEff(_index);
         }
         else if (EventId == EM_GAMEEVENT.StartSpin)
         {
             if (m_BGEff)
             {
                 Destroy(m_BGEff);
             }
         }
    }

    private void CreatEff(int Index)
    {
        // The effect is placed at z -1 under Father. Its scale is reset to 1 after reparenting,
        // because setting parent keeps the world scale.
        m_BGEff = (GameObject)Instantiate(EffList[Index]);
        m_BGEff.name = "BGEff";
        m_BGEff.transform.parent = Father.transform;
        m_BGEff.transform.localPosition = new Vector3(0, 0, -1);
        m_BGEff.transform.localScale = new Vector3(1, 1, 1);
    }

    private void OnClickBackChapter()
    {
        m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.Quit, string.Empty, null, string.Empty, true);
        m_ControlMgr.m_PhoneHelper.GetTimingTrackQuit();
    }
}
