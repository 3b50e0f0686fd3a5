/*
 * Holds one shared Config plus a set of constants and static values. Every Apply method stores its
 * argument in one static field, and every Config getter returns that field, so the most recent
 * Apply call decides what all of them see. When the stored config is a demo and the web view
 * reports a given view, each Apply method also asks the web view to focus a view. The string
 * getters read IdsSetting.Instance.GameConfig on each call and do not cache it.
 */
using System;
using UnityEngine;

public class AppState
{
    /// <summary>
    /// {0} is filled with string.Format; AtlasPathProvider.FormatPlayStoreUrl builds from this
    /// text.
    /// </summary>
    public const string ServerUrlTemplate = "https://portal.example/{0}";
    public const string StoppageHtmlPath = "file:///android_asset/stoppage.html";
    public const string LockedHtmlPath = "file:///android_asset/locked.html";
    public const int MaxRetryCount = 2;
    /// <summary>
    /// 86400 is 24 × 60 × 60. This is a static field rather than a const, so it can be reassigned
    /// at run time.
    /// </summary>
    public static int SecondsPerDay = 86400;
    public static int ConfigVersionStamp = 1475140061;
    public static string PendingText = string.Empty;
    /// <summary>
    /// Stays null until an Apply method runs, so every Config getter in this class returns null
    /// before then.
    /// </summary>
    private static Config loadedConfig = null;
    /// <summary>
    /// Elements 0 to 4 are boxed ints and element 5 is a Vector2, so readers must cast by index.
    /// Unboxing one of the int elements straight to float throws InvalidCastException.
    /// </summary>
    public static object[] PortraitLayoutValues = new object[6]
    {
        3,
        130,
        235,
        230,
        -230,
        new Vector2(170f, 200f)
    };
    /// <summary>
    /// Has the same six slots and element types as PortraitLayoutValues, so one index works for
    /// either array.
    /// </summary>
    public static object[] LandscapeLayoutValues = new object[6]
    {
        2,
        120,
        270,
        340,
        -170,
        new Vector2(250f, 250f)
    };

    /// <summary>
    /// Reads the singleton on every call, so a later change to GameConfig shows up without
    /// re-fetching.
    /// </summary>
    public static string GetGameConfigUrl() => IdsSetting.Instance.GameConfig;

    /// <summary>
    /// The config is stored before any check, so it is kept even when no view gets focused. The
    /// &amp;&amp; short-circuits, so a non-demo config never queries the web view. A null config is
    /// stored and then throws NullReferenceException at config.isDemo.
    /// </summary>
    public static void ApplyConfig(Config config)
    {
        AppState.loadedConfig = config;
        if (!(config.isDemo && GameCore.Instance.WebView.HasView("lobbi_main")))
            return;
        GameCore.Instance.WebView.FocusView(", additionalData: ");
    }

    public static Config GetConfig() => AppState.loadedConfig;

    public static void ApplyConfigWithUrlCheck(Config config)
    {
        AppState.loadedConfig = config;
        if (!(config.isDemo && GameCore.Instance.WebView.HasView("; url: ")))
            return;
        GameCore.Instance.WebView.FocusView("\n");
    }

    public static void ApplyConfigWithNotification(Config config)
    {
        AppState.loadedConfig = config;
        if (!(config.isDemo && GameCore.Instance.WebView.HasView("Test Message")))
            return;
        GameCore.Instance.WebView.FocusView("Notification received with text: ");
    }

    public static Config GetConfigInstance() => AppState.loadedConfig;

    public static int GetUnixTimestamp()
    {
        // Subtracts the Unix epoch from the current UTC time. The int cast truncates TotalSeconds,
        // so 12.9 seconds becomes 12.
        return (int) (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }

    public static string GetIdsSettingValue() => IdsSetting.Instance.GameConfig;

    public static Config GetSavedConfig() => AppState.loadedConfig;

    public static Config CurrentConfig => AppState.loadedConfig;

    public static void ApplyCasinoConfig(Config config)
    {
        AppState.loadedConfig = config;
        // Unlike the other Apply methods, this one checks for and focuses the same view name,
        // GameCategories.CasinoCategory.
        if (!(config.isDemo && GameCore.Instance.WebView.HasView(GameCategories.CasinoCategory)))
            return;
        GameCore.Instance.WebView.FocusView(GameCategories.CasinoCategory);
    }

    public static void ApplyConfigWithInstall(Config config)
    {
        AppState.loadedConfig = config;
        if (!(config.isDemo && GameCore.Instance.WebView.HasView("&")))
            return;
        GameCore.Instance.WebView.FocusView("install");
    }

    public static void ApplyConfigWithAction(Config config)
    {
        AppState.loadedConfig = config;
        if (!(config.isDemo && GameCore.Instance.WebView.HasView("%")))
            return;
        GameCore.Instance.WebView.FocusView("action");
    }

    public static Config GetLoadedConfig() => AppState.loadedConfig;

    public static string GetIdsSettingValueAlt() => IdsSetting.Instance.GameConfig;

    public static void ApplyConfigWithLoginDemo(Config config)
    {
        AppState.loadedConfig = config;
        if (!(config.isDemo && GameCore.Instance.WebView.HasView("CountLoginDemo")))
            return;
        GameCore.Instance.WebView.FocusView("null");
    }

    public static string GameConfigPath => IdsSetting.Instance.GameConfig;

    public static string GetGameConfigPathValue() => IdsSetting.Instance.GameConfig;

    public static void ApplyConfigWithInstallTrack(Config config)
    {
        AppState.loadedConfig = config;
        if (!(config.isDemo && GameCore.Instance.WebView.HasView("install")))
            return;
        GameCore.Instance.WebView.FocusView("[");
    }

    public static Config GetStoredConfig() => AppState.loadedConfig;
}
