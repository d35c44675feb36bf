using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Rewarded video through the plugin's shared RewardBasedVideoAd instance. Readiness is kept in the
/// base class's VideoIsLoaded.
/// </summary>
public class AdsAdMobRewarded : RewardedAdsBehaviour
{

	#region members
	private RewardBasedVideoAd _RewardBasedVideoAd;

	#endregion

	#region constructors	

	public AdsAdMobRewarded (string _idAndroid, string _IdIOS, bool _testMode)
	{
		Debug.Log ("[AdAdMobRewarded] Constructor with parameters Called ");
		Configure (_idAndroid, _IdIOS, _testMode);
	}

	#endregion

	#region methods override 

	public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
	{
		base.Configure (_idAndroid, _IdIOS, _testMode);

		Debug.Log (string.Format ("[AdAdMobRewarded] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
	}

	protected override void Init ()
	{
			
		// Instance is shared across the plugin, so these handlers fire for any load on it.
		// OnDestroy must detach them.
		_RewardBasedVideoAd = RewardBasedVideoAd.Instance;

		_RewardBasedVideoAd.OnAdLoaded += HandleAdLoaded;
		_RewardBasedVideoAd.OnAdFailedToLoad += HandleAdFailedToLoad;
		_RewardBasedVideoAd.OnAdOpening += HandleAdOpened;
		_RewardBasedVideoAd.OnAdStarted += HandleRewardBasedVideoStarted;
		_RewardBasedVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
		_RewardBasedVideoAd.OnAdClosed += HandleAdClosed;
		_RewardBasedVideoAd.OnAdLeavingApplication += HandleAdLeftApplication;
		requestVideoInterstitial ();
		base.Init ();
	}

	void Start ()
	{
		
	}

	void Update ()
	{
		
	}

	public override void LoadVideo ()
	{
		// No request is sent while a video is still loaded.
		if (!VideoIsLoaded)
			requestVideoInterstitial ();
	}

	private void requestVideoInterstitial ()
	{
		string admobId = string.Empty;
#if UNITY_IOS
		admobId = m_iosGameId;
#else
		admobId = m_androidGameId;
#endif
		Debug.Log ("[AdAdMobRewarded]-> requestVideoInterstitial ()-ID:" + admobId);
		bool isAnalyticsEnabled;
		if (Z_DataPrivacy_Dialog.DataPrivacyConcentStatus == Z_DataPrivacyConcent.optedIn) {
			isAnalyticsEnabled = true;
		} else {
			isAnalyticsEnabled = false;
		}

		GoogleMobileAds.Api.Mediation.AdColony.AdColonyMediationExtras adColonyMediationExtras = new GoogleMobileAds.Api.Mediation.AdColony.AdColonyMediationExtras ();
		adColonyMediationExtras.SetGDPRRequired (true);	
		if (isAnalyticsEnabled)
			adColonyMediationExtras.SetGDPRConsentString ("1"); // 1==optedIn	
		// "npa" is 1 for every status except optedIn, which asks for non-personalised ads.
		int nonPersonalizedAds = 0;
		if (!isAnalyticsEnabled) {
			nonPersonalizedAds = 1;
		}
		AdRequest request = new AdRequest.Builder ()
			                    .AddTestDevice ("SIMULATOR")
			                    .AddTestDevice ("YOUR_TEST_DEVICE_ID")
			                    .AddMediationExtras (adColonyMediationExtras)
			                    .AddExtra ("npa", nonPersonalizedAds.ToString ())
			                    .Build ();
		// For rewarded video the unit id is passed with LoadAd rather than to a constructor.
		_RewardBasedVideoAd.LoadAd (request, admobId);
	}

	#region IRewardedAdsBehaviour implementation
	public void HandleAdLoaded (object sender, EventArgs args)
	{
		Debug.Log ("[AdAdMobRewarded]->HandleAdLoaded event received.");
		VideoIsLoaded = true;
	}

	public void HandleAdFailedToLoad (object sender, EventArgs args)
	{
		Debug.Log ("[AdAdMobRewarded]->HandleAdFailedToLoad event received.");
		// The manager is told about the failure before the flag is cleared.
		VideoFailedPlaying ();
		VideoIsLoaded = false;
	}

	public void HandleAdOpened (object sender, EventArgs args)
	{
		Debug.Log ("[AdAdMobRewarded]->HandleAdOpened event received.");
	}

	public void HandleRewardBasedVideoStarted (object sender, EventArgs args)
	{
		Debug.Log ("[AdAdMobRewarded]->HandleRewardBasedVideoStarted event received.");
		VideoStartedPlaying ();
	}

	public void HandleRewardBasedVideoRewarded (object sender, EventArgs args)
	{
		print ("[AdAdMobRewarded]->HandleRewardBasedVideoRewarded event received.");
		// Only the reward callback is reported as a finished video. A close without a reward
		// reports nothing.
		VideoFinishedPlaying ();
	}

	public void HandleAdClosed (object sender, EventArgs args)
	{
		Debug.Log ("[AdAdMobRewarded]->HandleAdClosed event received.");
		VideoIsLoaded = false;
	}

	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		Debug.Log ("[AdAdMobRewarded]->HandleAdLeftApplication event received.");
		// Leaving the app is reported to the manager as a skip.
		VideoSkipped ();
		VideoIsLoaded = false;
	}
	#endregion

	public override void ShowVideo ()
	{
		Debug.Log ("Showing Unity Rewarded Video?:" + VideoIsLoaded.ToString ());
		// Nothing is requested when no video is loaded. LoadVideo has to run first.
		if (VideoIsLoaded) {
			_RewardBasedVideoAd.Show ();
		}
	}
	#endregion
	void OnDestroy ()
	{
		
		// Only the handlers are detached. The shared instance is left alive.
		_RewardBasedVideoAd.OnAdLoaded -= HandleAdLoaded;
		_RewardBasedVideoAd.OnAdFailedToLoad -= HandleAdFailedToLoad;
		_RewardBasedVideoAd.OnAdOpening -= HandleAdOpened;
		_RewardBasedVideoAd.OnAdStarted -= HandleRewardBasedVideoStarted;
		_RewardBasedVideoAd.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		_RewardBasedVideoAd.OnAdClosed -= HandleAdClosed;
		_RewardBasedVideoAd.OnAdLeavingApplication -= HandleAdLeftApplication;
	}

}
