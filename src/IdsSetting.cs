using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary> ScriptableObject, which stores ID of Android notification and Application Flurry ID. </summary>
public class IdsSetting : ScriptableObject
{
    const string APSettingsAssetName = "IdsSetting";

    const string cbSettingsPath = "Resources";

    const string cbSettingsAssetExtension = ".asset";

    private static IdsSetting instance;

    /// <summary> Application Flurry ID </summary>
    [SerializeField]
    private string _FlurryId = string.Empty;

    /// <summary> One Signal ID. </summary>
    [SerializeField]
    private string _OneSignalKey = string.Empty;

    /// <summary> Project Number of Firebase </summary>
    [SerializeField]
    private string _OneSignalProject = string.Empty;

    /// <summary> Yandex metrics ID. </summary>
    [SerializeField]
    private string _YandexMetrics = string.Empty;

    /// <summary> URL for load configuration. </summary>
    [SerializeField]
    private string _GameConfig = string.Empty;

    /// <summary> Key for crypt config. </summary>
    [SerializeField]
    private string _keyConfig = string.Empty;

    [SerializeField]
    private List<string> disableURLs = new List<string>();

    [SerializeField]
    private bool isValidationURL = false;

    [SerializeField]
    private string _iconName = string.Empty;

    [SerializeField]
    private bool isIcoCreate = false;

    [SerializeField]
    private string _keyForData = string.Empty;


    [SerializeField]
    private DateTimeCustom _time;

    public List<string> DisableURLs => disableURLs;
    /// <summary>
    /// Trimmed on each read so stray inspector spaces do not become part of the key.
    /// </summary>
    public string KeyConfig => _keyConfig.Trim();

    /// <summary> One Signal ID. </summary>
    public string OneSignalKey => _OneSignalKey.Trim();

    /// <summary> Project Number of Firebase </summary>
    public string OneSignalProject => _OneSignalProject.Trim();

    /// <summary> Yandex Metrica ID. </summary>
    public string YandexMetrics => _YandexMetrics.Trim();

    /// <summary>
    /// Unlike the other strings, returned as stored, whitespace included.
    /// </summary>
    public string KeyForData => _keyForData;

    public string Flurry => _FlurryId.Trim();

    public bool IsValidationURL => isValidationURL;
    public string IconName => _iconName.Trim();

    /// <summary> URL for load configuration. </summary>
    public string GameConfig => _GameConfig.Trim();

    public bool IsIcoCreate => isIcoCreate;

    /// <summary> Asset database instance of ScriptableObject </summary>
    public static IdsSetting Instance
    {
        get
        {
            // Unity's equality also treats a destroyed object as null, so a destroyed instance is
            // loaded again.
            if (instance == null)
            {
                // The asset is looked up by this name in any Resources folder and cached in the
                // static field, so later reads reuse it.
                instance = Resources.Load(APSettingsAssetName) as IdsSetting;
                if (instance == null)
                {
                    // With no asset found, callers get an in-memory instance with every string
                    // empty and both flags false, never null.
                    instance = CreateInstance<IdsSetting>();
                }
            }
            return instance;
        }
    }

    public DateTimeCustom DailyBonus => _time;
}
