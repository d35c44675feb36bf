// Stand-in for the Google Mobile Ads mediation adapters: each logs what it is given, and the
// AdColony extras travel with the ad request.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api.Mediation
{
    public class MediationExtras
    {
        public Dictionary<string, string> Extras = new Dictionary<string, string>();
    }
}

namespace GoogleMobileAds.Api.Mediation.AdColony
{
    public class AdColonyMediationExtras : MediationExtras
    {
        public void SetGDPRRequired(bool required)
        {
            Extras["gdpr_required"] = required.ToString();
        }

        public void SetGDPRConsentString(string consentString)
        {
            Extras["gdpr_consent_string"] = consentString;
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.AppLovin
{
    public static class AppLovin
    {
        /// <summary>
        /// Only logs; the adapter's call starts the AppLovin SDK.
        /// </summary>
        public static void Initialize()
        {
            Debug.Log("[AppLovin] Initialize");
        }

        public static void SetHasUserConsent(bool hasUserConsent)
        {
            Debug.Log("[AppLovin] SetHasUserConsent " + hasUserConsent);
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.Chartboost
{
    public static class Chartboost
    {
        public static void RestrictDataCollection(bool shouldRestrict)
        {
            Debug.Log("[Chartboost] RestrictDataCollection " + shouldRestrict);
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.UnityAds
{
    public static class UnityAds
    {
        public static void SetGDPRConsentMetaData(bool consent)
        {
            Debug.Log("[UnityAds] SetGDPRConsentMetaData " + consent);
        }
    }
}
