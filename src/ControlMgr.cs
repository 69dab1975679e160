using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's hub, on the object named "DataMgr" (the Java callbacks' target) that is kept across
/// scenes: creates and holds the managers and helpers every script reaches through
/// ViewBase.m_ControlMgr. Properties, not fields, so the engine does not fill them with scene
/// objects before Awake creates them.
/// </summary>
public class ControlMgr : MonoBehaviour
{
	public DBMgr m_DBMgr { get; private set; }
	public EventMgr m_EventMgr { get; private set; }
	public AlertMgr m_AlertMgr { get; private set; }
	public SoundMgr m_SoundMgr { get; private set; }
	public AtlasMgr m_AtlasMgr { get; private set; }
	public ResHelper m_ResHelper { get; private set; }
	public PhoneHelper m_PhoneHelper { get; private set; }
	public NetManager.WebHelper m_WebHelper { get; private set; }
	public FaceBookHelper m_FbHelper { get; private set; }
	public GoogleServerHelper m_GoogleServerHelper { get; private set; }

	void Awake()
	{
		gameObject.name = "DataMgr";
		DontDestroyOnLoad(gameObject);
		ViewBase.m_ControlMgr = this;

		m_EventMgr = new EventMgr();
		m_AlertMgr = new AlertMgr();
		m_AtlasMgr = new AtlasMgr();
		m_FbHelper = new FaceBookHelper();
		m_GoogleServerHelper = new GoogleServerHelper();
		m_SoundMgr = gameObject.AddComponent<SoundMgr>();
		m_ResHelper = gameObject.AddComponent<ResHelper>();
		m_WebHelper = gameObject.AddComponent<NetManager.WebHelper>();
		m_PhoneHelper = gameObject.AddComponent<PhoneHelper>();
		m_DBMgr = gameObject.AddComponent<DBMgr>();
		m_DBMgr.F_InitData();
	}

	/// <summary>
	/// Checks the video ad service for an ad: MoneyNotEnoughAd 6 when one can play, 7 when none.
	/// </summary>
	public void StartAdFirst()
	{
		m_EventMgr.SendEvent(EM_GAMEEVENT.MoneyNotEnoughAd, Advertisement.IsReady() ? 6 : 7);
	}

	/// <summary>
	/// Plays a video ad (MoneyNotEnoughAd 1), or reports that there is none (4).
	/// </summary>
	public void StartAd()
	{
		if (Advertisement.IsReady())
		{
			m_EventMgr.SendEvent(EM_GAMEEVENT.MoneyNotEnoughAd, 1);
			StartBrandEngage();
		}
		else
		{
			m_EventMgr.SendEvent(EM_GAMEEVENT.MoneyNotEnoughAd, 4);
		}
	}

	/// <summary>
	/// Shows the video; its end comes back as OnMBEResultReceived, a failure as
	/// OnSPBrandEngageErrorReceived.
	/// </summary>
	public void StartBrandEngage()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = delegate(ShowResult result)
		{
			if (result == ShowResult.Finished)
			{
				OnMBEResultReceived("CLOSE_FINISHED");
			}
			else
			{
				OnSPBrandEngageErrorReceived(result.ToString());
			}
		};
		Advertisement.Show(null, options);
	}

	/// <summary>
	/// The video ended ("CLOSE_FINISHED"): MoneyNotEnoughAd 3 asks for its coins.
	/// </summary>
	public void OnMBEResultReceived(string Result)
	{
		if (Result == "CLOSE_FINISHED")
		{
			m_EventMgr.SendEvent(EM_GAMEEVENT.MoneyNotEnoughAd, 3);
		}
	}

	/// <summary>
	/// The video could not play: MoneyNotEnoughAd 2.
	/// </summary>
	public void OnSPBrandEngageErrorReceived(string Reason)
	{
		m_EventMgr.SendEvent(EM_GAMEEVENT.MoneyNotEnoughAd, 2);
	}
}
