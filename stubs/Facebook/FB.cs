// Stand-in for the Facebook SDK: a plain sign-in of one local player; every call answers at once.
using System.Collections.Generic;
using System.IO;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;

public static class FB
{
	const string LocalUserId = "10000000001";

	// The local player's two friends, as "/me" and "/me/friends" list them.
	const string Friends = "{\"data\":[{\"id\":\"10000000002\",\"name\":\"Friend One\"},{\"id\":\"10000000003\",\"name\":\"Friend Two\"}]}";

	// The SDK keeps its session on the device; here a file in the game's data folder.
	static string SessionFile
	{
		get { return Path.Combine(Application.persistentDataPath, "fb_session"); }
	}

	public static bool IsLoggedIn { get; private set; }

	public static string UserId { get; private set; } = "";

	/// <summary>
	/// Restores the session a sign-in left on the device, as the SDK does at start.
	/// </summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		IsLoggedIn = File.Exists(SessionFile);
		UserId = IsLoggedIn ? LocalUserId : "";
		if (onInitComplete != null)
		{
			onInitComplete();
		}
	}

	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		IsLoggedIn = true;
		UserId = LocalUserId;
		File.WriteAllText(SessionFile, LocalUserId);
		Answer(callback, new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + LocalUserId + "\",\"access_token\":\"local\"}"));
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		UserId = "";
		File.Delete(SessionFile);
	}

	/// <summary>
	/// Pictures answer a blank texture, "/me" answers the local player with the friends, and every
	/// other query (friend lists) the friends.
	/// </summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		string path = query.Split('?')[0].TrimEnd('/');
		FBResult result;
		if (path.EndsWith("/picture"))
		{
			result = new FBResult("");
			result.Texture = new Texture2D(64, 64);
		}
		else if (path == "/me" || path == "me")
		{
			result = new FBResult("{\"id\":\"" + LocalUserId + "\",\"name\":\"Local Player\",\"first_name\":\"Local\",\"friends\":" + Friends + "}");
		}
		else
		{
			result = new FBResult(Friends);
		}
		Answer(callback, result);
	}

	/// <summary>
	/// Answers as if the request went to exactly the ids given.
	/// </summary>
	public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		Dictionary<string, object> reply = new Dictionary<string, object>();
		reply["request"] = "1";
		reply["to"] = new List<object>(to ?? new string[0]);
		Answer(callback, new FBResult(Json.Serialize(reply)));
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
	{
		Answer(callback, new FBResult("{\"id\":\"1\"}"));
	}

	static void Answer(FacebookDelegate callback, FBResult result)
	{
		if (callback != null)
		{
			callback(result);
		}
	}
}
