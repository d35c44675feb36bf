/*
 * Keeps the player's score, coins and distance in a singleton that lasts across scenes and stores
 * them with PlayerPrefs. Each setter updates its field, raises the high score or maximum distance
 * when it is exceeded, writes all saved values and then raises _UiNeedsUpdate so screens can
 * refresh. Saved values are read back in Init, which runs from Awake.
 */
using UnityEngine;

namespace Z{
	public enum GameMode {MainMenu, Play, Pause};
	
    public class GameManager : Singleton<GameManager> {

        
        /// <summary>
        /// Protected, so code uses the inherited Instance rather than constructing the component.
        /// </summary>
        protected GameManager () {}

        public GameMode gameMode;

            public delegate void UINeedsUpdate();
            public event UINeedsUpdate _UiNeedsUpdate;

        private int _score = 0;
        private int _highScore = 0;
        private int _coins;
        private float _distance = 0f;
        private float _maximumDistance = 0f;

       /// <summary>
       /// These selections are neither loaded nor saved by LoadState or SaveState.
       /// </summary>
       public int SelectedItem = 1;
       public int SelectedVehicle = 1;
       public int SelectedCharacter = 1;
       public int SelectedLevel = 1;
       public int UnlockedLevel = 1;
  
            /// <summary>
            /// Only the high score is saved; setting Score to 50 over a high score of 40 stores 50
            /// as the high score.
            /// </summary>
            public int Score
            {
                get { return _score; }
                set 
                { 
                    _score = value;
                    if(_score > _highScore)
                    {
                        _highScore = _score;
                    }
                    SaveState();
                }
            }

            public int HighScore
            {
                get { return _highScore; }
            }

            public int Coins
            {
                get { return _coins; }
                set 
                { 
                    _coins = value;
                    SaveState();
                }
            }

			public float Distance
			{
				get { return _distance; }
				set 
				{ 
					_distance = value;
					if(_distance > _maximumDistance)
					{
						_maximumDistance = _distance;
					}
					SaveState();
				}
			}

			public float MaximumDistance
			{
				get { return _maximumDistance; }

			}


        protected override void Init () {
            base.Init ();


            LoadState();
        }

        // Use this for initialization
        void Start () {
        
        }
        
        // Update is called once per frame
        void Update () {
        
        }

            void LoadState()
            {
                // The current field values are the fallbacks, so with no saved data coins, high
                // score and maximum distance stay 0.
                _coins = PlayerPrefs.GetInt("key_coins", _coins);
                _highScore = PlayerPrefs.GetInt("key_highscore", _highScore);
				_maximumDistance = PlayerPrefs.GetFloat("key_maximumdistance", _maximumDistance);

                if(_UiNeedsUpdate != null)
                {
                    _UiNeedsUpdate();
                }
            }
            void SaveState()
            {
                PlayerPrefs.SetInt("key_coins", _coins);
				PlayerPrefs.SetFloat("key_maximumdistance", _maximumDistance);
                PlayerPrefs.SetInt("key_highscore", _highScore);

                // Written to disk on every setter call, not only at exit.
                PlayerPrefs.Save();

                if(_UiNeedsUpdate != null)
                {
                    _UiNeedsUpdate();
                }
            }
    }
}
