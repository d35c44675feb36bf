/*
 * Base ad component that stores per-platform game ids and a test-mode flag, marks itself
 * configured and then runs Init, which checks that mark. The load, show, hide and readiness
 * methods only log, and only when _logEnabled is set. All of these methods are virtual so
 * subclasses can replace them.
 */
using UnityEngine;

namespace Z{
    public class AdsBehaviour : MonoBehaviour , IAds
    {
        protected bool m_enableTestMode;
        public bool _logEnabled = true;

        /// <summary>
        /// Set only by Configure; while it is false, Init logs an error and returns early.
        /// </summary>
        protected bool m_Configued;
        protected string m_androidGameId = string.Empty;
        protected string m_iosGameId = string.Empty;

        protected AdsBehaviour()
        {
            Debug.Log("[AdsBehaviour] Constructor Called ");
        }

        public AdsBehaviour(string _idAndroid , string _IdIOS , bool _testMode)
        {
            Debug.Log("[AdsBehaviour] Constructor with parameters Called ");
            // Goes through Configure, so Init also runs during construction.
            Configure(_idAndroid , _IdIOS , _testMode);
        }

        public virtual void Configure(string _idAndroid , string _IdIOS , bool _testMode)
        {
            m_androidGameId = _idAndroid;
            m_iosGameId = _IdIOS;
            m_enableTestMode = _testMode;
            // Must be set before the Init call below, or Init's configured check would fail.
            m_Configued = true; 

            Init(); 
        }

        protected virtual void Awake()
        {
        }

        protected virtual void Init(){
            if(_logEnabled){
                Debug.Log("[AdsBehaviour] Init Called ");
            }
            
            if(!m_Configued){
                Debug.LogError("[AdsBehaiour] is not configured");
                return;
            }
        }

        public virtual void LoadAd()
        {
            if(_logEnabled){
                Debug.Log("[AdsBehaviour] LoadAd Called ");
            }
        }

        public virtual void ShowAd()
        {
            if(_logEnabled){
                Debug.Log("[AdsBehaviour] ShowAd Called ");
            }
        }
        public virtual void HideAd()
        {
            if(_logEnabled){
                Debug.Log("[AdsBehaviour] HideAd Called ");
            }
        }

        /// <summary>
        /// Always returns true at this level, even if Configure never ran.
        /// </summary>
        public virtual bool isAdReady()
        {
            if(_logEnabled){
                Debug.Log("[AdsBehaviour] isAdReady Called ");
            }

            return true;
        }
    }
}
