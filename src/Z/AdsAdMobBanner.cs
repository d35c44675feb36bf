using UnityEngine;
using GoogleMobileAds.Api;

namespace Z
{
	/// <summary>
	/// Top smart banner. shouldShow remembers the last ShowAd or HideAd call, so a banner that
	/// loads later still follows it.
	/// </summary>
	public class AdsAdMobBanner : AdsBehaviour
	{

		#region members

		[SerializeField]
		private BannerView bannerView;

		private bool instantiated = false;
		private bool adLoaded = false;
		private bool shouldShow = false;


		#endregion

		#region constructors	

		public AdsAdMobBanner (string _idAndroid, string _IdIOS, bool _testMode)
		{
			Debug.Log ("[AdsAdMobBanner] Constructor with parameters Called ");
			Configure (_idAndroid, _IdIOS, _testMode);
		}

		#endregion

		#region methods override 
		//Mediation-Plugin Funciton
		public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
		{
			base.Configure (_idAndroid, _IdIOS, _testMode);

			Debug.Log (string.Format ("[AdsAdMobBanner] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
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
			bannerView = new BannerView (admobId, AdSize.SmartBanner, AdPosition.Top);
			print ("[AdmobBanner]-> InstentiateBanner ()-- ID:" + admobId);
			bannerView.OnAdLoaded += HandleAdLoaded;
			bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
			bannerView.OnAdOpening += HandleAdOpened;
			bannerView.OnAdClosed += HandleAdClosing;
			// Two handlers are attached to OnAdClosed, so each close runs both. OnDestroy must
			// remove the same pair.
			bannerView.OnAdClosed += HandleAdClosed;
			bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
			loadBannerReq ();
			// Set only after the first request is sent. Before Init, ShowAd just records
			// shouldShow and returns.
			instantiated = true;

		}

		public override void LoadAd ()
		{
			base.LoadAd ();
		}

		public override void ShowAd ()
		{
			base.ShowAd ();
			shouldShow = true;
			if (!instantiated) {
				print ("[AdmobBanner]-> show () - error not instansiated");
				return;
			}
			print ("[AdmobBanner]-> show ()");
			// When no ad is loaded, a fresh request goes out, and HandleAdLoaded shows it because
			// shouldShow is now true.
			if (adLoaded) {
				bannerView.Show ();
			} else {
				print ("[AdmobBanner]-> show () - creating request again");
				loadBannerReq ();
			}
		}

		public override void HideAd ()
		{
			base.HideAd ();
			print ("[AdmobBanner]-> hide ()");
			shouldShow = false;
			bannerView.Hide ();

		}

		public override bool isAdReady ()
		{
			return adLoaded;
		}

		#endregion
		private void loadBannerReq ()
		{
			print ("[AdmobBanner]-> loadBannerReq ()");
			bool isAnalyticsEnabled;
			if (Z_DataPrivacy_Dialog.DataPrivacyConcentStatus == Z_DataPrivacyConcent.optedIn) {
				isAnalyticsEnabled = true;
			} else {
				isAnalyticsEnabled = false;
			}
			// An "npa" value of 1 asks AdMob for non-personalised ads. Any status other than
			// optedIn sends 1.
			int nonPersonalizedAds = 0;
			if (!isAnalyticsEnabled) {
				nonPersonalizedAds = 1;
			}
			AdRequest request = new AdRequest.Builder ()
				                    .AddTestDevice ("SIMULATOR")
				                    .AddTestDevice ("YOUR_TEST_DEVICE_ID")
				                    .AddExtra ("npa", nonPersonalizedAds.ToString ())
				                    .Build ();
			
			bannerView.LoadAd (request);
		}

		#region IAdsBehaviour 

		public void HandleAdLoaded (object sender,System.EventArgs args)
		{
			print ("HandleAdLoaded event received.");
			adLoaded = true;
			// A newly loaded banner is hidden unless ShowAd was the last call, so a reload never
			// shows it unasked.
			if (shouldShow) {
				bannerView.Show ();
			} else
				bannerView.Hide ();
		}

		public void HandleAdFailedToLoad (object sender, System.EventArgs args)
		{
			print ("[AdsAdMobBanner]HandleAdFailedToLoad event received." + args.ToString ());
			// Only the flag is cleared here. Nothing retries until ShowAd is called again.
			adLoaded = false;
		}

		public void HandleAdOpened (object sender, System.EventArgs args)
		{
			print ("[AdsAdMobBanner]HandleAdOpened event received.");
		}

		public void HandleAdClosing (object sender, System.EventArgs args)
		{
			print ("[AdsAdMobBanner]HandleAdClosing event received.");
		}

		public void HandleAdClosed (object sender, System.EventArgs args)
		{
			print ("[AdsAdMobBanner]HandleAdClosed event received.");
		}

		public void HandleAdLeftApplication (object sender, System.EventArgs args)
		{
			print ("[AdsAdMobBanner]HandleAdLeftApplication event received.");
		}	

		#endregion

		private void OnDestroy ()
		{
			bannerView.OnAdLoaded -= HandleAdLoaded;
			bannerView.OnAdFailedToLoad -= HandleAdFailedToLoad;
			bannerView.OnAdOpening -= HandleAdOpened;
			bannerView.OnAdClosed -= HandleAdClosing;
			bannerView.OnAdClosed -= HandleAdClosed;
			bannerView.OnAdLeavingApplication -= HandleAdLeftApplication;
			bannerView.Destroy ();
		}

	}
}
