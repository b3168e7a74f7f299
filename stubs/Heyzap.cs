// Stand-in for the Heyzap SDK, with no network: an interstitial is available once the SDK is started.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static bool started;

		public static void Start(string publisherId, int options)
		{
			started = true;
		}
	}

	public static class HZIncentivizedAd
	{
		public static void Fetch()
		{
		}
	}

	public static class HZInterstitialAd
	{
		public static bool IsAvailable()
		{
			return HeyzapAds.started;
		}

		public static void Show()
		{
			Debug.Log("Heyzap interstitial shown");
		}
	}
}
