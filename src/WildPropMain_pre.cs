/*
 * Runs the wild-prop sequence for the cells in V_UseWildResult. Init shows the intro effect and
 * sound that match the wild count, and Update ends them after that count's WildTime. StartAnim
 * then runs 15 to 19 rounds, each sending PropWildAnim for that many distinct positions and
 * waiting for one reply per position; the last round uses the real wild cells. After a 0.5 s delay
 * it sends PropWildEndAnim, messages the father with EndWildProp and unregisters.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class WildPropMain_pre : ViewBase , EventHandler {
    public GameObject WildBg;
    public GameObject IconAdnim;
    public GameObject [] WildEff;
    public float[] WildTime;

    GameObject m_Father;
    bool m_IfWildEff;
    float m_WIldEffGo;
    float m_WildEffTime;
    int m_WildPropScpListCount;
    List<WildPropSon_pre> m_WildPropScpList = new List<WildPropSon_pre>();
    List<int> m_WildPosList = new List<int>();
    int m_WildIndex;  //百搭出现的个数
    int m_AnimTimes;
    int RandomNumWild;
    /// <summary>
    /// Counts the replies in the current round and resets to 0 whenever a round starts.
    /// </summary>
    int m_ReceiveNum;
    bool m_IfWildDelay;
    float m_WildDelayTime = 0.5f;
    float m_WIldDelayGo;


    public AudioClip[] m_Audios;
    AudioSource m_Source;
    public AudioClip m_AudioWait;
    AudioSource m_SourceWait;

    // Use this for initialization
    void Start () {
	
	}   
    // Update is called once per frame
	void Update () 
    {
        if(m_IfWildEff)
        {
            m_WIldEffGo += Time.deltaTime;
            if(m_WIldEffGo >= m_WildEffTime)
            {
                // Clearing the flag first makes this block run only once per Init.
                m_IfWildEff = false;
                m_WIldEffGo = 0;
                WildBg.SetActive(false);
                WildEff[m_WildIndex - 1].SetActive(false); // 关掉动画
                StartAnim();
                //播放钻石开始音效
                StopDiamondStartEff();
                PlayDiamondStartEffWait();
            }
        }
        if (m_IfWildDelay) 
        {
            m_WIldDelayGo += Time.deltaTime;
            if(m_WIldDelayGo >= m_WildDelayTime)
            {
                m_WIldDelayGo = 0;
                m_IfWildDelay = false;
                StopDiamondStartEffWait();
                m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropWildEndAnim);
                //所有替换的icon调用完成
                m_Father.SendMessage("EndWildProp");
                UnregisterObjEvent(this);
            }
        }
	}

    #region EventHand
    public void HandleEventMsg(EM_GAMEEVENT EventId, System.Object Parameter1, System.Object Parameter2)
    {
        if(EM_GAMEEVENT.PropWildAnim == EventId)
        {
            // Only replies carrying 0 are counted. The events sent from here carry m_AnimTimes,
            // which is at least 1, so they also reach this handler but are ignored.
            if((int)Parameter1 == 0)
            {
                m_ReceiveNum ++;
                if(m_ReceiveNum >= m_WildPosList.Count)
                {
                    // Example: with 3 cells and 17 rounds, the third reply of a round drops the
                    // count to 16 and sends three new positions, until the count reaches 0.
                    m_AnimTimes --;
                    if(m_AnimTimes <= 0)
                    {
                        m_ReceiveNum = 0;
                        m_IfWildDelay = true;
                    }
                    else
                    {
                        m_WildPosList.Clear();
                        // The round sent with m_AnimTimes 1 uses the real wild cells from
                        // V_UseWildResult.
                        if(m_AnimTimes == 1)
                            m_WildPosList = m_ControlMgr.m_DBMgr.m_slotsDB.V_UseWildResult;
                        else
                        {
                            // Draws until m_WildIndex distinct positions are collected and skips
                            // duplicates, so the range must hold at least that many values.
                            while (m_WildPosList.Count < m_WildIndex)
                            {
                                RandomNumWild = UnityEngine.Random.Range(0, m_ControlMgr.m_DBMgr.m_slotsDB.V_AllIconCount - 1);
                                if (!m_WildPosList.Contains(RandomNumWild))
                                {
                                    m_WildPosList.Add(RandomNumWild); //把这个数加到队列中去    
                                }
                            }
                        }
                        m_ReceiveNum = 0;
                        foreach (int indexWild in m_WildPosList)
                        {
                            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropWildAnim, m_AnimTimes, indexWild);
                        }
                    }
                }
            }
        }
    }
    
    #endregion


    // 开始播放
    void StartAnim()
    {
        m_AnimTimes = UnityEngine.Random.Range(15, 20); // 决定出现判断次数为此随即数
        m_WildPosList.Clear();
        while (m_WildPosList.Count < m_WildIndex)
        {
            RandomNumWild = UnityEngine.Random.Range(0, m_ControlMgr.m_DBMgr.m_slotsDB.V_AllIconCount - 1);
            if (!m_WildPosList.Contains(RandomNumWild))
            {
                m_WildPosList.Add(RandomNumWild); //把这个数加到队列中去    
            }
        }
        m_ReceiveNum = 0;
        foreach(int indexWild in m_WildPosList)
        {
            m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.PropWildAnim,m_AnimTimes,indexWild);
        }
    }
    
    public void Init(GameObject father)
    {   
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.PropWildAnim, this);
        m_WildIndex = m_ControlMgr.m_DBMgr.m_slotsDB.V_UseWildResult.Count;
        // The arrays are indexed by wild count minus 1, e.g. two wilds use WildTime[1], WildEff[1]
        // and m_Audios[1]; the count must be at least 1.
        m_WildEffTime = WildTime[m_WildIndex - 1];
        m_WIldEffGo = 0;
        WildEff[m_WildIndex - 1].SetActive(true);
        m_IfWildEff = true;
        m_Father = father;




        //播放钻石开始音效
        PlayDiamondStartEff(m_WildIndex -1);
    }
    void CreateWildPropSon(Vector3 pos,int InconIndex)
    {
        //创建并设置父物体
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(IconAdnim);
        go.name = "WildPropSon";
        go.transform.parent = transform;

        Vector3 v3StartPos = Vector3.zero;
        // The flyer starts at a random cell's position at z -1, and Init then sends it toward pos.
        v3StartPos = m_ControlMgr.m_DBMgr.m_RewardConfig.F_GetPosByIconIndex(UnityEngine.Random.Range(0, m_ControlMgr.m_DBMgr.m_slotsDB.V_AllIconCount - 1));//转真正数据

        go.transform.localPosition = new Vector3(v3StartPos.x, v3StartPos.y,-1);
        go.transform.localScale = new Vector3(1, 1, 1);

        //获得万能动画脚本
        WildPropSon_pre _WildPropSon = go.GetComponent<WildPropSon_pre>();
        if (_WildPropSon != null)
        {
            _WildPropSon.Init(pos,InconIndex,gameObject);
            m_WildPropScpList.Add(_WildPropSon);
        }
        else
            UnityEngine.Debug.LogError("没有找到standWild动画");
    }

    void EndWildEff()
    {
        if (m_IfWildEff)
        {
            // Sets the elapsed time to the end, so the next Update finishes the intro and starts
            // the rounds early.
            m_WIldEffGo = m_WildEffTime;
        }
    }
    void EndWildProp()
    {
        m_WildPropScpListCount ++;
        // Acts once every flyer has reported. Flyer i is paired with result cell i, so the list
        // needs at least as many entries as V_UseWildResult.
        if(m_WildPropScpListCount >= m_ControlMgr.m_DBMgr.m_slotsDB.V_UseWildResult.Count)
        {
            int _IconIndex = 11;
            List<int> IconIndex = m_ControlMgr.m_DBMgr.m_slotsDB.V_UseWildResult;
            //转正tab中显示的图片
            for (int i = 0; i < IconIndex.Count;i++ )
            {
               m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.ChangeIconPic, IconIndex[i],_IconIndex);
               m_ControlMgr.m_DBMgr.m_slotsDB.F_SetIconIntByIndex(IconIndex[i],_IconIndex);
               UnityEngine.Object.Destroy(m_WildPropScpList[i].gameObject);
            }

            m_WildPropScpList.Clear();
            // Frees the atlases built under the WildProp tag, the tag WildPropSon_pre uses for its
            // animation atlas.
            m_ControlMgr.m_AtlasMgr.F_DelResByTagetStr("WildProp",false);

            //所有替换的icon调用完成
            m_Father.SendMessage("EndWildProp");
        }
    }

    #region 音效播放

    // 初始化
    void initSoundEff()
    {

    }
    // 钻石开始播放
    void PlayDiamondStartEff(int index)
    {
        // When effects are off no source is stored, which is why both stop methods check for null.
        if(m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            m_Source = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_Audios[index],false);
    }
    void StopDiamondStartEff()
    {
        if (m_Source == null)
            return;

        if (m_Source.isPlaying)
            m_Source.Stop();
    }

    // 钻石开始播放
    void PlayDiamondStartEffWait()
    {
        if (m_ControlMgr.m_DBMgr.m_SettingDB.V_Effect != 0)
            m_SourceWait = m_ControlMgr.m_SoundMgr.F_PlayNewAudioClip(m_AudioWait,false);
    }
    void StopDiamondStartEffWait()
    {
        if (m_SourceWait == null)
            return;

        if (m_SourceWait.isPlaying)
            m_SourceWait.Stop();
    }


    #endregion

}
