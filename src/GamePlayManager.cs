/*
 * Controls pausing and the end of a run by setting the global Time.timeScale and switching the
 * GameTime countdown on or off. The GameIsPased property drives pause and resume, while GameOver
 * freezes play and shows the success or fail dialogue.
 */
using UnityEngine;
using UnityEngine.UI;
using Z;


public class GamePlayManager : MonoBehaviour
{

    [SerializeField]
    private bool _gameIsPaued;

    public GameTime _GameTime;
    public GameObject _SuccessDialouge;
    public GameObject _FailDialouge;

    public DistanceTraved _DistanceTraveled;

    public bool GameIsPased
    {
        get { return _gameIsPaued; }

        set
        {
            _gameIsPaued = value;

            if (_gameIsPaued)
            {
                PauseGame();
            }
            else
            {
                ResumeGame();
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so a value of 0 left by a pause or
        // game over is reset here.
        Time.timeScale = 1;
    }

    void PauseGame()
    {
        Time.timeScale = 0;
        _GameTime.timeEnabled = false;
    }

    void ResumeGame()
    {
        Time.timeScale = 1;
        _GameTime.timeEnabled = true;
    }

    public void GameOver(GameOverState m_GameOverState)
    {
        _GameTime.timeEnabled = false;
        Time.timeScale = 0;

        if (m_GameOverState == GameOverState.Success)
        {
            _SuccessDialouge.SetActive(true);
        }

        if (m_GameOverState == GameOverState.Fail)
        {
            _FailDialouge.SetActive(true);
        }

    }

    void Crashed()
    {
        GameOver(GameOverState.Fail);
    }
}
