// Stand-in for the Chartboost SDK (ChartboostSDK), with no network: cacheInterstitial caches one at once,
// and a shown interstitial is displayed and closed by the player, raising the events in that order.
// interstitialCached is the readiness that a test may set.
using System;
using UnityEngine;

#pragma warning disable 67 // events of the SDK that this stand-in never raises

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		private string name;

		private CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public enum CBImpressionError
	{
	}

	public enum CBClickError
	{
	}

	public static class Chartboost
	{
		public static bool interstitialCached;

		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation> didClickInterstitial;
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
		public static event Action<CBLocation> didDismissMoreApps;
		public static event Action<CBLocation> didCloseMoreApps;
		public static event Action<CBLocation> didClickMoreApps;
		public static event Action<CBLocation> didCacheMoreApps;
		public static event Func<CBLocation, bool> shouldDisplayMoreApps;
		public static event Action<CBLocation> didDisplayMoreApps;
		public static event Action<CBLocation, CBClickError> didFailToRecordClick;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation> didClickRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didDisplayRewardedVideo;
		public static event Action<CBLocation> didCacheInPlay;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInPlay;
		public static event Action didPauseClickForConfirmation;
		public static event Action<CBLocation> willDisplayVideo;

		public static void cacheInterstitial(CBLocation location)
		{
			interstitialCached = true;
			if (didCacheInterstitial != null)
				didCacheInterstitial(location);
		}

		/// <summary>
		/// The location is ignored: one flag stands for every location, whereas the SDK keeps a
		/// separate cache for each location, so a test that caches one location sees an
		/// interstitial at all of them.
		/// </summary>
		public static bool hasInterstitial(CBLocation location)
		{
			return interstitialCached;
		}

		public static void showInterstitial(CBLocation location)
		{
			if (shouldDisplayInterstitial != null && !shouldDisplayInterstitial(location))
				return;
			interstitialCached = false;
			Debug.Log("Chartboost interstitial shown at " + location);
			if (didDisplayInterstitial != null)
				didDisplayInterstitial(location);
			if (didCloseInterstitial != null)
				didCloseInterstitial(location);
		}
	}
}
