/*
 * Draws one day tile of a five-day sign-in bonus. Start reads how many days the player has already
 * signed from the day-bonus record. It compares that count with this tile's DayNum and shows the
 * tile as collected, collectable or not yet collectable. It then fills the day title and coin text
 * from string entries 10043 and 10044. ShowBGImg picks the background, with a separate sprite pair
 * for day 1.
 */
using UnityEngine;

public class DayBonusItem_pre : ViewBase
{

    public UISprite BackGround;
    public UISprite Collected;
    public UISprite GoldDay;

    public UILabel DayNumStr;
    public UILabel BonusStr;
    public UILabel CoinsStr;

    private string m_notCollect = "DefaultBg";
    private string m_CanCollect = "CanCollectBg";
    private string m_notCollectFirst = "DefaultBgFirst";
    private string m_CanCollectFirst = "CanCollectBgFirst";

    private int m_CollectDay;

    /// <summary>
    /// The 1-based day this tile stands for, compared with the signed-day count and inserted into
    /// string 10043.
    /// </summary>
    public int DayNum = 1;

    private void Start()
    {
        safeUseDB();
        ShowDayBonusInfo();
        ShowCanGetGold();

        DayNumStr.text = string.Format(m_ControlMgr.m_DBMgr.F_GetStrById(10043), DayNum);
        CoinsStr.text = m_ControlMgr.m_DBMgr.F_GetStrById(10044);
    }

    private void ShowDayBonusInfo()
    {
        m_CollectDay = m_ControlMgr.m_DBMgr.m_LvDB.V_PlayerDayPayBonus.DayBonusSignDay;
        // Below five signed days, 2 days signed gives: tiles 1 and 2 collected, tile 3
        // collectable, tiles 4 and 5 not collectable. At five or more, tile 5 stays collectable
        // and every other tile shows collected.
        if (m_CollectDay < 5)
        {
            if (m_CollectDay >= DayNum)
            {
                ShowCollected();
            } else if (m_CollectDay + 1 == DayNum)
            {
                ShowCanCollect();
            } else
            {
                ShowNotCollect();
            }
        } else
        {
            if (DayNum == 5)
            {
                ShowCanCollect();
            } else
            {
                ShowCollected();
            }
        }
    }

    private void ShowCollected()
    {
        ShowBGImg(false);
        // A grey tint of 128/255 per channel marks a collected tile. The other two states leave
        // the color unchanged.
        BackGround.color = new Color(128/255.0f, 128/255.0f, 128/255.0f);
        Collected.enabled = true;
        BonusStr.enabled = false;
        CoinsStr.enabled = false;
    }

    private void ShowCanCollect()
    {
        ShowBGImg(true);
        Collected.enabled = false;
        BonusStr.enabled = true;
        CoinsStr.enabled = true;
    }

    private void ShowNotCollect()
    {
        ShowBGImg(false);
        Collected.enabled = false;
        BonusStr.enabled = true;
        CoinsStr.enabled = true;
    }

    /// <summary>
    /// Day 1 uses the "First" variants of both background sprites, and every other day uses the
    /// plain pair.
    /// </summary>
    private void ShowBGImg(bool canCollect)
    {
        if (DayNum == 1)
        {
            if (canCollect)
            {
                BackGround.spriteName = m_CanCollectFirst;
            } else
            {
                BackGround.spriteName = m_notCollectFirst;
            }
        } else
        {
            if (canCollect)
            {
                BackGround.spriteName = m_CanCollect;
            } else
            {
                BackGround.spriteName = m_notCollect;
            }
        }
    }

    private void ShowCanGetGold()
    {
    }
}
