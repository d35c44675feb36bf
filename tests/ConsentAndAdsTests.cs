/*
 * Tests that run the loader scene or build ads directly, then step frames with Engine.Frame and
 * read the console through TakeLog. They cover the data-privacy dialog, the consent level it
 * stores and how that level reaches the ad networks, and the loading and showing of banner,
 * interstitial and rewarded ads. The static consent status is shared by the dialog and the ad
 * classes, so a test can set it before building ads by hand. Engine.Quit ends a run, so the next
 * LoadLoaderScene reads PlayerPrefs as a new start would.
 */
using System;
using UnityEngine;
using Xunit;
using Z;

public class ConsentAndAdsTests : GameTest
{
    [Fact]
    public void FirstStartOptsInThenTheStoredChoiceIsAppliedWithTheDialogHidden()
    {
        int changes = 0;
        // The handler is added before the scene loads, so the consent change made on the first
        // frame is counted as change 1.
        Z_DataPrivacy_Dialog.DataPrivacyChanged += () => changes++;
        Z_DataPrivacy_Dialog privacy = Scenes.LoadLoaderScene();
        Engine.Frame(0.1f);
        // On a first start the player is opted in after one frame, and the dialog stays open
        // because no choice was stored before.
        Assert.Equal((Z_DataPrivacyConcent.optedIn, true, 1), (Z_DataPrivacy_Dialog.DataPrivacyConcentStatus, privacy._Dialog.activeSelf, changes));
        // The button for the current choice is disabled and shows the chosen state. The other
        // button stays enabled and offers the switch.
        Assert.Equal((false, "Opted In", true, "No, Opt Out"), (privacy._OptInButton.interactable, privacy._OptInButtonTxt.text, privacy._OptOutButton.interactable, privacy._OptOutButtonTxt.text));

        privacy.OptOut();
        // Opting out stores 2 under the consent key and raises the change event a second time.
        Assert.Equal((Z_DataPrivacyConcent.optedOut, 2, 2), (Z_DataPrivacy_Dialog.DataPrivacyConcentStatus, PlayerPrefs.GetInt("_z_key_dataprivacy_concent"), changes));
        Assert.Equal((true, "Yes, Opt In", false, "Opted Out"), (privacy._OptInButton.interactable, privacy._OptInButtonTxt.text, privacy._OptOutButton.interactable, privacy._OptOutButtonTxt.text));
        privacy.PrivacyPlicyLink();
        // The privacy-policy button is checked only through the OpenURL line it writes to the log.
        Assert.Contains("OpenURL https://www.jalnotia.example/privacy-policy", TakeLog());

        Engine.Quit();
        privacy = Scenes.LoadLoaderScene();
        Engine.Frame(0.1f);
        // After a quit, the next load reads the stored opt-out, and the dialog starts hidden
        // because a choice already exists.
        Assert.Equal((Z_DataPrivacyConcent.optedOut, false), (Z_DataPrivacy_Dialog.DataPrivacyConcentStatus, privacy._Dialog.activeSelf));
    }

    [Fact]
    public void ADialogWithAMissingReferenceLogsAndChangesNothing()
    {
        // Only _Dialog is set on the new dialog, so its other references are null. It logs
        // "Missing Reference" without setting a status or storing a key, and GetInt then gives its
        // default of 0.
        Engine.LoadLevel(0, () => new GameObject("DataPrivacy").AddComponent<Z_DataPrivacy_Dialog>()._Dialog = new GameObject("Dialog"));
        Engine.Frame(0.1f);
        Assert.Contains("Missing Reference", TakeLog());
        Assert.Equal((Z_DataPrivacyConcent.none, 0), (Z_DataPrivacy_Dialog.DataPrivacyConcentStatus, PlayerPrefs.GetInt("_z_key_dataprivacy_concent")));
    }

    [Fact]
    public void AdsStartWithTheAppIdAndAppLovinHearsEveryConsentChange()
    {
        Z_DataPrivacy_Dialog privacy = Scenes.LoadLoaderScene();
        // Both ad SDKs are initialised during the scene load, before any frame runs, with Google
        // Mobile Ads first and AppLovin second.
        Assert.Contains("[GoogleMobileAds] Initialize ca-app-pub-3940256099942544~3347511713\n[AppLovin] Initialize", TakeLog());
        Engine.Frame(0.1f);
        // The opt-in from the first frame reaches AppLovin as consent True.
        Assert.Contains("[AppLovin] SetHasUserConsent True", TakeLog());
        privacy.OptOut();
        string log = TakeLog();
        Assert.Contains("[AppLovin] SetHasUserConsent False", log);
        // One OptOut call reaches both AppLovin and Unity Ads.
        Assert.Contains("[UnityAds] SetGDPRConsentMetaData False", log);
    }

    [Fact]
    public void BannerLoadsAtStartHiddenAndShowsAndHides()
    {
        Scenes.LoadLoaderScene();
        IAds banner = Singleton<AdsManager>.Instance._Banner;
        // The banner is requested at load time, when no consent is stored yet, so it asks for
        // non-personalised ads (npa=1).
        Assert.Contains("LoadAd ca-app-pub-3940256099942544/6300978111 testDevices: SIMULATOR,YOUR_TEST_DEVICE_ID extras: npa=1", TakeLog());
        Assert.False(banner.isAdReady());
        Engine.Frame(0.1f);
        // The banner is not ready until a frame has run. Once loaded, it is placed hidden until
        // ShowAd is called.
        Assert.True(banner.isAdReady());
        Assert.Contains("6300978111 hidden", TakeLog());

        banner.ShowAd();
        Assert.Contains("6300978111 visible", TakeLog());
        banner.HideAd();
        Assert.Contains("6300978111 hidden", TakeLog());
    }

    [Fact]
    public void ABannerShownBeforeItLoadsAppearsWhenItLoads()
    {
        Scenes.LoadLoaderScene();
        Singleton<AdsManager>.Instance._Banner.ShowAd();
        // A ShowAd call before the banner loads shows nothing at once. The request is kept and the
        // banner appears on the frame in which it loads.
        Assert.DoesNotContain("visible", TakeLog());
        Engine.Frame(0.1f);
        Assert.Contains("6300978111 visible", TakeLog());
    }

    [Fact]
    public void OnlyAnOptedInPlayerGetsPersonalisedAdsAndAdColonyConsent()
    {
        Z_DataPrivacy_Dialog.DataPrivacyConcentStatus = Z_DataPrivacyConcent.optedIn;
        // The ads are built directly, without a scene, so they read whatever consent status the
        // test has just set.
        new AdsAdMobBanner(ZSettings.Instance.GetBannerId(), "", false);
        new AdsAdMobInterstitial(ZSettings.Instance.GetInterstitialId(), "", false);
        string log = TakeLog();
        Assert.Contains("6300978111 testDevices: SIMULATOR,YOUR_TEST_DEVICE_ID extras: npa=0", log);
        // When opted in, the ads ask for personalised ads (npa=0), and the interstitial's
        // mediation extras also carry a consent string of 1.
        Assert.Contains("1033173712 testDevices: SIMULATOR,YOUR_TEST_DEVICE_ID extras: npa=0 mediation: gdpr_required=True,gdpr_consent_string=1", log);

        Z_DataPrivacy_Dialog.DataPrivacyConcentStatus = Z_DataPrivacyConcent.optedOut;
        new AdsAdMobInterstitial(ZSettings.Instance.GetInterstitialId(), "", false);
        new AdsAdMobRewarded(ZSettings.Instance.GetRewadedAdId(), "", false);
        log = TakeLog();
        // When opted out, the ads use npa=1 and the mediation extras end at gdpr_required. The
        // trailing \n checks that no consent string follows.
        Assert.Contains("1033173712 testDevices: SIMULATOR,YOUR_TEST_DEVICE_ID extras: npa=1 mediation: gdpr_required=True\n", log);
        Assert.Contains("5224354917 testDevices: SIMULATOR,YOUR_TEST_DEVICE_ID extras: npa=1 mediation: gdpr_required=True\n", log);
    }

    [Fact]
    public void AdsWithAUnitIdNotOfAdMobsFormStayUnready()
    {
        // Unit ids that are not in AdMob's form never load. Ads built with them stay unready, and
        // ShowAd makes nothing visible, even after frames have run.
        IAds banner = new AdsAdMobBanner("Banner ID Goes Here", "", false);
        IAds interstitial = new AdsAdMobInterstitial("Interstitial ID Goes Here", "", false);
        Engine.Frame(0.1f);
        banner.ShowAd();
        interstitial.ShowAd();
        Engine.Frame(0.1f);
        Assert.Equal((false, false), (banner.isAdReady(), interstitial.isAdReady()));
        Assert.DoesNotContain("visible", TakeLog());
    }

    [Fact]
    public void InterstitialShowsOnlyWhenLoadedAndRequestsTheNextAfterClosing()
    {
        Scenes.LoadLoaderScene();
        IAds interstitial = Singleton<AdsManager>.Instance._Interstitial;
        interstitial.ShowAd();
        // An interstitial shown before it has loaded is not shown.
        Assert.DoesNotContain("Show InterstitialAd", TakeLog());
        Engine.Frame(0.1f);
        Assert.True(interstitial.isAdReady());

        // The log is cleared so the next check sees only the second ShowAd.
        TakeLog();
        interstitial.ShowAd();
        Engine.Frame(0.1f);
        Assert.False(interstitial.isAdReady());
        // Splitting at HandleAdClosing checks that the show was logged before the close.
        Assert.Contains("Show InterstitialAd", TakeLog().Split("HandleAdClosing")[0]);
        Engine.Frame(0.1f);
        // Closing the ad requests the next one, which is ready again one frame later.
        Assert.True(interstitial.isAdReady());
    }

    [Fact]
    public void RewardedVideoLoadsShowsAndRewardsOncePerFinishedVideo()
    {
        Scenes.LoadLoaderScene();
        RewardedVideoManager videos = Singleton<AdsManager>.Instance._RewardedVideoManager;
        int rewards = 0;
        videos.RewardedVideoFinished += () => rewards++;
        Engine.Frame(0.1f);
        videos.ShowVideo();
        Engine.Frame(0.1f);
        Assert.Equal(1, rewards);

        videos.ShowVideo();
        Engine.Frame(0.1f);
        // The show one frame after a rewarded show gives no reward, and the show after that does.
        // Rewards therefore follow finished videos, not ShowVideo calls.
        Assert.Equal(1, rewards);
        videos.ShowVideo();
        Engine.Frame(0.1f);
        Assert.Equal(2, rewards);
    }

    [Fact]
    public void NoRewardForASkippedVideoOrOneThatFailedToLoad()
    {
        Scenes.LoadLoaderScene();
        RewardedVideoManager videos = Singleton<AdsManager>.Instance._RewardedVideoManager;
        int rewards = 0;
        videos.RewardedVideoFinished += () => rewards++;
        Engine.Frame(0.1f);
        // The left-application handler is called with a null sender before the video plays, so
        // that video finishes without a reward.
        videos._AdMobRewarded.HandleAdLeftApplication(null, EventArgs.Empty);
        videos.ShowVideo();
        Engine.Frame(0.1f);
        Assert.Equal(0, rewards);
        Engine.Quit();

        // The Android rewarded id is set to a placeholder between runs. The new run's manager then
        // has no video to load, and neither show rewards.
        ZSettings.Instance.SetRewardedVideoId_Android("Rewarded Video ID Goes Here");
        Scenes.LoadLoaderScene();
        videos = Singleton<AdsManager>.Instance._RewardedVideoManager;
        // The same counter gets a handler on the new manager, so any reward from either run would
        // make the final count non-zero.
        videos.RewardedVideoFinished += () => rewards++;
        Engine.Frame(0.1f);
        videos.ShowVideo();
        Engine.Frame(0.1f);
        videos.ShowVideo();
        Engine.Frame(0.1f);
        Assert.Equal(0, rewards);
    }
}
