// The start. It does the engine's part and no more: it loads the loader scene and the game scene,
// runs frames while it moves the car as the car's controller would, prints the HUD once a second,
// and quits when the level has failed. PlayerPrefs stay in PlayerPrefs.txt beside the program, so
// a second run starts from what the first one stored.
using UnityEngine;

Z_DataPrivacy_Dialog privacy = Scenes.LoadLoaderScene();
Engine.Frame(0.1f);
Engine.Frame(0.1f);
Debug.Log("Consent: " + Z_DataPrivacy_Dialog.DataPrivacyConcentStatus + ", dialog " + (privacy._Dialog.activeSelf ? "shown" : "hidden"));

GamePlayManager gamePlay = Scenes.LoadGameScene();
Transform car = gamePlay._DistanceTraveled.carController;
const float frame = 0.1f, speed = 12.5f;
for (int i = 1; !gamePlay._FailDialouge.activeSelf; i++)
{
    car.position = new Vector3(car.position.x + speed * frame, 0, 0);
    Engine.Frame(frame);
    if (i % 10 == 0)
    {
        GameTime gameTime = gamePlay._GameTime;
        Debug.Log("HUD: " + Object.FindObjectOfType<DistanceUpdater>().GetComponent<UnityEngine.UI.Text>().text + " | " + gameTime.timeText.text + " | bar " + gameTime.timeBar.fillAmount.ToString("0.00"));
    }
}
Debug.Log("Fail dialog shown");
Engine.Quit();
