using System.Reflection;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// AdsManager's public calls, through the ad networks' stand-ins.
public class AdsManagerTests
{
	public AdsManagerTests()
	{
		PlayerPrefs.DeleteAll();
		Advertisement.videoReady = true;
		Advertisement.videoResult = ShowResult.Finished;
		AdsManager.GetInstance().InitiateAds();
		Chartboost.interstitialCached = true;
	}

	private static string ShowAdAtTurn(int turn)
	{
		PlayerPrefs.SetInt("AD_TO_SHOW", turn);
		AdsManager.GetInstance();
		return Printed.By(AdsManager.ShowAd);
	}

	[Fact]
	public void InitiateAdsSetsUpOnceAndOnlyWhileEnabled()
	{
		// InitiateAds already ran in the constructor. The single didCloseInterstitial log line
		// checked below shows that this second call did not attach the close handler twice.
		AdsManager.GetInstance().InitiateAds();
		Assert.True(AdsManager.interstitial.IsLoaded());
		AdsManager.showLogMsgs = true;
		string shown = Printed.By(() => Chartboost.showInterstitial(CBLocation.Default));
		AdsManager.showLogMsgs = false;
		Assert.Single(shown.Split('\n'), line => line.StartsWith("didCloseInterstitial"));

		FieldInfo isInit = typeof(AdsManager).GetField("isInit", BindingFlags.NonPublic | BindingFlags.Static);
		BannerView banner = AdsManager.bannerView;
		// With isInit cleared and isEnabled false, InitiateAds must leave bannerView null and
		// isInit false. The saved banner and flags are restored afterwards so that the shared
		// static state matches what later tests expect.
		isInit.SetValue(null, false);
		AdsManager.bannerView = null;
		AdsManager.isEnabled = false;
		AdsManager.GetInstance().InitiateAds();
		Assert.Null(AdsManager.bannerView);
		Assert.False((bool)isInit.GetValue(null));
		AdsManager.isEnabled = true;
		AdsManager.bannerView = banner;
		isInit.SetValue(null, true);
	}

	[Fact]
	public void ShowAdTakesTurnsAndFallsThroughToHeyzap()
	{
		// From turn 0 the networks rotate Unity Ads, AdMob, Chartboost, then Unity Ads again, so
		// after four calls the saved turn is 1, the one after Unity Ads.
		Assert.StartsWith("Unity Ads video shown", ShowAdAtTurn(0));
		Assert.StartsWith("AdMob interstitial shown", Printed.By(AdsManager.ShowAd));
		Assert.StartsWith("Chartboost interstitial shown", Printed.By(AdsManager.ShowAd));
		Assert.StartsWith("Unity Ads video shown", Printed.By(AdsManager.ShowAd));
		Assert.Equal(1, PlayerPrefs.GetInt("AD_TO_SHOW"));

		// Each network that cannot serve hands the turn on. A video that is not ready gives AdMob.
		// A fresh InterstitialAd that never loaded gives Chartboost. An uncached Chartboost gives
		// Heyzap.
		Advertisement.videoReady = false;
		Assert.StartsWith("AdMob interstitial shown", ShowAdAtTurn(0));
		InterstitialAd interstitial = AdsManager.interstitial;
		AdsManager.interstitial = new InterstitialAd("not loaded");
		Assert.StartsWith("Chartboost interstitial shown", ShowAdAtTurn(1));
		Chartboost.interstitialCached = false;
		Assert.StartsWith("Heyzap interstitial shown", ShowAdAtTurn(2));
		AdsManager.interstitial = interstitial;
	}

	[Fact]
	public void BannerShowsAndHides()
	{
		Assert.Equal("AdMob banner shown", Printed.By(AdsManager.ShowBannerAd).Trim());
		Assert.Equal("AdMob banner hidden", Printed.By(AdsManager.HideAdMobBanner).Trim());
	}

	[Fact]
	public void RewardAdReportsFinishedOrFailed()
	{
		int finished = 0, failed = 0;
		// An empty zone reaches Show as the default placement. Finished counts as finished, while
		// Skipped and Failed both count as failed, hence (1, 2). A video that is not ready prints
		// nothing and still reports failure, hence (1, 3).
		Assert.Contains("the default placement", Printed.By(() => AdsManager.ShowRewardAd("", () => finished++, () => failed++)));
		Assert.Equal((1, 0), (finished, failed));
		Advertisement.videoResult = ShowResult.Skipped;
		AdsManager.ShowRewardAd("rewardedVideo", () => finished++, () => failed++);
		Advertisement.videoResult = ShowResult.Failed;
		AdsManager.ShowRewardAd("rewardedVideo", () => finished++, () => failed++);
		Assert.Equal((1, 2), (finished, failed));

		Advertisement.videoReady = false;
		Assert.False(AdsManager.IsReady("rewardedVideo"));
		Assert.Equal("", Printed.By(() => AdsManager.ShowRewardAd("rewardedVideo", () => finished++, () => failed++)));
		Assert.Equal((1, 3), (finished, failed));
	}

	[Fact]
	public void RateAndMoreOpenTheStoreLinks()
	{
		Assert.StartsWith("open market://details?id=", Printed.By(AdsManager.ShowRate));
		Assert.StartsWith("open market://search?q=pub:", Printed.By(AdsManager.ShowMore));
	}

	[Fact]
	public void ClosedInterstitialsLoadAgain()
	{
		InterstitialAd shown = AdsManager.interstitial;
		Assert.Contains("AdMob interstitial destroyed", ShowAdAtTurn(1));
		Assert.NotSame(shown, AdsManager.interstitial);
		Assert.True(AdsManager.interstitial.IsLoaded());
		ShowAdAtTurn(2);
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
	}
}
