// Stand-in for the Unity engine's audio and camera components: plain state, and a Play() that
// logs what it would play.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public float maxDistance { get; set; } = 500f;

        public void Play()
        {
            if (!enabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            Debug.Log("[AudioSource] Play " + clip.name + " at volume " + volume + (loop ? ", looping" : ""));
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }
}
