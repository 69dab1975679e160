/*
 * Shows a coin-reward button that offers either a video ad or a 777 offer, using V_Video777 in
 * LvDB. Update asks LvDB to refresh that data every 45 seconds, starting on the first frame
 * because m_PassTime starts at 45. The MoneyNotEnoughAd and ReceiveVideo777 events choose which
 * offer is shown. A click acts on the shown offer, hides the button and leads to a new data
 * request.
 */
using System;
using UnityEngine;

public class VideoCoins_pre : ViewBase , EventHandler {
    public UISprite MySprite;
    public UILabel MyLab;
    public GameObject SpeedUp;
    string m_SpriteVideo = "video";
    string m_Sprite777 = "777";

    bool m_IfSpeedUpCheck;
    float m_ChangeTime = 10;
    float m_ChangeTimeGo;
    bool m_IfAd;
    float m_PassTime = 45;
    float m_ReUpdate = 45;
	// Use this for initialization
	void Start () {
        safeUseDB();
        RegisterEventHandle(EM_GAMEEVENT.MoneyNotEnoughAd,this);
        RegisterEventHandle(EM_GAMEEVENT.ReceiveVideo777,this);
	}
	
	// Update is called once per frame
	void Update () {
        m_PassTime += UnityEngine.Time.deltaTime;
        if (m_PassTime >= m_ReUpdate)
        {
            m_PassTime = 0;
            SyncVideo777();
        }
	}
    #region Input
    public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
    {
        switch (EventId)
        {
            case EM_GAMEEVENT.MoneyNotEnoughAd:
                // Parameter1 must be a boxed int: 6 turns video mode on, 7 turns it off, and any
                // other value changes nothing.
                if ((int)Parameter1 == 6)
                {
                    m_IfAd = true;
                    ReFlish();
                }
                else if ((int)Parameter1 == 7)
                {
                    m_IfAd = false;
                    ReFlish();
                }
                break;
            case EM_GAMEEVENT.ReceiveVideo777:
                if (m_ControlMgr.m_DBMgr.m_LvDB.V_Video777.m_IfAd)
                {
                    m_ControlMgr.m_PhoneHelper.F_MoneyNotEnoughVideoFisrtRequest();
                }
                else
                {
                    m_IfAd = false;
                    ReFlish();
                }
                break;
        }
    }     
    #endregion



    void ReFlish()
    {
        if (m_IfAd)
        {
            SpeedUp.SetActive(true);
            MySprite.spriteName = m_SpriteVideo;
            MyLab.text = "$ " + m_ControlMgr.m_DBMgr.m_LvDB.V_Video777.m_AdCoins;
        }
        else if(m_ControlMgr.m_DBMgr.m_LvDB.V_Video777.m_If777)
        {
            SpeedUp.SetActive(true);
            MySprite.spriteName = m_Sprite777;
            MyLab.text = "$ " + m_ControlMgr.m_DBMgr.m_LvDB.V_Video777.m_777Coins;
        }
    }
    #region 点击事件中心
    void OnClick()
    {
        if (SpeedUp.activeSelf)
        {
            if (m_IfAd)
            {
                // The alert receives this object and the method name EndVideo, which re-syncs the
                // offer data.
                m_ControlMgr.m_AlertMgr.F_ShowAlert(EM_AlertStyle.NotEnoughCoinsAd, "1", gameObject, "EndVideo");
            }
            else
            {
                m_ControlMgr.m_DBMgr.m_LvDB.F_GetVideo777Bag(m_ControlMgr.m_DBMgr.m_LvDB.V_Video777.m_Id777);
                m_ControlMgr.m_PhoneHelper.F_GotoGolgleShop(m_ControlMgr.m_DBMgr.m_LvDB.V_Video777.m_Url777);
                SyncVideo777();
            }
        }
        // Runs after every click, so the button stays hidden until ReFlish shows it again.
        SpeedUp.SetActive(false);
    }

    void EndVideo()
    {
        SyncVideo777();
    }

    void SyncVideo777()
    {
        m_ControlMgr.m_DBMgr.m_LvDB.F_GetVideo777Info();
    }
    #endregion
}
