/*
 * Counts down the level's time limit, shows it as text and as a fill bar, and ends the run through
 * GamePlayManager when it reaches zero. The limit comes from secondsPerLevel indexed by the saved
 * level, and the countdown runs only while timeEnabled is true, which OnEnable, OnDisable and
 * GamePlayManager switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System.Globalization;

public class GameTime : MonoBehaviour {
    public float levelTime;
    public float levelTimeRemaining;
    public bool timeEnabled = true;

    public float[] secondsPerLevel = new float[] { 120, 130, 140, 150, 160, 170, 180,190,200,210, 220 };

	float minutes;
	float seconds;
	float hours;
	
	
	public Text timeText;
	public Image timeBar;

    public GamePlayManager _gamePlayManager;


	// Use this for initialization
	void Start () {
        // A first run has no saved level, so it is stored as 1 here before setLevelTime reads it.
        if(PlayerPrefs.GetInt(GameConstants.keyForLevel) == 0){
            PlayerPrefs.SetInt(GameConstants.keyForLevel, 1);
            PlayerPrefs.Save();
        }
		
		if(timeText == null){
			timeText = gameObject.GetComponent<Text>();
		}
        setLevelTime();

        
		
	}

    void OnEnable()
    {
        timeEnabled = true;
    }

    public void AddTime(int Seconds)
    {
        levelTimeRemaining += Seconds;
    }

    void OnDisable()
    {
        timeEnabled = false;
    }
	
	// Update is called once per frame
	void Update () {
        if(timeEnabled)
		{
            levelTimeRemaining -= Time.deltaTime;
        }
        
		if(levelTimeRemaining <= 0 )
		{
            timeEnabled = false;
            _gamePlayManager.GameOver(GameOverState.Fail);
			
		}
        calculateTimeValeus();
        string s = string.Empty;

        // With 75.456 seconds left: minutes is 1.26 so "1:" is added, seconds gives "15:", and
        // FractionalPart gives 46, showing "1:15:46".
        if (hours > 1)
        {
            s = s + ((int)hours) + ":";
        }

        if (minutes > 1)
        {
            s = s + ((int)minutes) + ":";
        }

        s = s + ((int)seconds) + ":";
        s += FractionalPart(levelTimeRemaining);
        timeText.text = s;
        ScaleBar();
    }
    int FractionalPart(double n)
    {
        string _s = n.ToString("#.##", CultureInfo.InvariantCulture);
        // A whole number has no "." and so no fractional digits.
        if (_s.IndexOf(".") < 0)
            return 0;
        return int.Parse(_s.Substring(_s.IndexOf(".") + 1));
    }

    void calculateTimeValeus() {
        minutes = levelTimeRemaining / 60;
        hours = minutes / 60;
        seconds = levelTimeRemaining % 60;
    }
    void ScaleBar() {
        if (timeBar != null)
        {
			// With 60 seconds left of 120, the bar is half filled.
			timeBar.fillAmount = levelTimeRemaining / levelTime;
        }
    }
    void setLevelTime()
    {
        int level = PlayerPrefs.GetInt(GameConstants.keyForLevel);
        // Level 1 reads index 0, which is 120 seconds; a level above the array length keeps the
        // levelTime set in the inspector.
        if(level <= secondsPerLevel.Length) {
            levelTime = secondsPerLevel[level - 1];
            
        }
        levelTimeRemaining = levelTime;
        PlayerPrefs.SetInt("Time", (int)levelTime);
    }
}
