/*
 * Plays a big icon animation with its sound, then sends a callback message once six seconds have
 * passed. Init loads the sprite texture, switches on one effect child and loads the clip; Start
 * plays the sound and starts the timer that Update runs. Init must come before Start, as PlayEff
 * and Update use the clip and the callback that only Init sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class BigIconAnim_pre : ViewBase
{
    public UISprite AnimSprite;
    public List<GameObject> MermaidList = new List<GameObject>();
    public List<GameObject> IcePrincessList = new List<GameObject>();

    /// <summary>
    /// Target and method name for the single SendMessage made when the delay runs out; a null
    /// target means no message is sent, though the timer still stops.
    /// </summary>
    private GameObject m_BigIconAnimCallBackObj;
    private string m_BigIconAnimCallBackFun = string.Empty;

    private float m_DelayTime = 6f;

    //音效
    private AudioClip m_Audio;     // 音效檔
    private AudioSource m_Source;         // 來源位置

    private bool m_IfDelay;
    private float m_DelayTimeGo;

    public void Init(EM_BigAdminType Type,GameObject backObj, string backFun)
    {
        safeUseDB();
        m_BigIconAnimCallBackObj = backObj;
        m_BigIconAnimCallBackFun = backFun;

        // The admin index type is also the texture file name: type 3 loads the texture "3" from
        // the current mission's pack.
        int adminType = m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminIndexType;
        string fileName = adminType.ToString();
        string missionName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        Texture2D t2d = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(missionName, fileName);
        m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(AnimSprite, fileName, t2d, "AllPngWH", "BigIconAnim");
        AnimSprite.transform.localScale = new Vector3(552, 552, 1);


        // Uses the first position whose info key equals the type, and the index key at that
        // position picks the child: keys [2, 5] with index keys [0, 1] and type 5 enable element
        // 1. Effect type "1" picks MermaidList, "2" picks IcePrincessList, and any other value
        // enables nothing.
        for (int i = 0; i < m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminInfoKeys.Count; i++) 
        {
            if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminInfoKeys[i] == adminType)
            {
                if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminEffType == "1")
                {
                    MermaidList[m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminIndexKeys[i]].SetActive(true);
                    break;
                }
                else if (m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminEffType == "2")
                {
                    IcePrincessList[m_ControlMgr.m_DBMgr.m_slotsDB.V_BigIconAdminIndexKeys[i]].SetActive(true);
                    break;
                }
            }
        }
        initSoundEff();
    }

    private void Start()
    {
        m_IfDelay = true;
        PlayEff();
    }

    private void Update()
    {
        if (m_IfDelay)
        {
            m_DelayTimeGo += Time.deltaTime;
            // Once more than six seconds have summed, the flag is cleared so the message goes out
            // only once.
            if (m_DelayTimeGo > m_DelayTime)
            {
                m_DelayTimeGo = 0f;
                m_IfDelay = false;
                if (m_BigIconAnimCallBackObj != null)
                {
                    m_BigIconAnimCallBackObj.SendMessage(m_BigIconAnimCallBackFun);
                }
            }
        }
    }

    private void initSoundEff()
    {
        string missionName = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
        // m_Audio stays null when the mission pack has no "BigSymbol" clip.
        if (m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(missionName, "BigSymbol"))
        {
            m_Audio = m_ControlMgr.m_ResHelper.F_GetAudioClipInResPack(missionName, "BigSymbol");
        }
    }

    public void PlayEff()
    {
        // With the effect setting at 0 no sound plays; if the clip is already playing, the source
        // this object last started is stopped before a new one starts.
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
        {
            if (!m_ControlMgr.m_SoundMgr.F_IsPlayingSoundEff(m_Audio))
            {
                m_Source = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_Audio, false);
            }
            else
            {
                if (m_Source)
                {
                    m_Source.Stop();
                }
                m_Source = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_Audio, false);
            }
        }
    }
}
