// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), with no network: a video is shown at once.
// Whether a video is ready and how it ends are fields that a test may set: ready and Finished by default.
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
		public static bool videoReady = true;
		public static ShowResult videoResult = ShowResult.Finished;

		public static bool IsReady()
		{
			return IsReady(null);
		}

		public static bool IsReady(string zoneId)
		{
			return videoReady;
		}

		public static void Show()
		{
			Show(null, null);
		}

		// A null zone is the default placement.
		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("Unity Ads video shown in " + (zoneId ?? "the default placement"));
			if (options != null && options.resultCallback != null)
				options.resultCallback(videoResult);
		}
	}
}
