/*
 * Shows a multiplier label in a mini-game and, at game end, moves it to a target point and then
 * plays an opening animation. Start styles the label from the mini-game GameData table, places the
 * change image, and copies the label's look onto StayScoreLab, which stays in place after the
 * moving label is hidden. F_Init and F_ChangeToValue set the text of both labels.
 * F_EndGameStartAddMutil starts the move and rotation tweens and stores a callback; MoveEnd hides
 * the label, stops the tweens, shows the change animation and then runs that callback. The tween's
 * starting point is captured in Start, so Start must run before F_EndGameStartAddMutil.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class InfoAddMulit_pre : ViewBase
{

	
	public UILabel AddMulit;
	public UILabel StayScoreLab;

	Vector2 m_addMulitPos;
	
	Hashtable m_gameInfo = null;
	
	public TweenPosition MoveTween;
	public TweenRotation RotationTween;
	
	NetManager.RequestCallbackStringTable m_moveEndCallBack;
	
	string m_ChangeRes = "OpenBox";

	string m_LastInfo = string.Empty;
	
	public UISprite ChangeImg;
	public UISpriteAnimation ChangeAnim;

	// Use this for initialization

    void Start (){

        safeUseDB();
        m_gameInfo = m_ControlMgr.m_DBMgr.m_RedoubleDB.V_NewMiniGameInfo.GameData;
        // Colors are "r,g,b" values from 0 to 255 divided by 255, so "255,128,0" becomes roughly
        // (1, 0.502, 0); a missing key keeps the prefab's color or scale.
        string[] tempMutilLabColor;
        if (m_gameInfo.ContainsKey("MutilLabColor"))
        {
            tempMutilLabColor = m_gameInfo["MutilLabColor"].ToString().Split(',');
            float MutilLabColorR = float.Parse(tempMutilLabColor[0], CultureInfo.InvariantCulture) / 255;
            float MutilLabColorG = float.Parse(tempMutilLabColor[1], CultureInfo.InvariantCulture) / 255;
            float MutilLabColorB = float.Parse(tempMutilLabColor[2], CultureInfo.InvariantCulture) / 255;
            AddMulit.color = new Color(MutilLabColorR, MutilLabColorG, MutilLabColorB);
        }
        if (m_gameInfo.ContainsKey("MutilLabSize"))
        {
            tempMutilLabColor = m_gameInfo["MutilLabSize"].ToString().Split(',');
            float MutilLabSizeSX = float.Parse(tempMutilLabColor[0], CultureInfo.InvariantCulture);
            float MutilLabSizeSY = float.Parse(tempMutilLabColor[1], CultureInfo.InvariantCulture);
            AddMulit.transform.localScale = new Vector3(MutilLabSizeSX, MutilLabSizeSY, 1);
        }

        // initPlayAnim reads "ScoreLabPos" without a ContainsKey check, so GameData must contain
        // it.
        initPlayAnim();

        // Copied after the styling so the label that stays matches the moving one in color, scale
        // and position.
        StayScoreLab.color = AddMulit.color;
        StayScoreLab.transform.localScale = AddMulit.transform.localScale;
        StayScoreLab.transform.localPosition = AddMulit.transform.localPosition;

        // Starting point for the move tween, taken after the label's position is final.
        m_addMulitPos = new Vector2(AddMulit.transform.localPosition.x, AddMulit.transform.localPosition.y);
    }

	public void F_Init(string lastInfo){

		m_LastInfo = lastInfo;

		ShowInfo ();
	
	}
	
	
	public void F_ChangeToValue(string num){

		m_LastInfo = num;

		ShowInfo ();

	}

	void ShowInfo() {
		AddMulit.text = m_LastInfo;
		StayScoreLab.text = m_LastInfo;
	}

	public void F_EndGameStartAddMutil(Vector2 moveTo,NetManager.RequestCallbackStringTable callback){
		
		MoveTween.from.x = m_addMulitPos.x;
		MoveTween.from.y = m_addMulitPos.y;
		MoveTween.from.z = this.transform.localPosition.z;
		
		// Converts moveTo into local space by subtracting this object's position; for example, a
		// target of (300,200) with the object at (100,50) ends the tween at (200,150).
		MoveTween.to.x = moveTo.x-this.transform.localPosition.x;
		MoveTween.to.y = moveTo.y-this.transform.localPosition.y;
		MoveTween.to.z = this.transform.localPosition.z;
		
		MoveTween.enabled = true;
		RotationTween.enabled = true;
		// Enabled here so the value stays visible in place while the other label moves away.
		StayScoreLab.enabled = true;

		m_moveEndCallBack = callback;
	}
	
	void MoveEnd()
	{		
		
		// Steps run in this order: hide the moving label, stop both tweens, start the change
		// animation, and only then invoke the callback with an empty string.
		AddMulit.enabled = false;
		MoveTween.enabled = false;
		
		RotationTween.enabled = false;
		
		playChangeAnim();
		
		if (m_moveEndCallBack!=null) {
			m_moveEndCallBack(string.Empty);
		}
		
		
	}
	
	void initPlayAnim(){

		// The change image texture comes from the current mission's resource pack, under the name
		// in m_ChangeRes.
		string m_name = m_ControlMgr.m_DBMgr.m_slotsDB.V_NowMission.name;
		
		Texture2D tempTex1 = m_ControlMgr.m_ResHelper.F_GetTextureInResPack(m_name,m_ChangeRes);
		
		m_ControlMgr.m_AtlasMgr.F_ChangeImageTexture(ChangeImg,tempTex1);
		
		string[] pos1 = m_gameInfo["ScoreLabPos"].ToString().Split (',');
		// "ScoreLabPos" is "x,y" in parent space; subtracting this object's position turns it into
		// a local offset.
		float mPos1_x = float.Parse (pos1 [0], CultureInfo.InvariantCulture) -this.transform.localPosition.x;
		float mPos1_y = float.Parse (pos1 [1], CultureInfo.InvariantCulture) -this.transform.localPosition.y;
		ChangeImg.transform.localPosition =  new Vector3 (mPos1_x,mPos1_y,-1);

	}
	
	void playChangeAnim(){
		
		ChangeImg.enabled = true;
		ChangeAnim.enabled = true;
		
	}

}
