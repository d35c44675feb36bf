/*
 * Tests the managers made by the loader scene and the state they keep. Managers must stay single
 * across level loads. GameManager tracks score, coins, distance and their bests, and ZAudioManager
 * holds volume and on/off settings, all read back after a quit. It also checks where the audio
 * listener goes on each level.
 */
using UnityEngine;
using Xunit;
using Z;
using Object = UnityEngine.Object;

public class ManagersTests : GameTest
{
    [Fact]
    public void LoaderMakesEachManagerOnceAndKeepsThemAcrossLevelLoads()
    {
        Scenes.LoadLoaderScene();
        GameManager game = Singleton<GameManager>.Instance;
        ZAudioManager audio = Singleton<ZAudioManager>.Instance;
        AdsManager ads = Singleton<AdsManager>.Instance;
        Engine.Frame(0.1f);
        Scenes.LoadGameScene();
        Scenes.LoadLoaderScene();
        Engine.Frame(0.1f);

        // Each type's only instance is the one found before the level loads, so reloading the
        // loader scene made no second manager.
        Assert.Equal(new[] { game }, Object.FindObjectsOfType<GameManager>());
        Assert.Equal(new[] { audio }, Object.FindObjectsOfType<ZAudioManager>());
        Assert.Equal(new[] { ads }, Object.FindObjectsOfType<AdsManager>());
    }

    [Fact]
    public void BestsOnlyRiseAndComeBackOnTheNextRun()
    {
        Scenes.LoadLoaderScene();
        GameManager game = Singleton<GameManager>.Instance;
        int updates = 0;
        game._UiNeedsUpdate += () => updates++;
        game.Score = 10;
        game.Score = 4;
        game.Coins = 7;
        game.Distance = 50f;
        game.Distance = 30f;
        // Each of the five assignments raises _UiNeedsUpdate once. The bests keep the highest
        // values, 10 and 50, even after lower ones are set.
        Assert.Equal((10, 50f, 5), (game.HighScore, game.MaximumDistance, updates));

        Engine.Quit();
        Scenes.LoadLoaderScene();
        game = Singleton<GameManager>.Instance;
        // In the next run the score starts again at 0, while the high score, coins and best
        // distance come back from PlayerPrefs.
        Assert.Equal((0, 10, 7, 50f), (game.Score, game.HighScore, game.Coins, game.MaximumDistance));
    }

    [Fact]
    public void AudioVolumesAreClampedAndSettingsKeptForTheNextRun()
    {
        Scenes.LoadLoaderScene();
        Engine.Frame(0.1f);
        ZAudioManager audio = Singleton<ZAudioManager>.Instance;
        audio.SoundVolume = 1.5f;
        audio.MusicVolume = -0.5f;
        audio.SoundsEnabled = false;
        audio.MusicEnabled = false;

        Engine.Quit();
        Scenes.LoadLoaderScene();
        audio = Singleton<ZAudioManager>.Instance;
        // Volumes are clamped to 0–1, so 1.5 becomes 1 and -0.5 becomes 0. The clamped values and
        // both off flags come back in the next run.
        Assert.Equal((1f, 0f, false, false), (audio.SoundVolume, audio.MusicVolume, audio.SoundsEnabled, audio.MusicEnabled));
    }

    [Fact]
    public void EachLevelLoadSetsUpTheListenerAndNothingPlaysWhileSwitchedOff()
    {
        Scenes.LoadLoaderScene();
        Singleton<ZAudioManager>.Instance.PlayMusic(new AudioClip { name = "intro" });
        Engine.Frame(0.1f);
        // In the loader scene the listener has its own object named AudioListener, and music plays
        // looped at volume 1.
        Assert.Equal("AudioListener", Object.FindObjectOfType<AudioListener>().gameObject.name);
        Assert.Contains("Play intro at volume 1, looping", TakeLog());

        Scenes.LoadGameScene();
        GameObject camera = Object.FindObjectOfType<Camera>().gameObject;
        // In the game scene the listener is on the camera's object, and that object also gets the
        // AudioSource used for playing.
        Assert.Same(camera, Object.FindObjectOfType<AudioListener>().gameObject);
        ZAudioManager audio = Singleton<ZAudioManager>.Instance;
        TakeLog();
        audio.PlayMusic(new AudioClip { name = "theme" });
        audio.PlaySound(new AudioClip { name = "horn" });
        string log = TakeLog();
        Assert.Contains("Play theme at volume 1, looping", log);
        Assert.Contains("Play horn at volume 1", log);
        Assert.NotNull(camera.GetComponent<AudioSource>());

        audio.SoundsEnabled = false;
        audio.MusicEnabled = false;
        audio.PlaySound(new AudioClip { name = "crash" });
        audio.PlayMusic(new AudioClip { name = "menu" });
        // With sounds and music switched off, neither call writes an AudioSource Play line.
        Assert.DoesNotContain("[AudioSource] Play", TakeLog());
    }
}
