using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;

/// <summary>
/// The game's side of the Facebook SDK: start-up, sign-in, the player's name and friends, and
/// feed posts.
/// </summary>
public class FaceBookHelper
{
	public void FB_CallFBInit(NetManager.RequestCallbackStringTable CallBack)
	{
		FB.Init(delegate
		{
			if (CallBack != null)
			{
				CallBack(string.Empty);
			}
		});
	}

	/// <summary>
	/// Signs in; once signed in the player counts as a Facebook player (also saved for the next
	/// start). The callback, if any, gets the SDK's answer.
	/// </summary>
	public void FB_CallFBLogin(NetManager.RequestCallbackStringTable CallBack)
	{
		FB.Login("email,publish_actions", delegate (FBResult result)
		{
			if (FB.IsLoggedIn)
			{
				DBMgr db = ViewBase.m_ControlMgr.m_DBMgr;
				db.m_SettingDB.F_FBUserLogin(true, FB.UserId);
				db.m_SettingDB.V_FBState = EM_AccoutStyle.FaceBook;
				db.m_LvDB.V_FBAccount = FB.UserId;
				db.m_LvDB.V_IsFbLogin = true;
			}
			if (CallBack != null)
			{
				CallBack(result.Text);
			}
		});
	}

	/// <summary>
	/// Reads the player's name, picture address and friends into the data classes, then calls back
	/// with the SDK's answer.
	/// </summary>
	public void FB_GetUserNickNameAndFriend(NetManager.RequestCallbackStringTable CallBack)
	{
		FB.API("/me?fields=id,name,friends", HttpMethod.GET, delegate (FBResult result)
		{
			Dictionary<string, object> me = result.Error == null ? Json.Deserialize(result.Text) as Dictionary<string, object> : null;
			if (me != null)
			{
				DBMgr db = ViewBase.m_ControlMgr.m_DBMgr;
				if (me.ContainsKey("name"))
				{
					db.m_LvDB.V_UserNickName = (string)me["name"];
					db.m_SettingDB.V_FBNickName = (string)me["name"];
				}
				db.m_LvDB.V_FBHeadImgAddress = GetPictureURL(FB.UserId, 128, 128);
				if (me.ContainsKey("friends"))
				{
					F_SetFriend(me["friends"] as Dictionary<string, object>);
				}
			}
			if (CallBack != null)
			{
				CallBack(result.Text);
			}
		});
	}

	/// <summary>
	/// Reads the friends list; GetFBFriendOK when there are friends to show, else GetFBFriendNotOK.
	/// </summary>
	public void FB_GetUserFriend()
	{
		FB.API("/me/friends?fields=id,name", HttpMethod.GET, delegate (FBResult result)
		{
			if (result.Error == null)
			{
				F_SetFriend(Json.Deserialize(result.Text) as Dictionary<string, object>);
			}
			Dictionary<string, List<string>> friends = ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_Friend;
			if (result.Error == null && friends != null && friends.Count > 0)
			{
				ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetFBFriendOK);
			}
			else
			{
				ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.GetFBFriendNotOK);
			}
		});
	}

	/// <summary>
	/// Posts the share; EndShare then tells the window: 1 for a level-up, 3 (then open the shop)
	/// or 4 for a race win. IfHasBonus (a share reward is set) changes nothing here: the server
	/// pays the reward.
	/// </summary>
	public void F_SendFeed(EM_ShareStyle Style, bool IfOpenShop, bool IfHasBonus)
	{
		DBMgr db = ViewBase.m_ControlMgr.m_DBMgr;
		int endCode = Style == EM_ShareStyle.WinRace ? (IfOpenShop ? 3 : 4) : (int)Style;
		FB.Feed(string.Empty, db.F_GetStrById(50002), db.F_GetStrById(50001), Style.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, null, delegate (FBResult result)
		{
			ViewBase.m_ControlMgr.m_EventMgr.SendEvent(EM_GAMEEVENT.EndShare, endCode);
		});
	}

	/// <summary>
	/// The graph path of a player's picture.
	/// </summary>
	public static string GetPictureURL(string FacebookId, int Width, int Height, string Type = null)
	{
		string url = "/" + FacebookId + "/picture?width=" + Width + "&height=" + Height;
		if (Type != null)
		{
			url += "&type=" + Type;
		}
		return url;
	}

	// Keeps each friend as id -> [name, picture address].
	private void F_SetFriend(Dictionary<string, object> Friends)
	{
		Dictionary<string, List<string>> friendDic = new Dictionary<string, List<string>>();
		List<object> data = Friends != null && Friends.ContainsKey("data") ? Friends["data"] as List<object> : null;
		if (data != null)
		{
			foreach (object item in data)
			{
				Dictionary<string, object> friend = (Dictionary<string, object>)item;
				string id = (string)friend["id"];
				friendDic[id] = new List<string> { (string)friend["name"], GetPictureURL(id, 64, 64) };
			}
		}
		ViewBase.m_ControlMgr.m_DBMgr.m_LvDB.V_Friend = friendDic;
	}
}
