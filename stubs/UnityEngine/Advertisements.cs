// Stand-in for Unity Ads (UnityEngine.Advertisements): there is no ad network here. An ad is never
// ready and never showing unless a test's own call sets it; Show reports the ad as watched, or
// the result a test's own call sets.
// Not Unity's code.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool ready;

		internal static ShowResult result = ShowResult.Finished;

		public static bool isShowing { get; internal set; }

		public static string gameId { get; private set; }

		public static bool testMode { get; private set; }

		public static void Initialize(string appId, bool testMode)
		{
			gameId = appId;
			Advertisement.testMode = testMode;
		}

		public static bool IsReady() => ready;

		public static void Show() => Show(null, null);

		public static void Show(string zoneId, ShowOptions options) => options?.resultCallback?.Invoke(result);
	}
}
