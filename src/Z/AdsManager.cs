using UnityEngine;

namespace Z {
    /// <summary>
    /// Holds the game's ads, made with ZSettings' ids: the banner, the interstitial, and the
    /// rewarded video manager on this object. ZLoader creates it.
    /// </summary>
    public class AdsManager : Singleton<AdsManager> {

        protected AdsManager () { }

        public IAds _Banner;
        public IAds _Interstitial;
        public RewardedVideoManager _RewardedVideoManager;

        protected override void Init () {
            base.Init ();

            ZSettings settings = ZSettings.Instance;
            _Banner = new AdsAdMobBanner (settings.GetBannerId (), settings.GetBannerId_iOS (), false);
            _Interstitial = new AdsAdMobInterstitial (settings.GetInterstitialId (), settings.GetInterstitialId_iOS (), false);
            _RewardedVideoManager = gameObject.AddComponent<RewardedVideoManager> ();
        }
    }
}
