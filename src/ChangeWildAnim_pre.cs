/*
 * Chooses on Start which of two wild animations to show: Anim184 when the size setting is empty,
 * Anim256 otherwise, where the two Wonderland missions read WonderlandSpc and every other mission
 * reads V_New256.
 */
using UnityEngine;

public class ChangeWildAnim_pre : ViewBase
{
    public GameObject Anim184;
    public GameObject Anim256;
    public bool IfDestroy;

    void Start()
    {
        safeUseDB();
        if (m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty" || m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name == "WonderlandParty2")
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_ChangeWildConfig.WonderlandSpc == string.Empty)
            {
                Anim184.SetActive(true);
                Anim256.SetActive(false);
            }
            else 
            {
                Anim184.SetActive(false);
                Anim256.SetActive(true);
            }
        }
        else
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_New256 == string.Empty)
            {
                Anim184.SetActive(true);
                Anim256.SetActive(false);
            }
            else 
            {
                Anim184.SetActive(false);
                Anim256.SetActive(true);
            }
        }
        
    }

    void PlayAnimEnd()
    {
    }

    void PlayMoveEnd()
    {
        // Destroys this object only when IfDestroy is set; otherwise it stays in place.
        if (IfDestroy)
        {
            Destroy(gameObject);
        }
    }
}
