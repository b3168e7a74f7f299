// Stand-in for the AdMob SDK (GoogleMobileAds.Api), with no network: LoadAd makes an ad loaded at once,
// Show and Hide print, and a shown interstitial is closed by the player, which raises OnAdClosed. An
// interstitial is one-use: once shown it loads no more, and Destroy prints.
using System;
using UnityEngine;

#pragma warning disable 67 // events of the SDK that this stand-in never raises

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition
	{
		Bottom
	}

	public class BannerView
	{
		public event EventHandler OnAdClosed;
		public event EventHandler OnAdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
		}

		public void Show()
		{
			Debug.Log("AdMob banner shown");
		}

		public void Hide()
		{
			Debug.Log("AdMob banner hidden");
		}
	}

	public class InterstitialAd
	{
		public event EventHandler OnAdClosed;
		public event EventHandler OnAdFailedToLoad;
		private bool loaded;
		private bool shown;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = !shown;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Debug.Log("AdMob interstitial shown");
			loaded = false;
			shown = true;
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			Debug.Log("AdMob interstitial destroyed");
		}
	}
}
