/*
 * Fills one row of a bag list from the bag database entry at an index, choosing the sprite and
 * button layout by the entry's Type, and sends the row's button clicks to the GiftSystem_pre that
 * owns it. F_initBagInfo must run first: it stores the parent and loads myBagInfo, which
 * F_StartGetIcon, ShowInfo and the click handlers read without null checks. F_StartGetIcon loads a
 * Facebook profile picture, either from the atlas cache or through FB.API. It also loads a
 * background image for the entry, either from a local file or by download. Two flags make each of
 * these requests start at most once per row.
 */
using UnityEngine;
using Facebook;
public class FriendInfo_pre : ViewBase
{   
    public UISprite BagIcon;
    public UILabel BagSendName;
    public UILabel BagScre;
    public UILabel BagReceiveBtn;
    public UILabel BagAgreeBtn;
    public UILabel BagDisagreeBtn;
    public UISprite BagSprite;

    public GameObject NotAgreeObj;
    public GameObject AgreeObj;
    public GameObject X2Obj;

    public UILabel Rate;
    public UILabel Value;

    /// <summary>
    /// Entry for this row, looked up by index; when it is null, F_initBagInfo skips ShowInfo.
    /// </summary>
    BagDB.BagBonus myBagInfo;  
    int m_index;
    
    GiftSystem_pre parentScr;
	/// <summary>
	/// Sprite names used by ShowInfo, one for each entry Type; some types share a sprite, for
	/// example types 1 and 9 both use m_FBGift.
	/// </summary>
	string m_FBGift = "SmallFb";
	string m_FriendGift = "SmallGift";
	string m_GcmGift = "SmallCoins";
	string m_RaceGift = "SmallTrophy";
	string m_LevelGift = "Smallevel";
	string m_GiftBack = "SmallGift";
	string m_FBRequestGift = "SmallRequest";
	string m_DailyBonus = "SmallCoins";
	string m_PackAge = "PackAge";
	string m_Coins = "Coins";
	string m_Diam = "Diam";
	string m_Wild = "Wild";
	string m_Double="Double";
	
	/// <summary>
	/// Local resource path of the background image, built in F_StartGetIcon and read again by
	/// ShowBagImg once the file exists.
	/// </summary>
	string m_BagBG = string.Empty;

	/// <summary>
	/// Stop a row from starting the same picture or background request twice when F_StartGetIcon is
	/// called repeatedly.
	/// </summary>
	bool m_IsDownLoadIcon = false;
	bool m_IsDownLoadBG = false;

    public void F_initBagInfo(int index,GameObject parent)
    {
        //用到数据库的方法首先先保证数据库有实例化数据
        safeUseDB();
        parentScr = parent.GetComponent<GiftSystem_pre>();
        m_index = index;
        safeUseDB();
        // Must come before ShowInfo, because ShowInfo dereferences myBagInfo.
        GetInfoByStyle(m_index);
        if (myBagInfo != null)
        {
            ShowInfo();
		}
    }

	public void F_StartGetIcon(){

		// An FBId of "0" skips the picture and leaves only the background step. If the picture is
		// already in the "AllPngWH" atlas it is applied directly; otherwise one request for a
		// 64x64 picture is sent, and Picture_Callback applies the result.
		if (myBagInfo.FBId!="0") {
			if (m_ControlMgr.m_AtlasMgr.F_IsImgInResDic(myBagInfo.FBId,"AllPngWH")) {
				m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlas(BagIcon,myBagInfo.FBId,"AllPngWH",string.Empty);
			}else if(!m_IsDownLoadIcon){
				m_IsDownLoadIcon = true;
				FB.API(FaceBookHelper.GetPictureURL(myBagInfo.FBId,64,64,null), Facebook.HttpMethod.GET, Picture_Callback);		
			}	
		}


		if (!m_IsDownLoadBG) {
			m_IsDownLoadBG = true;
			// For example, entry Id 42 gives "bag/42_Bag.png". If BagBG is empty, no background is
			// loaded, and the flag is already set, so a later call does not try again.
			m_BagBG = "bag/" + myBagInfo.Id.ToString()  + "_Bag.png";

			if(myBagInfo.BagBG != string.Empty){
				// When the file already exists, the download is skipped and ShowBagImg is called
				// directly with an empty string; ShowBagImg ignores its argument and reads
				// m_BagBG.
				if(m_ControlMgr.m_ResHelper.F_IsExitsFileInRes(m_BagBG)){
					ShowBagImg(string.Empty);
				}else{
					m_ControlMgr.m_ResHelper.F_DownLoadFile(myBagInfo.BagBG,m_BagBG,ShowBagImg);
				}
			}
		}
		
	}

	/// <summary>
	/// Runs after the download: loads the saved file into a texture, registers it with the atlas
	/// manager under its path, and resizes the sprite to the image's pixel size.
	/// </summary>
	void ShowBagImg(string xml){		
	
		Texture2D tempTexture2d = null;
		tempTexture2d = m_ControlMgr.m_ResHelper.F_LoadImgFromResFile(m_BagBG);
		
		m_ControlMgr.m_AtlasMgr.F_ChangeImageAtlasFromResPack(BagIcon,m_BagBG,tempTexture2d,"AllPngWH","FBHead");
	
		BagIcon.MakePixelPerfect();
	}
	
	/// <summary>
	/// On error it only logs, and the icon keeps its current image. Otherwise the texture is stored
	/// under the Facebook id in "AllPngWH", and the sprite is scaled to 76x76.
	/// </summary>
	void Picture_Callback(FBResult result)
    {
        if (result.Error != null)
        {
			Debug.LogError("头像获取失败，错误信息为：" + result.Error);
            return;
        }
		 Debug.Log("排行头像加载完成");
        if (BagIcon != null)
        {
			m_ControlMgr.m_AtlasMgr.F_ChangeImageFromTexture2d(BagIcon,result.Texture,myBagInfo.FBId,"AllPngWH","FBHead");
			BagIcon.transform.localScale = new Vector3 (76,76,1);
		}
    }
	
    /// <summary>
    /// Collect and Agree both pass 0 with the entry Id, while Disagree passes 1, so the parent only
    /// learns accept or decline.
    /// </summary>
    void OnClickCollect()
    {
        parentScr.GetBouns(myBagInfo.Id, 0);
    }

    void OnClickAgree()
    {
       parentScr.GetBouns(myBagInfo.Id, 0);
    }

    void OnClickDisagree()
    {
        parentScr.GetBouns(myBagInfo.Id, 1);
    }

    void Start()
    {

    }

    void ShowInfo()
    {
		// A non-empty Rate turns on the multiplier badge with Rate and Value; otherwise X2Obj is
		// left as it is.
		if(myBagInfo.Rate != string.Empty)
		{
			X2Obj.SetActive(true);
			Rate.text = myBagInfo.Rate;
			Value.text = myBagInfo.Value;
		}
		BagSendName.text = myBagInfo.SendName;	
		BagScre.text =myBagInfo.Msg;
		BagReceiveBtn.text = myBagInfo.Btn;
		
		// Only Type 7 shows the two-button agree/decline layout, using Btn and Btn2. Types 1-6 and
		// 8-14 activate the single-button layout. Any other Type activates neither layout and
		// leaves the sprite unchanged.
		if(myBagInfo.Type == 1)
		{
			BagSprite.spriteName = m_FBGift;
			NotAgreeObj.SetActive(true);
		}
		else if(myBagInfo.Type == 2)
		{
			BagSprite.spriteName = m_FriendGift;

			NotAgreeObj.SetActive(true);
		}
		else if(myBagInfo.Type == 3)
		{
			BagSprite.spriteName = m_GiftBack;

			NotAgreeObj.SetActive(true);
		}
		else if(myBagInfo.Type == 4)
		{
			BagSprite.spriteName = m_GcmGift;
			NotAgreeObj.SetActive(true);
		}
		else if(myBagInfo.Type == 5)
		{
			BagSprite.spriteName = m_LevelGift;
			NotAgreeObj.SetActive(true);
		}
		else if(myBagInfo.Type == 6)
		{
			BagSprite.spriteName = m_RaceGift;
			NotAgreeObj.SetActive(true);
		}
		else if(myBagInfo.Type == 7)
		{
			BagSprite.spriteName = m_FBRequestGift;
			AgreeObj.SetActive(true);
			BagAgreeBtn.text = myBagInfo.Btn;
			BagDisagreeBtn.text = myBagInfo.Btn2;
		}
		else if(myBagInfo.Type == 8)
		{
			BagSprite.spriteName = m_DailyBonus;

			NotAgreeObj.SetActive(true);

		}else if(myBagInfo.Type == 9)
		{
			
			BagSprite.spriteName = m_FBGift;	
			NotAgreeObj.SetActive(true);
			
		}else if(myBagInfo.Type == 10)
		{
			
			BagSprite.spriteName = m_PackAge;	
			NotAgreeObj.SetActive(true);
			
		}else if(myBagInfo.Type == 11)
		{
			
			BagSprite.spriteName = m_Coins;	
			NotAgreeObj.SetActive(true);
			
		}else if(myBagInfo.Type == 12)
		{
			
			BagSprite.spriteName = m_Diam;	
			NotAgreeObj.SetActive(true);
			
		}else if(myBagInfo.Type == 13)
		{
			
			BagSprite.spriteName = m_Wild;	
			NotAgreeObj.SetActive(true);
			
		}else if(myBagInfo.Type == 14)
		{
			
			BagSprite.spriteName = m_Double;	
			NotAgreeObj.SetActive(true);
		}

	}

    void GetInfoByStyle(int index)
    {
        myBagInfo = m_ControlMgr.m_DBMgr.m_BagDB.F_GetRankByIndex(index);
    }
}
