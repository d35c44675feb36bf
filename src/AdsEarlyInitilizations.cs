/*
 * Initializes the mobile ad SDKs once at startup and passes the player's privacy choice to the
 * mediation networks, first in Start and then again each time the dialog raises
 * DataPrivacyChanged.
 */
using GoogleMobileAds.Api.Mediation.AppLovin;
using GoogleMobileAds.Api.Mediation.Chartboost;
using GoogleMobileAds.Api.Mediation.UnityAds;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsEarlyInitilizations : MonoBehaviour
{
	private bool _hasDataPrivacyConcent;

	void Awake ()
	{	
		MobileAds.Initialize (Z.ZSettings.Instance.Admob_App_Id);

		AppLovin.Initialize ();
	}

	void Start ()
	{
		ConcentCheck ();
	}

	void OnEnable ()
	{
		Z_DataPrivacy_Dialog.DataPrivacyChanged += ConcentCheck;
	}

	void OnDisable ()
	{
		Z_DataPrivacy_Dialog.DataPrivacyChanged -= ConcentCheck;
	}

	void ConcentCheck ()
	{
		if (Z_DataPrivacy_Dialog.DataPrivacyConcentStatus == Z_DataPrivacyConcent.optedIn) {
			_hasDataPrivacyConcent = true;
		} else {
			_hasDataPrivacyConcent = false;
		}
		AppLovin.SetHasUserConsent (_hasDataPrivacyConcent);

		// Chartboost data collection is restricted on every call, whatever the status; only
		// AppLovin and Unity Ads follow the player's choice.
		Chartboost.RestrictDataCollection (true);
		UnityAds.SetGDPRConsentMetaData (_hasDataPrivacyConcent);

		Debug.Log ("Data Privacy Updated :" + _hasDataPrivacyConcent);
	}
}
