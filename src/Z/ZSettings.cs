using UnityEngine;


namespace Z {
    /// <summary>
    /// Ad ids, store links and social links per platform, read from a resource asset named
    /// ZSettings.
    /// </summary>
    public class ZSettings:ScriptableObject {


        private const string ZSettingsAssetName = "ZSettings";
        private const string ZSettingsPath = "ZPlugins/Resources";
        private const string ZSettingsAssetExtension = ".asset";

        /// <summary>
        /// Cached after the first lookup; later asset changes need a new load.
        /// </summary>
        private static ZSettings instance;

        [Tooltip("Android")]
        [SerializeField]
        private string _BundleId_Android = "Bundle ID (Android) Goes Here";
        [SerializeField]
        private string _Admob_App_Id_Android = "Admob App Id Goes Here";
        [SerializeField]
        private string _BannerId_Android = "Banner ID Goes Here";
        [SerializeField]
        private string _InterstitialId_Android = "Interstitial ID Goes Here";
        [SerializeField]
        private string _Interstitial_2_Id_Android = "Interstitial 2 ID Goes Here";
        [SerializeField]
        private string _RewardedVideoId_Android = "Rewarded Video ID Goes Here";
        [SerializeField]
        private string _RateLink_Android = "Rate Link for Android Goes Here";
        [SerializeField]
        private string _MoreAppLink_Android = "MoreApp Link for Android Goes Here";

        [Tooltip("iOS")]
        [SerializeField]
        private string _BundleId_iOS = "Bundle ID (iOS) Goes Here";
        [SerializeField]
        private string _Admob_App_Id_iOS = "Admob App Id Goes Here";
        [SerializeField]
        private string _BannerId_iOS = "Banner ID Goes Here";
        [SerializeField]
        private string _InterstitialId_iOS = "Interstitial ID Goes Here";
        [SerializeField]
        private string _Interstitial_2_Id_iOS = "Interstitial 2 ID Goes Here";
        [SerializeField]
        private string _RewardedVideoId_iOS = "Rewarded Video ID Goes Here";
        [SerializeField]
        private string _RateLink_iOS = "Rate Link for iOS Goes Here";
        [SerializeField]
        private string _MoreAppLink_iOS = "MoreApp Link for iOS Goes Here";

        [Tooltip("Socail")]
        [SerializeField]
        private string _Facebook_link = "facebook page link Goes Here";
        [SerializeField]
        private string _Twitter_link = "twitter profile link Goes Here";
        [SerializeField]
        private string _Googleplus_link = "google-plus page link Goes Here";
      


        public static ZSettings Instance {
            get {
                if (instance == null) {
                    // Resources.Load finds the asset only inside a Resources folder, which is why
                    // the path ends in Resources.
                    instance = Resources.Load(ZSettingsAssetName) as ZSettings;
                    if (instance == null) {
                        // With no asset, an in-memory copy holding the placeholder strings is used
                        // and is not saved.
                        instance = ScriptableObject.CreateInstance<ZSettings>();

                    }
                }
                return instance;
            }
        }


        /// <summary>
        /// Restores every field to the same text as the field initialisers.
        /// </summary>
        public void SetDefaults() {
            _BundleId_Android = "Bundle ID (Android) Goes Here";
            _Admob_App_Id_Android = "Admob App Id Goes Here";
        
            _BannerId_Android = "Banner ID Goes Here";
            _InterstitialId_Android = "Interstitial ID Goes Here";
            _Interstitial_2_Id_Android = "Interstitial 2 ID Goes Here";
            _RewardedVideoId_Android = "Rewarded Video ID Goes Here";
        
            _RateLink_Android = "Rate Link for Android Goes Here";
            _MoreAppLink_Android = "MoreApp Link for Android Goes Here";

            _BundleId_iOS = "Bundle ID (iOS) Goes Here";

            _Admob_App_Id_iOS = "Admob App Id Goes Here";

            _BannerId_iOS = "Banner ID Goes Here";
            _InterstitialId_iOS = "Interstitial ID Goes Here";
            _Interstitial_2_Id_iOS = "Interstitial 2 ID Goes Here";
            _RewardedVideoId_iOS = "Rewarded Video ID Goes Here";


            _RateLink_iOS = "Rate Link for iOS Goes Here";
            _MoreAppLink_iOS = "MoreApp Link for iOS Goes Here";

            _Facebook_link = "facebook page link Goes Here";
            _Twitter_link = "twitter profile link Goes Here";
            _Googleplus_link = "google-plus page link Goes Here";

            DirtyEditor();



        }
      

        


        /// <summary>
        /// Returns the iOS value on an iOS build, else the Android value.
        /// </summary>
        public string Admob_App_Id 
        {
            get
            {
               
                string _AppId = string.Empty;
#if UNITY_IOS
                _AppId = Admob_App_Id_iOS;
#else
                _AppId = Admob_App_Id_Android;
#endif
                
                return _AppId;
            }
        }

        public string Admob_App_Id_Android
        {
            set { _Admob_App_Id_Android = value; }
            get { return _Admob_App_Id_Android; }
        }

        public string Admob_App_Id_iOS
        {
            set { _Admob_App_Id_iOS = value; }
            get { return _Admob_App_Id_iOS; }
        }
        
        //Setters

        public void SetBundleId_Android(string m_BundleId_Android) {
            _BundleId_Android = m_BundleId_Android;
            DirtyEditor();
        }

        


        public void SetBannerId_Android(string m_BannerId_Android) {
            _BannerId_Android = m_BannerId_Android;
            DirtyEditor();
        }
        public void SetInterstitialId_Android(string m_InterstitialId_Android) {
            _InterstitialId_Android = m_InterstitialId_Android;
            DirtyEditor();
        }
        public void SetInterstitial_2_Id_Android(string m_Interstitial_2_Id_Android) {
            _Interstitial_2_Id_Android = m_Interstitial_2_Id_Android;
            DirtyEditor();
        }
        public void SetRewardedVideoId_Android(string m_RewardedVideoId_Android) {
            _RewardedVideoId_Android = m_RewardedVideoId_Android;
            DirtyEditor();
        }
        public void SetRateLink_Android(string m_RateLink_Android) {
            _RateLink_Android = m_RateLink_Android;
            DirtyEditor();
        }
        public void SetMoreAppLink_Android(string m_MoreAppLink_Android) {
            _MoreAppLink_Android = m_MoreAppLink_Android;
            DirtyEditor();
        }

        public void SetBundleId_iOS(string m_BundleId_iOS)
        {
            _BundleId_iOS = m_BundleId_iOS;
            DirtyEditor();
        }
        public void SetBannerId_iOS(string m_BannerId_iOS)
        {
            _BannerId_iOS = m_BannerId_iOS;
            DirtyEditor();
        }
        public void SetInterstitialId_iOS(string m_InterstitialId_iOS)
        {
            _InterstitialId_iOS = m_InterstitialId_iOS;
            DirtyEditor();
        }
        public void SetInterstitialId_2_iOS(string m_Interstitial_2_Id_iOS)
        {
            _Interstitial_2_Id_iOS = m_Interstitial_2_Id_iOS;
            DirtyEditor();
        }
        public void SetRewardedVideoId_iOS(string m_RewardedVideoId_iOS)
        {
            _RewardedVideoId_iOS = m_RewardedVideoId_iOS;
            DirtyEditor();
        }
        public void SetRateLink_iOS(string m_RateLink_iOS)
        {
            _RateLink_iOS = m_RateLink_iOS;
            DirtyEditor();
        }
        public void SetMoreAppLink_iOS(string m_MoreAppLink_iOS)
        {
            _MoreAppLink_iOS = m_MoreAppLink_iOS;
            DirtyEditor();
        }

        public void SetFacebookLink(string m_facebook_link)
        {
            _Facebook_link = m_facebook_link;
            DirtyEditor();
        }
        public void SetTwitterLink(string m_twitter_link)
        {
            _Twitter_link = m_twitter_link;
            DirtyEditor();
        }
        public void SetGooglePlusLink(string m_googleplus_link)
        {
            _Googleplus_link = m_googleplus_link;
            DirtyEditor();
        }

        //getters
        

        public string GetBundleId_Android() {
            return _BundleId_Android;
        }


       
        public string GetBannerId_Android() {
            return _BannerId_Android;
        }
        public string GetInterstitialId_Android() {
            return _InterstitialId_Android;
        }
        public string GetInterstitialId_2_Android() {
            return _Interstitial_2_Id_Android;
        }
        public string GetRewardedVideoId_Android() {
            return _RewardedVideoId_Android;
        }
        public string GetRateLink_Android() {
            return _RateLink_Android;
        }
        public string GetMoreAppLink_Android() {
            return _MoreAppLink_Android;
        }






        public string GetBundleId_iOS()
        {
            return _BundleId_iOS;
        }
       
        public string GetBannerId_iOS()
        {
            return _BannerId_iOS;
        }
        public string GetInterstitialId_iOS()
        {
            return _InterstitialId_iOS;
        }
        public string GetInterstitialId_2_iOS()
        {
            return _Interstitial_2_Id_iOS;
        }
        public string GetRewardedVideoId_iOS()
        {
            return _RewardedVideoId_iOS;
        }
        public string GetRateLink_iOS()
        {
            return _RateLink_iOS;
        }
        public string GetMoreAppLink_iOS()
        {
            return _MoreAppLink_iOS;
        }

        public string GetFacebookLink()
        {
            return _Facebook_link;
        }
        public string GetTwitterLink()
        {
            return _Twitter_link;
        }
        public string GetGooglePlusLink()
        {
            return _Googleplus_link;
        }

        //Universal getters that should be used now

        public string GetBundleId() {
            string _BundleName = string.Empty;
           
#if UNITY_IOS
                _BundleName = _BundleId_iOS;
#else
                _BundleName = _BundleId_Android;
#endif
          
            return _BundleName;
        }

       

        public string GetBannerId() {
            string _id = string.Empty;
            
                // Reads from the shared Instance, not this object, unlike GetBundleId and the link
                // getters.
#if UNITY_IOS
                _id = Instance._BannerId_iOS;
#else
                _id = Instance._BannerId_Android;
#endif
           
            return _id;
        }
        public string GetInterstitialId() {
            string _id = string.Empty;
           
#if UNITY_IOS
                _id = Instance._InterstitialId_iOS;
#else
                _id = Instance._InterstitialId_Android;
#endif
           
            return _id;
        }
        public string GetInterstitial_2_Id() {
            string _id = string.Empty;
            
#if UNITY_IOS
                _id = Instance._Interstitial_2_Id_iOS;
#else
                _id = Instance._Interstitial_2_Id_Android;
#endif
            
            return _id;
        }
        public string GetRewadedAdId() {
            string _id = string.Empty;
          
#if UNITY_IOS
                _id = Instance._RewardedVideoId_iOS;
#else
                _id = Instance._RewardedVideoId_Android;
#endif
          
            return _id;
        }

        public string GetRateUsLink() {
            string _link = string.Empty;
           
#if UNITY_IOS
                _link = _RateLink_iOS;
#else
                _link = _RateLink_Android;
#endif
            
            return _link;
        }

        public string GetMoreAppsLink() {
            string _link = string.Empty;
           
#if UNITY_IOS
                _link = _MoreAppLink_iOS;
#else
                _link = _MoreAppLink_Android;
#endif
            
            return _link;
        }

        /// <summary>
        /// Empty, so setters mark nothing and changes made in the editor may not be written to the
        /// asset.
        /// </summary>
        static void DirtyEditor() {

        }
    }
}
