/*
 * Plays music and sound effects through two AudioSources and keeps volume and on/off settings in
 * PlayerPrefs. Init loads the settings, and FindAndLoadDefaultListener, run from Start and after
 * each scene load, makes sure a listener exists, attaches a new effects source to it, creates the
 * looping music source once on this object and reapplies the stored volumes. Property setters
 * apply the new value to the sources, notify uiNeedsUpdate and save. PlayMusic and PlaySound also
 * check the enabled flags before anything plays.
 */
using UnityEngine;

namespace Z {
    public class ZAudioManager : Singleton<ZAudioManager> {

        protected ZAudioManager () { }
        private AudioSource _foregroundSource;
        private AudioSource _backgroundSource;
        private AudioListener _defualtListener;
        private AudioClip _BgAudioClip;

        private float _SoundVolume = 1.0f;
        private float _MusicVolume = 1.0f;

        private bool _SoundEnabled = true;
        private bool _MusicEnabled = true;

        /// <summary>
        /// These keys must stay unchanged, or settings saved earlier are no longer found.
        /// </summary>
        private string sound_enable_key = "sound_enable_key";
        private string music_enable_key = "music_enable_key";
        private string sound_volume_key = "sound_volue_key";
        private string music_volume_key = "music_volume_key";
       


        public delegate void UINeedsUpdate();
        public event UINeedsUpdate uiNeedsUpdate;

        public float SoundVolume {
            get {
                return _SoundVolume;
            }
            set {
                // Clamped to 0..1, so 1.4 becomes 1 and -0.2 becomes 0. Needs _foregroundSource,
                // which exists only after FindAndLoadDefaultListener has run.
                _SoundVolume = Mathf.Clamp(value, 0.0f, 1.0f);
                _foregroundSource.volume = _SoundVolume;

                if(uiNeedsUpdate != null)
                {
                    uiNeedsUpdate();
                }
                
                SaveData();
                
                
            }
        }

        public float MusicVolume {
            get {
                return _MusicVolume;
            }
            set {
                _MusicVolume = Mathf.Clamp(value, 0.0f, 1.0f);
                _backgroundSource.volume = _MusicVolume;

                if(uiNeedsUpdate != null)
                {
                    uiNeedsUpdate();
                }

                SaveData();
               
            }
        }

        public bool SoundsEnabled {
            get {
                return _SoundEnabled;
            }
            set {
                _SoundEnabled = value;

                // Only sources present at this moment are switched; the music source is skipped so
                // that music follows MusicEnabled alone.
                AudioSource[] allSources = FindObjectsOfType<AudioSource>();
                foreach (AudioSource src in allSources)
                {
                    if (src != _backgroundSource)
                    {
                        src.enabled = _SoundEnabled;
                    }
                }

                if(uiNeedsUpdate != null)
                {
                    uiNeedsUpdate();
                }

                SaveData();
            }
        }

        public bool MusicEnabled {
            get {
                return _MusicEnabled;
            }
            set {
                _MusicEnabled = value;
                if (_MusicEnabled)
                {
                    _backgroundSource.enabled = true;
                }
                else
                {
                    _backgroundSource.enabled = false;
                }

                if (uiNeedsUpdate != null)
                {
                    uiNeedsUpdate();
                }

                SaveData();
            }
        }

        protected override void Init () {
            base.Init ();
            LoadData();
            if(uiNeedsUpdate != null)
            {
                uiNeedsUpdate();
            }
        }

        /// <summary>
        /// Unity calls this after a scene loads; Start also calls it so the first scene is set up.
        /// </summary>
        void OnLevelWasLoaded()
        {
            FindAndLoadDefaultListener();
        }

        void FindAndLoadDefaultListener()
        {
            AudioListener[] allListners = FindObjectsOfType<AudioListener>();
            // With several listeners, only a warning is logged and FindObjectOfType picks one to
            // use.
            if (allListners.Length > 1)
            {
                Debug.LogWarning(" More Then One AudioListeners Detected ");
            }
            else if (allListners.Length == 0)
            {
                Debug.Log(" No AudioListener Detected add one ... ");
                GameObject cameraObject;
                if (FindObjectOfType<Camera>() == null)
                {
                    cameraObject = new GameObject("AudioListener");
                }
                else
                {
                    cameraObject = FindObjectOfType<Camera>().gameObject;
                }
                _defualtListener = cameraObject.AddComponent<AudioListener>();
            }

            _defualtListener = FindObjectOfType<AudioListener>();

            // Each call adds another AudioSource to the listener's object and uses the newest one
            // for effects.
            _foregroundSource = _defualtListener.gameObject.AddComponent<AudioSource>();

            // The music source lives on this object, so it is created on the first call only; a
            // clip passed to PlayMusic before then is played now.
            if (_backgroundSource == null)
            {
                _backgroundSource = gameObject.AddComponent<AudioSource>();
                _backgroundSource.loop = true;
                if(_BgAudioClip != null)
                {
                	PlayMusic(_BgAudioClip);
                }
                
            }

            // Runs the setters again to push the stored volumes onto the new sources; this also
            // saves and notifies the UI.
            MusicVolume = _MusicVolume;
            SoundVolume = _SoundVolume;

        }

        

        // Use this for initialization
        void Start () {
            OnLevelWasLoaded();
        }
        
        // Update is called once per frame
        void Update () {

            if (_backgroundSource != null)
            {
                // Keeps the music source's maximum range just past the listener, so 10 units apart
                // gives 12. This depends on _defualtListener having been set by Start.
                _backgroundSource.maxDistance = Vector3.Distance(transform.position, _defualtListener.transform.position) + 2;
            }
        }

       // Private functions To manage Sounds

        void LoadData()
        {
            _SoundVolume = PlayerPrefs.GetFloat(sound_volume_key,1.0f);
            _MusicVolume = PlayerPrefs.GetFloat(music_volume_key,1.0f);

            // Flags are stored as the strings from bool.ToString and read back with bool.Parse;
            // with nothing saved, both default to true.
            string soundEnabled = PlayerPrefs.GetString(sound_enable_key,true.ToString());
            string musicEnabled = PlayerPrefs.GetString(music_enable_key,true.ToString());

            _SoundEnabled = bool.Parse(soundEnabled);
            _MusicEnabled = bool.Parse(musicEnabled);
        }


        void SaveData()
        {
            PlayerPrefs.SetFloat(sound_volume_key,_SoundVolume);
            PlayerPrefs.SetFloat(music_volume_key,_MusicVolume);

            PlayerPrefs.SetString(sound_enable_key,_SoundEnabled.ToString());
            PlayerPrefs.SetString(music_enable_key,_MusicEnabled.ToString());

            PlayerPrefs.Save();
        }


        public void PlayMusic()
        {
            if(_MusicEnabled == false)
            {
                return;
            }
            if(_backgroundSource.clip != null)
            {
                _backgroundSource.Play(); 
            }
        }


        public void PlayMusic(AudioClip m_clip)
        { 
            
            // Stored before the checks, so the clip is kept even when music is off or the source
            // does not exist yet.
            _BgAudioClip = m_clip;
            if (_MusicEnabled == false || _backgroundSource == null)
            {
                return;
            }
           
            _backgroundSource.clip = _BgAudioClip;

            PlayMusic();
        }

        public void PlaySound()
        {
            if (_SoundEnabled == false)
            {
                return;
            }
            _foregroundSource.Play();
        }
        public void PlaySound(AudioClip m_clip)
        {
            if (_SoundEnabled == false)
            {
                return;
            }

            // Replaces the clip on the one effects source, so a new sound replaces any sound still
            // playing there.
            _foregroundSource.clip = m_clip;
            PlaySound();

        }

    }
}
