/*
 * Shows the running mini-game score in AllScoreLab, styled from the GameData table and frozen once
 * the mini-game end event arrives. Start applies the optional color and scale and sets the text to
 * "0". F_ChangeToValue and F_changeValue update the text only while m_IsGameEnd is false.
 * HandleEventMsg sets that flag on miniGameEnd, so the last value before the end stays on screen.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class InfoGetScore_pre : ViewBase
{

	public UILabel AllScoreLab;
	
	public MiniPlayMgr m_parentScr;
	
	bool m_IsGameEnd = false; 
	
	Hashtable m_gameInfo = null;
	
	// Use this for initialization
	void Start ()
	{
		//用到数据库的方法首先先保证数据库有实例化数据
		safeUseDB();
		
		//从数据表获取固定值
		m_gameInfo = m_ControlMgr.m_DBMgr.m_RedoubleDB.V_NewMiniGameInfo.GameData;
		string[] tempMutilLabColor;

        // "ScoreLabColor" is "r,g,b" from 0 to 255, scaled to 0-1, and "ScoreLabSize" is an "x,y"
        // scale. Each is applied only when its key is present and the label is assigned.
        if (m_gameInfo.ContainsKey("ScoreLabColor"))
        {
            tempMutilLabColor = m_gameInfo["ScoreLabColor"].ToString().Split(',');
            float mMutilLabColorR = float.Parse(tempMutilLabColor[0], CultureInfo.InvariantCulture) / 255;
            float mMutilLabColorG = float.Parse(tempMutilLabColor[1], CultureInfo.InvariantCulture) / 255;
            float mMutilLabColorB = float.Parse(tempMutilLabColor[2], CultureInfo.InvariantCulture) / 255;
            if (AllScoreLab)
            {
                AllScoreLab.color = new Color(mMutilLabColorR, mMutilLabColorG, mMutilLabColorB);
            }
        }
        if (m_gameInfo.ContainsKey("ScoreLabSize"))
        {
            tempMutilLabColor = m_gameInfo["ScoreLabSize"].ToString().Split(',');
            float mMutilLabSizeSX = float.Parse(tempMutilLabColor[0], CultureInfo.InvariantCulture);
            float mMutilLabSizeSY = float.Parse(tempMutilLabColor[1], CultureInfo.InvariantCulture);
            if (AllScoreLab)
            {
                AllScoreLab.transform.localScale = new Vector3(mMutilLabSizeSX, mMutilLabSizeSY, 1);
            }
        }
		initScoreInfo();
	}
	
	public void F_Init(MiniPlayMgr parentScr){
		m_parentScr = parentScr;

	}
	
	public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2){
		if(EventId == EM_GAMEEVENT.miniGameEnd)
		{
			m_IsGameEnd = true;
		}
		
	}
	
	public void F_ChangeToValue(int num){
		if(!m_IsGameEnd)
		{
        
			// "n0" adds group separators and drops decimals using the current culture; for
			// example, 1234567 shows as "1,234,567" in an English culture.
			AllScoreLab.text = num.ToString("n0");
		}
    }

    public void F_changeValue()
    {
        if (!m_IsGameEnd)
        {

            // Takes the value from the database's V_SelectReward rather than from a parameter.
            AllScoreLab.text = m_ControlMgr.m_DBMgr.m_RedoubleDB.V_SelectReward.ToString("n0");
        }
    }

	void initScoreInfo(){

		if (AllScoreLab) {
			AllScoreLab.text = "0";
		}
	}
}
