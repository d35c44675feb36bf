/*
 * On Awake, makes sure the GameManager and then the ZAudioManager singletons exist.
 */
using UnityEngine;

namespace Z {
    public class Loader : MonoBehaviour {


        void Awake () {
            Singleton<GameManager>.Create ();

            Singleton<ZAudioManager>.Create();
        }

    }
}
