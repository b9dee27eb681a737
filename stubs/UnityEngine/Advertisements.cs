// A plain stand-in for Unity Ads, not the service: ads are supported and always ready, nothing is
// shown, and every ad reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}



	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}



	public static class Advertisement
	{
		public static bool isSupported => true;

		public static bool IsReady (string zoneId = null) => true;

		public static void Show (string zoneId = null, ShowOptions options = null)
		{
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
