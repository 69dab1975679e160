// Stand-in for UnityEngine.Advertisements.Advertisement: a plain ad service that plays each ad to its end at once.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isShowing
		{
			get { return false; }
		}

		public static void Initialize(string appId, bool testMode)
		{
		}

		public static bool IsReady(string zoneId = null)
		{
			return true;
		}

		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(ShowResult.Finished);
			}
		}
	}
}
