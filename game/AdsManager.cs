/*
 * Wraps several ad networks behind one singleton. InitiateAds loads an AdMob banner and
 * interstitial, starts Heyzap and caches a Chartboost interstitial. After that, ShowAd picks a
 * network from a rotation saved in PlayerPrefs under AD_TO_SHOW. Each call moves the rotation on,
 * so successive interstitials lead with Unity Ads, then AdMob, then Chartboost, each falling back
 * to the others when its own ad is not ready. Closing an AdMob interstitial or banner, or a
 * Chartboost interstitial, starts a fresh load. Rewarded video goes through Unity Ads alone, with
 * results passed to caller-supplied callbacks held in static fields.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Heyzap;

/// <summary>
/// A plain class rather than a component, so it has no scene lifetime; its ad objects live in
/// static fields and persist for as long as the app runs.
/// </summary>
public class AdsManager  {

	private static AdsManager instance;

	/// <summary>
	/// Switch for whether to run ads or not.
	/// </summary>
	public static bool isEnabled = true;
	/// <summary>
	/// Rotation index: 0, 1 and 2 select which network ShowAd tries first; -1 is what GetInstance
	/// reads when nothing has been saved yet.
	/// </summary>
	private static int adToShow = -1;
	
	public static AdsManager GetInstance()
	{		
		// Re-reads the saved rotation on every call, overwriting the in-memory value. With no
		// saved key it becomes -1, so a following ShowAd matches no case, shows nothing and only
		// advances the index to 0.
		adToShow=PlayerPrefs.GetInt("AD_TO_SHOW", -1);
		if (instance==null)
		{
			instance = new AdsManager();
		}
		return instance;
	}
	
	#region AdMob
	private string ADMOB_ID_BANNER = "YOUR_ADMOB_BANNER_UNIT_ID";

	private string ADMOB_ID_INTERSTITIAL = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	
	public static BannerView bannerView;
	public static InterstitialAd interstitial;
	private static bool isInit;

	public static bool showLogMsgs = true;
	
	/// <summary>
	/// isInit makes repeat calls return at once, so ads are requested and handlers attached only
	/// once. When isEnabled is false nothing is created and isInit stays false, so a later call
	/// after enabling still initialises.
	/// </summary>
	public void InitiateAds() {
		if(isInit)
			return;

		if(isEnabled) {
			RequestBanner();
			RequestInterstitial();

			// HeyZap
			HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZIncentivizedAd.Fetch();

			// Chartboost
			Chartboost.cacheInterstitial(CBLocation.Default);
			SetupDelegates();
			
			// Here the missing-key default is 0, unlike the -1 used by GetInstance.
			adToShow = PlayerPrefs.GetInt("AD_TO_SHOW", 0);
			isInit = true;
			// Turns off logging in every handler below once initialisation is done.
			showLogMsgs = false;
		}
	}

	/// <summary>
	/// interstitial is only assigned by RequestInterstitial, so InitiateAds must have run with
	/// isEnabled true before this is called.
	/// </summary>
	public static void ShowAd() {
		if(isEnabled) {
			// Wraps the rotation: after a show at index 2 the saved value is 3, and this resets it
			// to 0 on the next call.
			if(adToShow > 2)
				adToShow = 0;

			// Each case tries one network first and the others in a fixed order, with Heyzap
			// always last. If none is ready nothing is shown, but the index still advances.
			switch(adToShow) {
			case 0:
				if(Advertisement.IsReady()) {
					Advertisement.Show();
				} else if(interstitial.IsLoaded()) {
					interstitial.Show();
				} else if(Chartboost.hasInterstitial(CBLocation.Default)) {
					Chartboost.showInterstitial(CBLocation.Default);
				} else if(HZInterstitialAd.IsAvailable()) {
					HZInterstitialAd.Show();
				}
				break;

			case 1:
				if(interstitial.IsLoaded()) {
					interstitial.Show();
				} else if(Advertisement.IsReady()) {
					Advertisement.Show();
				} else if(Chartboost.hasInterstitial(CBLocation.Default)) {
					Chartboost.showInterstitial(CBLocation.Default);
				} else if(HZInterstitialAd.IsAvailable()) {
					HZInterstitialAd.Show();
				}
				break;
			case 2:
				if(Chartboost.hasInterstitial(CBLocation.Default)) {
					Chartboost.showInterstitial(CBLocation.Default);
				} else if(interstitial.IsLoaded()) {
					interstitial.Show();
				} else if(Advertisement.IsReady()) {
					Advertisement.Show();
				} else if(HZInterstitialAd.IsAvailable()) {
					HZInterstitialAd.Show();
				}
				break;
			}
			
			adToShow++;
			// Saved at once so the rotation continues across app restarts.
			PlayerPrefs.SetInt("AD_TO_SHOW", adToShow);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// bannerView exists only after InitiateAds, which starts loading it at the bottom of the
	/// screen.
	/// </summary>
	public static void ShowBannerAd() {
		if(isEnabled)
			bannerView.Show();
	}
	
	public static void HideAdMobBanner()
	{
		if(isEnabled)
			bannerView.Hide();
	}
	
	/// <summary>
	/// Method to create the Interstitial Ad.
	/// 
	/// Always follow the following order for both Interstitial and Banner ads: 
	///  Declaration > New ID > New Request  (in that row)
	///  Attach any events you need > Then Load Ad.
	/// </summary>
	private void RequestInterstitial()
	{
		if(isEnabled) {
			interstitial = new InterstitialAd(ADMOB_ID_INTERSTITIAL);
			interstitial.OnAdClosed += InterstitialOnAdClosed;
			// Failure handling is attached before LoadAd so a failure of this very first load is
			// also caught.
			interstitial.OnAdFailedToLoad += InterstitialOnAdFailedToLoad;
			interstitial.LoadAd(CreateAdRequest());
		}
	}

	/// <summary>
	/// An interstitial is used once: as soon as one closes it is destroyed and a new one is
	/// requested, so a later ShowAd finds one ready.
	/// </summary>
	private void InterstitialOnAdClosed(object sender, EventArgs args) {
		if(showLogMsgs)
			Debug.Log("InterstitialOnAdClosed => " + args.ToString());

		interstitial.Destroy();
		RequestInterstitial();
	}
	
	/// <summary>
	/// Each failure issues a new load at once on the same InterstitialAd object, with no delay or
	/// count between attempts.
	/// </summary>
	private void InterstitialOnAdFailedToLoad(object sender, EventArgs args) {
		if(showLogMsgs) {
			Debug.Log("InterstitialOnAdFailedToLoad => " + args.ToString());
		}
		interstitial.LoadAd(CreateAdRequest());
	}
	
	private void RequestBanner()
	{
		if(isEnabled) {
			// SmartBanner sizes the banner to the screen width; it is anchored to the bottom.
			bannerView = new BannerView(ADMOB_ID_BANNER, AdSize.SmartBanner, AdPosition.Bottom);
			
			bannerView.OnAdClosed   += BannerOnAdClosed;
			bannerView.OnAdFailedToLoad += BannerOnAdFailedToLoad;

			bannerView.LoadAd( CreateAdRequest() );
		}
	}

	/// <summary>
	/// Reloads the same banner after the user returns from it, so fresh content is ready.
	/// </summary>
	private void BannerOnAdClosed(object sender, EventArgs args) {
		bannerView.LoadAd(CreateAdRequest());
	}

	// Example of an event.
	private void BannerOnAdFailedToLoad(object sender, EventArgs args) {}

	private AdRequest CreateAdRequest()
	{
		// Every request marks the simulator as a test device, so AdMob serves test ads there.
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
				.Build();
	}
	#endregion


	/// <summary>
	/// Passes the zone straight to Unity Ads; a null zone means the default placement.
	/// </summary>
	public static bool IsReady(string zoneID) {
		return Advertisement.IsReady(zoneID);
	}

	public static void ShowRewardAd(string zoneID, System.Action handleFinished, System.Action handleFailed) {
		// An empty string becomes null so Unity Ads uses its default placement rather than looking
		// up a zone with an empty name.
		if (string.IsNullOrEmpty(zoneID)) zoneID = null;	// Default is null

		// Callbacks are stored statically, so a second call before the first ad finishes replaces
		// the first caller's handlers.
		_handleFinished = handleFinished;
		_handleFailed = handleFailed;

		if (Advertisement.IsReady(zoneID)) {
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show(zoneID, options);
		} else {
			// When no ad is ready, the failure callback runs synchronously, before this method
			// returns.
			if (!object.ReferenceEquals(_handleFailed, null)) _handleFailed();
		}
	}

	private static System.Action _handleFinished;
	private static System.Action _handleFailed;
	private static System.Action _handleSkipped;

	/// <summary>
	/// Maps Unity Ads results to the stored callbacks. Only Finished counts as success; Skipped and
	/// Failed both call the failure handler, so a skipped rewarded video is treated like a failed
	/// one.
	/// </summary>
	private static void HandleShowResult (ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			if(showLogMsgs)
				Debug.Log ("The ad was successfully shown.");
			if (!object.ReferenceEquals(_handleFinished, null)) _handleFinished();
			break;
		case ShowResult.Skipped:
			if(showLogMsgs)
				Debug.LogWarning ("The ad was skipped before reaching the end.");
			if (!object.ReferenceEquals(_handleFailed, null)) _handleFailed();
			break;
		case ShowResult.Failed:
			if(showLogMsgs)
				Debug.Log ("The ad failed to be shown.");
			if (!object.ReferenceEquals(_handleFailed, null)) _handleFailed();
			break;
		}
	}

	/// <summary>
	/// On Android a market: URI is handed to the store app; this one opens the game's own listing.
	/// </summary>
	public static void ShowRate()
	{
		Application.OpenURL ("market://details?id=com.allevex.commando.black.troopers");
	}
	
	/// <summary>
	/// Opens a store search for the publisher's other apps.
	/// </summary>
	public static void ShowMore()
	{
		Application.OpenURL ("market://search?q=pub:ALLEVEX");
	}
	
	/// <summary>
	/// Attaches one handler to each Chartboost event. It is only reached from InitiateAds behind
	/// the isInit guard; a second run of these += lines would attach every handler twice.
	/// </summary>
	private void SetupDelegates() {
		Chartboost.didInitialize += didInitialize;
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		// The should-display handlers all return true, so Chartboost may show every interstitial,
		// More Apps page and rewarded video it has ready.
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;
		Chartboost.didClickMoreApps += didClickMoreApps;
		Chartboost.didCacheMoreApps += didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps += didDisplayMoreApps;
		Chartboost.didFailToRecordClick += didFailToRecordClick;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		Chartboost.didCacheInPlay += didCacheInPlay;
		Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
		Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
		Chartboost.willDisplayVideo += willDisplayVideo;
	}
	
	#region delegate functions
	/// <summary>
	/// Every handler below only logs, gated by showLogMsgs. The exceptions are
	/// didCloseInterstitial, which also re-caches, and the should-display handlers, which return
	/// true.
	/// </summary>
	void didInitialize(bool status) {
		if(showLogMsgs) {
			Debug.Log("didInitialize: " + string.Format("{0}", status));
		}
	}
	
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
		if(showLogMsgs) {
			Debug.Log("didFailToLoadInterstitial: " + string.Format("{0} at location {1}", error, location));
		}
	}
	
	void didDismissInterstitial(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didDismissInterstitial: " + string.Format("{0}", location));
		}
	}
	
	void didCloseInterstitial(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didCloseInterstitial: " + string.Format("{0}", location));
		}
		// Re-caches straight after a close so the Chartboost branch of ShowAd has an ad to find
		// again.
		Chartboost.cacheInterstitial(CBLocation.Default);
	}
	
	void didClickInterstitial(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didClickInterstitial: " + string.Format("{0}", location));
		}
	}
	
	void didCacheInterstitial(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didCacheInterstitial: " + string.Format("{0}", location));
		}
	}
	
	bool shouldDisplayInterstitial(CBLocation location) {
		return true;
	}
	
	void didDisplayInterstitial(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didDisplayInterstitial: " + string.Format("{0}", location));
		}
	}

	void didFailToLoadMoreApps(CBLocation location, CBImpressionError error) {
		if(showLogMsgs) {
			Debug.Log("didFailToLoadMoreApps: " + string.Format("{0} at location: {1}", error, location));
		}
	}

	void didDismissMoreApps(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didDismissMoreApps at location: " + string.Format("{0}", location));
		}
	}
	
	void didCloseMoreApps(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didCloseMoreApps at location: " + string.Format("{0}", location));
		}
	}
	
	void didClickMoreApps(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didClickMoreApps at location: " + string.Format("{0}", location));
		}
	}
	
	void didCacheMoreApps(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didCacheMoreApps at location: " + string.Format("{0}", location));
		}
	}
	
	bool shouldDisplayMoreApps(CBLocation location) {
		return true;
	}
	
	void didDisplayMoreApps(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didDisplayMoreApps: " + string.Format("{0}", location));
		}
	}

	void didFailToRecordClick(CBLocation location, CBClickError error) {
		if( showLogMsgs) {
			Debug.Log("didFailToRecordClick: " + string.Format("{0} at location: {1}", error, location));
		}
	}
	
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
		if(showLogMsgs) {
			Debug.Log("didFailToLoadRewardedVideo: " + string.Format("{0} at location {1}", error, location));
		}
	}
	
	void didDismissRewardedVideo(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didDismissRewardedVideo: " + string.Format("{0}", location));
		}
	}
	
	void didCloseRewardedVideo(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didCloseRewardedVideo: " + string.Format("{0}", location));
		}
	}
	
	void didClickRewardedVideo(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didClickRewardedVideo: " + string.Format("{0}", location));
		}
	}
	
	void didCacheRewardedVideo(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didCacheRewardedVideo: " + string.Format("{0}", location));
		}
	}
	
	bool shouldDisplayRewardedVideo(CBLocation location) {
		return true;
	}
	
	/// <summary>
	/// reward is the amount Chartboost reports. It is only logged here and never reaches the
	/// rewarded-video callbacks, which are driven by Unity Ads.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward) {
		if(showLogMsgs) {
			Debug.Log("didCompleteRewardedVideo: " + string.Format("reward {0} at location {1}", reward, location));
		}
	}
	
	void didDisplayRewardedVideo(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didDisplayRewardedVideo: " + string.Format("{0}", location));
		}
	}

	void didCacheInPlay(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("didCacheInPlay called: " + string.Format("{0}", location));
		}
	}
	
	void didFailToLoadInPlay(CBLocation location, CBImpressionError error) {
		if(showLogMsgs) {
			Debug.Log("didFailToLoadInPlay: " + string.Format("{0} at location: {1}", error, location));
		}
	}
	
	/// <summary>
	/// Empty handler: a click paused for confirmation gets no response here.
	/// </summary>
	void didPauseClickForConfirmation() { }
	
	void willDisplayVideo(CBLocation location) {
		if(showLogMsgs) {
			Debug.Log("willDisplayVideo: " + string.Format("{0}", location));
		}
	}
	#endregion
}
