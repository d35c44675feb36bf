// Stand-in for the Google Mobile Ads Unity plugin: an ad network that answers. Each answer comes
// on the main thread one frame after the call, never inside it; a unit id not of AdMob's form
// ca-app-pub-<digits>/<digits> fails to load.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds
{
    /// <summary>
    /// What the three kinds of ad share: their events, loading, and showing a loaded ad.
    /// </summary>
    public class AdBase
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        bool loaded;

        protected void Request(string adUnitId, AdRequest request)
        {
            Debug.Log("[GoogleMobileAds] LoadAd " + adUnitId + " " + request);
            bool valid = Regex.IsMatch(adUnitId, @"^ca-app-pub-\d+/\d+$");
            MainThread.Post(() =>
            {
                loaded = valid;
                Raise(valid ? OnAdLoaded : OnAdFailedToLoad);
            });
        }

        /// <summary>
        /// A loaded ad opens, plays (whilePlaying) and closes; one not loaded does nothing.
        /// </summary>
        protected void Present(Action whilePlaying)
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("[GoogleMobileAds] Show " + GetType().Name);
            MainThread.Post(() =>
            {
                Raise(OnAdOpening);
                whilePlaying();
                Raise(OnAdClosed);
            });
        }

        protected void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Hidden component, kept across level loads, that hands the network's answers to the game on
    /// the main thread in a later frame.
    /// </summary>
    class MainThread : MonoBehaviour
    {
        static MainThread instance;
        readonly List<(int frame, Action answer)> answers = new List<(int frame, Action answer)>();

        internal static void Post(Action answer)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("GoogleMobileAds");
                UnityEngine.Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<MainThread>();
            }
            instance.answers.Add((Engine.frameCount, answer));
        }

        void Update()
        {
            var due = answers.Where(a => a.frame < Engine.frameCount).ToArray();
            answers.RemoveAll(a => a.frame < Engine.frameCount);
            foreach (var a in due)
                a.answer();
        }
    }
}

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Only logs the app id; the plugin's Initialize starts the SDK, and ads here load without
        /// waiting for it.
        /// </summary>
        public static void Initialize(string appId)
        {
            Debug.Log("[GoogleMobileAds] Initialize " + appId);
        }
    }

    public enum AdSize
    {
        SmartBanner
    }

    public enum AdPosition
    {
        Top
    }

    public class AdRequest
    {
        readonly List<string> testDevices = new List<string>();
        readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        readonly List<Mediation.MediationExtras> mediationExtras = new List<Mediation.MediationExtras>();

        public override string ToString()
        {
            return "testDevices: " + string.Join(",", testDevices)
                + " extras: " + string.Join(",", extras.Select(e => e.Key + "=" + e.Value))
                + " mediation: " + string.Join(",", mediationExtras.SelectMany(m => m.Extras).Select(e => e.Key + "=" + e.Value));
        }

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.extras[key] = value;
                return this;
            }

            public Builder AddMediationExtras(Mediation.MediationExtras extras)
            {
                request.mediationExtras.Add(extras);
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class BannerView : AdBase
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Request(adUnitId, request);
        }

        public void Show()
        {
            Debug.Log("[GoogleMobileAds] Banner " + adUnitId + " visible");
        }

        public void Hide()
        {
            Debug.Log("[GoogleMobileAds] Banner " + adUnitId + " hidden");
        }

        /// <summary>
        /// Only logs; the plugin's Destroy removes the banner view and frees it.
        /// </summary>
        public void Destroy()
        {
            Debug.Log("[GoogleMobileAds] Banner " + adUnitId + " destroyed");
        }
    }

    public class InterstitialAd : AdBase
    {
        readonly string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Request(adUnitId, request);
        }

        public void Show()
        {
            Present(() => { });
        }

        /// <summary>
        /// Empty here; the plugin's Destroy frees the interstitial.
        /// </summary>
        public void Destroy()
        {
        }
    }

    /// <summary>
    /// One shared instance; the unit id comes with each LoadAd. A shown video is watched to the
    /// end.
    /// </summary>
    public class RewardBasedVideoAd : AdBase
    {
        static RewardBasedVideoAd instance;

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<EventArgs> OnAdRewarded;

        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Request(adUnitId, request);
        }

        public void Show()
        {
            Present(() =>
            {
                Raise(OnAdStarted);
                Raise(OnAdRewarded);
            });
        }
    }
}
