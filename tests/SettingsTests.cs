/*
 * Tests ZSettings, which reads its ad ids from Resources/ZSettings.asset. Values missing from the
 * asset keep their placeholder texts. Without the asset every value is a placeholder, and
 * SetDefaults puts back each value as a new instance starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Z;

public class SettingsTests : GameTest
{
    [Fact]
    public void SettingsComeFromTheAssetAndTheRestKeepTheirPlaceholders()
    {
        ZSettings settings = ZSettings.Instance;
        Assert.Equal("ca-app-pub-3940256099942544~3347511713", settings.Admob_App_Id);
        Assert.Equal("ca-app-pub-3940256099942544/6300978111", settings.GetBannerId());
        Assert.Equal("ca-app-pub-3940256099942544/1033173712", settings.GetInterstitialId());
        Assert.Equal("ca-app-pub-3940256099942544/5224354917", settings.GetRewadedAdId());
        Assert.Equal("Banner ID Goes Here", settings.GetBannerId_iOS());
    }

    [Fact]
    public void WithoutTheAssetTheSettingsHoldThePlaceholders()
    {
        string asset = Path.Combine(AppContext.BaseDirectory, "Resources", "ZSettings.asset");
        // The asset is moved aside for this test only. The finally block restores it so that later
        // tests still find it.
        File.Move(asset, asset + ".away");
        try
        {
            Assert.Equal(("Admob App Id Goes Here", "Banner ID Goes Here"), (ZSettings.Instance.Admob_App_Id, ZSettings.Instance.GetBannerId()));
        }
        finally
        {
            File.Move(asset + ".away", asset);
        }
    }

    [Fact]
    public void SetDefaultsRestoresEveryInitialiserText()
    {
        ZSettings settings = ScriptableObject.CreateInstance<ZSettings>();
        MethodInfo[] methods = typeof(ZSettings).GetMethods();
        // Every public one-argument Set method is called through reflection, and the app ids are
        // set directly, so that SetDefaults has every value to reset.
        foreach (MethodInfo setter in methods.Where(m => m.Name.StartsWith("Set") && m.GetParameters().Length == 1))
            setter.Invoke(settings, new object[] { "changed" });
        settings.Admob_App_Id_Android = settings.Admob_App_Id_iOS = "changed";
        settings.SetDefaults();

        ZSettings initial = ScriptableObject.CreateInstance<ZSettings>();
        foreach (MethodInfo getter in methods.Where(m => m.Name.StartsWith("Get") && m.ReturnType == typeof(string) && m.GetParameters().Length == 0))
            Assert.Equal(getter.Invoke(initial, null), getter.Invoke(settings, null));
        Assert.Equal((initial.Admob_App_Id_Android, initial.Admob_App_Id_iOS), (settings.Admob_App_Id_Android, settings.Admob_App_Id_iOS));
        Assert.Equal("Rate Link for iOS Goes Here", settings.GetRateLink_iOS());
    }
}
