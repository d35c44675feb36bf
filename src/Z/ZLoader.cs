using UnityEngine;

namespace Z {
    public class ZLoader : MonoBehaviour {

        /// <summary>
        /// Creating AdsManager in Awake makes it exist before any Start.
        /// </summary>
        void Awake () {
            // Loading google mobile ads
            Singleton<AdsManager>.Create();
        }

    }
}
