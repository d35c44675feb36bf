/// <summary>
/// Ads AdMob interstitial. Class that instatiate and use Interstitial Ads from AdMob
/// 
/// </summary>

using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

namespace Z
	{
	/// <summary>
	/// Interstitial wrapper. isLoaded marks an ad that is ready to show. isLoadingInProgress marks
	/// a request that has been sent but not yet answered.
	/// </summary>
	public class AdsAdMobInterstitial : AdsBehaviour
		{

		#region members
		private InterstitialAd interstitial;


		private bool instantiated = false;
		private bool isLoaded =  false;
		private bool isLoadingInProgress = false;

		#endregion

		#region constructors	

		public AdsAdMobInterstitial (string _idAndroid, string _IdIOS, bool _testMode)
			{
			Debug.Log ("[AdsAdMobInterstitial] Constructor with parameters Called ");
			Configure (_idAndroid, _IdIOS, _testMode);
			}

		#endregion

		#region methods override 

		public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
			{
			base.Configure (_idAndroid, _IdIOS, _testMode);

			Debug.Log (string.Format ("[AdsAdMobInterstitial] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
			}

		protected override void Init ()
			{
			base.Init ();
			string admobId = string.Empty;
#if UNITY_IOS
			admobId = m_iosGameId;
#else
			admobId = m_androidGameId;
#endif

			Debug.Log ("[AdsAdMobInterstitial]-> instantiateInterstitital ()-ID:" + admobId);
			interstitial = new InterstitialAd (admobId);
			// Set before the first request, because requestInterstitial returns early while this
			// is false.
			instantiated = true;
			// Add Event Handlers
			interstitial.OnAdLoaded += HandleAdLoaded;
			interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
			interstitial.OnAdOpening += HandleAdOpened;
			interstitial.OnAdClosed += HandleAdClosing;
			interstitial.OnAdClosed += HandleAdClosed;
			interstitial.OnAdLeavingApplication += HandleAdLeftApplication;
			requestInterstitial ();
			}

		public void requestInterstitial ()
			{


			// While an ad is loaded, no new request is sent.
			if (isLoaded)
				return;			

			if (!instantiated) {
				Debug.Log ("[AdsAdMobInterstitial]-> requestInterstitial () - error not instansiated");
				return;
			}
			Debug.Log ("[AdsAdMobInterstitial]-> requestInterstitial ()");

			bool isAnalyticsEnabled;
			if (Z_DataPrivacy_Dialog.DataPrivacyConcentStatus == Z_DataPrivacyConcent.optedIn) {
				isAnalyticsEnabled = true;
			} else {
				isAnalyticsEnabled = false;
			}

			GoogleMobileAds.Api.Mediation.AdColony.AdColonyMediationExtras adColonyMediationExtras = new GoogleMobileAds.Api.Mediation.AdColony.AdColonyMediationExtras ();
			// AdColony gets the choice through its own extras. The consent string is added only
			// when the player opted in.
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
			interstitial.LoadAd (request);

			// Either load callback clears this. ShowAd will not show while it is set.
			isLoadingInProgress = true;
			}

		public override void LoadAd ()
			{
			base.LoadAd ();
			if (interstitial != null)
				requestInterstitial ();
			}

		public override void ShowAd ()
			{
			base.ShowAd ();
			// If the ad is not ready, ShowAd only sends a request. Nothing is shown when it loads,
			// so the caller has to call ShowAd again.
			if (isLoaded & !isLoadingInProgress) {
				interstitial.Show ();
			}
			else {
				requestInterstitial ();
			}
			}

		public override void HideAd ()
			{
			base.HideAd ();

			}

		public override bool isAdReady ()
			{
			return isLoaded;
			}

		#endregion
		#region Interstitial callback handlers

		public void HandleAdLoaded (object sender, EventArgs args)
			{
			Debug.Log ("[AdsAdMobInterstitial]->HandleAdLoaded event received.");
			isLoaded = true;
			isLoadingInProgress = false;
			}

		public void HandleAdFailedToLoad (object sender, EventArgs args)
			{
			Debug.Log ("[AdsAdMobInterstitial]->HandleAdFailedToLoad event received.");
			isLoaded = false;
			isLoadingInProgress = false;
			}

		public void HandleAdOpened (object sender, EventArgs args)
			{
			Debug.Log ("[AdsAdMobInterstitial]->HandleAdOpened event received.");
			}

		public void HandleAdClosing (object sender, EventArgs args)
			{
			Debug.Log ("[AdsAdMobInterstitial]->HandleAdClosing event received.");
			// isLoaded must be cleared before requestInterstitial. Otherwise its early return
			// would skip preloading the next ad.
			isLoaded = false;
			requestInterstitial ();
			}

		public void HandleAdClosed (object sender, EventArgs args)
			{
			Debug.Log ("[AdsAdMobInterstitial]->HandleAdClosed event received.");
			isLoaded = false;
			}

		public void HandleAdLeftApplication (object sender, EventArgs args)
			{
			Debug.Log ("[AdsAdMobInterstitial]->HandleAdLeftApplication event received.");
			isLoaded = false;
			}

		void OnDestroy ()
			{
			interstitial.OnAdLoaded -= HandleAdLoaded;
			interstitial.OnAdFailedToLoad -= HandleAdFailedToLoad;
			interstitial.OnAdOpening -= HandleAdOpened;
			// Both OnAdClosed handlers must be removed, matching the pair added in Init.
			interstitial.OnAdClosed -= HandleAdClosing;
			interstitial.OnAdClosed -= HandleAdClosed;
			interstitial.OnAdLeavingApplication -= HandleAdLeftApplication;
			interstitial.Destroy ();
			}
		#endregion
		}
	}
