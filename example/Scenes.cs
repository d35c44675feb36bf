// The engine's part of the start: the game's two scenes, their objects, the game's components and
// their inspector fields, as the scene files would hold them.
using UnityEngine;
using UnityEngine.UI;
using Z;

public static class Scenes
{
    /// <summary>
    /// The loader scene: Loader and ZLoader, the ads' early start, and the consent dialog.
    /// </summary>
    public static Z_DataPrivacy_Dialog LoadLoaderScene()
    {
        Z_DataPrivacy_Dialog privacy = null;
        Engine.LoadLevel(0, () =>
        {
            GameObject loader = new GameObject("Loader");
            loader.AddComponent<Loader>();
            loader.AddComponent<ZLoader>();
            new GameObject("AdsEarlyInitilizations").AddComponent<AdsEarlyInitilizations>();

            privacy = new GameObject("DataPrivacy").AddComponent<Z_DataPrivacy_Dialog>();
            privacy._Dialog = new GameObject("DataPrivacyDialog");
            privacy._PrivacyPolicyButton = new GameObject("PrivacyPolicyButton").AddComponent<Button>();
            privacy._OptInButton = new GameObject("OptInButton").AddComponent<Button>();
            privacy._OptOutButton = new GameObject("OptOutButton").AddComponent<Button>();
            privacy._OptInButtonTxt = privacy._OptInButton.gameObject.AddComponent<Text>();
            privacy._OptOutButtonTxt = privacy._OptOutButton.gameObject.AddComponent<Text>();
        });
        return privacy;
    }

    /// <summary>
    /// The game scene: a camera, the car, the HUD with the distance and the level timer, the
    /// game-play manager with its dialogs, the environment, and the back key's menus.
    /// </summary>
    public static GamePlayManager LoadGameScene()
    {
        GamePlayManager gamePlay = null;
        Engine.LoadLevel(1, () =>
        {
            new GameObject("Main Camera").AddComponent<Camera>();

            DistanceTraved distance = new GameObject("Car").AddComponent<DistanceTraved>();
            distance.carController = distance.transform;
            GameObject distanceText = new GameObject("DistanceText");
            distanceText.AddComponent<Text>();
            distanceText.AddComponent<DistanceUpdater>().distanceScript = distance;

            gamePlay = new GameObject("GamePlayManager").AddComponent<GamePlayManager>();
            gamePlay._DistanceTraveled = distance;
            gamePlay._SuccessDialouge = new GameObject("SuccessDialog");
            gamePlay._SuccessDialouge.SetActive(false);
            gamePlay._FailDialouge = new GameObject("FailDialog");
            gamePlay._FailDialouge.SetActive(false);

            GameTime gameTime = gamePlay._GameTime = new GameObject("TimeText").AddComponent<GameTime>();
            gameTime.timeText = gameTime.gameObject.AddComponent<Text>();
            gameTime.timeBar = new GameObject("TimeBar").AddComponent<Image>();
            gameTime._gamePlayManager = gamePlay;

            Environment environment = new GameObject("Environment").AddComponent<Environment>();
            environment.mainLight = new GameObject("Directional Light");
            environment.skydome = new GameObject("Skydome");

            EscapeKeyHandler escape = new GameObject("EscapeKeyHandler").AddComponent<EscapeKeyHandler>();
            escape._ObjectsToEnable = new[] { new GameObject("PauseMenu") };
            escape._ObjectsToEnable[0].SetActive(false);
            escape._ObjectsToDisable = new[] { new GameObject("Controls") };
        });
        return gamePlay;
    }
}
