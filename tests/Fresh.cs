/*
 * Puts the game's static fields back to the values a new process has, by reflection, empties the
 * recorded web views, Android calls and host state, and points Resources and PlayerPrefs at test
 * locations. Start returns the new prefs path. Scene calls Start first and only then builds the
 * scene and sets the config address, so a build never sees the previous test's statics. Because
 * all of this state is static and shared, the assembly turns off parallel test runs.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start for each test: the game's statics as a new process has them, an empty scene and
/// an empty PlayerPrefs file; or the example's whole scene.
/// </summary>
public static class Fresh
{
    public static readonly string ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");

    public static string Start()
    {
        // A Type as target makes Set write a static field.
        Set(typeof(EventBus), "defaultCallback", null);
        ((IDictionary)typeof(EventBus).GetField("handlers", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
        Set(typeof(GameCore), "instance", null);
        Set(typeof(GameCore), "currentScene", AppScreen.Lobby);
        Set(typeof(AppState), "loadedConfig", null);
        AppState.PendingText = string.Empty;
        InternetChecker.IsInitialized = false;
        Set(typeof(InternetChecker), "Initialization", null);
        Set(typeof(InternetChecker), "irv", null);
        ServerError.Inst = null;
        Set(typeof(PaymentGate), "_isInitialized", false);
        foreach (string name in new[] { "mainConfigCallback", "validationCallback", "changeUrlCallback", "altMainConfigCallback", "altValidationCallback", "altChangeUrlCallback" })
        {
            Set(typeof(AnalyticsReporter), name, null);
        }
        Set(typeof(IdsSetting), "instance", null);
        Set(typeof(AndroidBridge), "_isInitialized", false);
        UniWebView.Shown.Clear();
        AndroidJavaObject.Calls.Clear();
        AndroidJavaObject.Replies.Clear();
        Host.Reset();
        Host.Echo = false;
        Resources.Folder = ResourcesFolder;
        // A new GUID on each call gives every test its own prefs file name; the file itself is not
        // created here.
        string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
        PlayerPrefs.FilePath = prefs;
        return prefs;
    }

    /// <summary>The example's scene, its verifier checking checkUrl and its config read from configUrl.</summary>
    public static string Scene(string checkUrl, string configUrl)
    {
        string prefs = Start();
        global::Scene.Build(ResourcesFolder, prefs, checkUrl);
        // An object as target makes Set write that instance's field, here the config address of
        // the instance the build created.
        Set(IdsSetting.Instance, "_GameConfig", configUrl);
        return prefs;
    }

    public static void Set(object target, string field, object value)
    {
        // A Type names the class to search; any other object is searched through its runtime type.
        Type type = target as Type ?? target.GetType();
        // Static and instance, public and private fields are all searched; a name that is not
        // found gives null, and the next line then throws.
        FieldInfo info = type.GetField(field, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        info.SetValue(target is Type ? null : target, value);
    }
}
