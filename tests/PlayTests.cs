/*
 * Tests on the game scene, mostly by setting state and stepping frames with a given length. They
 * cover distance built up from the car's movement, the level timer and its display, pause and
 * game-over dialogs, environment states chosen directly or from the stored level, and the
 * escape-key handler. Level numbers come from PlayerPrefs under GameConstants.keyForLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Z;
using Object = UnityEngine.Object;
using EnvironmentStates = Environment.EnvironmentStates;

public class PlayTests : GameTest
{
    [Fact]
    public void DistanceAddsUpTheCarsMovementAndShowsWholeMetres()
    {
        GamePlayManager gamePlay = Scenes.LoadGameScene();
        Transform car = gamePlay._DistanceTraveled.carController;
        Engine.Frame(0.5f);
        car.position = new Vector3(10.5f, 0, 0);
        Engine.Frame(0.5f);
        car.position = new Vector3(8.3f, 0, 0);
        Engine.Frame(0.5f);
        // Each move is added as its length, so going back still counts. From 0 to 10.5 adds 10.5,
        // and back to 8.3 adds 2.2, giving 12.7.
        Assert.Equal(12.7f, gamePlay._DistanceTraveled.distanceCovered, 3);
        // The label drops the fraction: 12.7 shows as "12 m", not 13.
        Assert.Equal("12 m", Object.FindObjectOfType<DistanceUpdater>().GetComponent<Text>().text);
    }

    [Fact]
    public void LevelTimerCountsDownFromTheLevelsSecondsAndFailsAtZero()
    {
        GamePlayManager gamePlay = Scenes.LoadGameScene();
        GameTime gameTime = gamePlay._GameTime;
        Engine.Frame(0.5f);
        // A first start stores level 1, which runs for 120 s, so after 0.5 s there are 119.5 s
        // left. These show as "1:59:5".
        Assert.Equal((1, 119.5f, "1:59:5"), (PlayerPrefs.GetInt(GameConstants.keyForLevel), gameTime.levelTimeRemaining, gameTime.timeText.text));
        // The bar is the share of time left: 119.5 / 120.
        Assert.Equal(119.5f / 120f, gameTime.timeBar.fillAmount, 4);

        // Taking 119 s leaves 0.5 s, and the next 0.5 s frame reaches zero. The fail dialog opens,
        // the text reads "0:0" and the bar is empty.
        gameTime.AddTime(-119);
        Engine.Frame(0.5f);
        Assert.Equal((true, "0:0", 0f), (gamePlay._FailDialouge.activeSelf, gameTime.timeText.text, gameTime.timeBar.fillAmount));
    }

    [Fact]
    public void StoredLevelPicksItsSecondsAndALevelAbove11KeepsItsInspectorTime()
    {
        PlayerPrefs.SetInt(GameConstants.keyForLevel, 3);
        GameTime gameTime = Scenes.LoadGameScene()._GameTime;
        Engine.Frame(0f);
        // A zero-length frame starts the timer without using time, so the remaining time is the
        // level's full 140 s for level 3.
        Assert.Equal(140f, gameTime.levelTimeRemaining);

        PlayerPrefs.SetInt(GameConstants.keyForLevel, 12);
        gameTime = Scenes.LoadGameScene()._GameTime;
        // levelTime is set after loading but before the first frame. Level 12 has no seconds of
        // its own, so this inspector value is the one used.
        gameTime.levelTime = 300f;
        Engine.Frame(0f);
        Assert.Equal(300f, gameTime.levelTimeRemaining);
    }

    [Fact]
    public void PauseStopsTheClockAndEachEndShowsItsDialog()
    {
        GamePlayManager gamePlay = Scenes.LoadGameScene();
        GameTime gameTime = gamePlay._GameTime;
        Engine.Frame(0.5f);
        gamePlay.GameIsPased = true;
        Engine.Frame(0.5f);
        // Pausing sets timeScale to 0, so the clock holds at 119.5 through the frame.
        Assert.Equal((0f, 119.5f), (Time.timeScale, gameTime.levelTimeRemaining));
        gamePlay.GameIsPased = false;
        Engine.Frame(0.5f);
        // After resuming, the next 0.5 s frame counts again, down to 119.
        Assert.Equal(119f, gameTime.levelTimeRemaining);

        gamePlay.GameOver(GameOverState.Success);
        Assert.Equal((true, false, 0f), (gamePlay._SuccessDialouge.activeSelf, gamePlay._FailDialouge.activeSelf, Time.timeScale));
        gamePlay.gameObject.SendMessage("Crashed");
        // A "Crashed" message still opens the fail dialog after a success.
        Assert.True(gamePlay._FailDialouge.activeSelf);
    }

    [Fact]
    public void EnvironmentStartsSunnyAndFoggyAndSwitchesToNight()
    {
        // The variable starts at night, so reading sunnyFoggy proves that the static event was
        // raised on load.
        EnvironmentStates raised = EnvironmentStates.night;
        Environment.EnvoirnmentStateChangeEvent += state => raised = state;
        Scenes.LoadGameScene();
        Environment environment = Object.FindObjectOfType<Environment>();
        Engine.Frame(0.5f);
        // The sunny-and-foggy state turns on fog, the main light and the skydome.
        Assert.Equal((EnvironmentStates.sunnyFoggy, true, true, true), (raised, RenderSettings.fog, environment.mainLight.activeSelf, environment.skydome.activeSelf));

        environment.ChangeEnvironment(EnvironmentStates.night);
        // Night turns off all three.
        Assert.Equal((EnvironmentStates.night, false, false, false), (raised, RenderSettings.fog, environment.mainLight.activeSelf, environment.skydome.activeSelf));
    }

    [Fact]
    public void EnvironmentFollowsTheStoredLevel()
    {
        Scenes.LoadGameScene();
        Environment environment = Object.FindObjectOfType<Environment>();
        Engine.Frame(0.5f);
        PlayerPrefs.SetInt(GameConstants.keyForLevel, 5);
        environment.SetEnvoinmentAccordingToLevel();
        // Level 5 maps to nightFoggy, which has fog on and the main light off.
        Assert.Equal((EnvironmentStates.nightFoggy, true, false), (Environment.CurrentEnvironment, RenderSettings.fog, environment.mainLight.activeSelf));

        environment.ChangeEnvironment(EnvironmentStates.sunny);
        PlayerPrefs.SetInt(GameConstants.keyForLevel, 11);
        environment.SetEnvoinmentAccordingToLevel();
        // Level 11 leaves the current environment as it is, here sunny.
        Assert.Equal(EnvironmentStates.sunny, Environment.CurrentEnvironment);
    }

    [Fact]
    public void EscapeEnablesOneSetOfObjectsAndDisablesTheOther()
    {
        Scenes.LoadGameScene();
        EscapeKeyHandler escape = Object.FindObjectOfType<EscapeKeyHandler>();
        Engine.Frame(0.5f);
        Assert.Equal((false, true), (escape._ObjectsToEnable[0].activeSelf, escape._ObjectsToDisable[0].activeSelf));
        Engine.Frame(0.5f, KeyCode.Escape);
        // One frame with Escape pressed turns on the first set of objects and turns off the
        // second.
        Assert.Equal((true, false), (escape._ObjectsToEnable[0].activeSelf, escape._ObjectsToDisable[0].activeSelf));
    }
}
