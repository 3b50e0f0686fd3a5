/*
 * Moves values between Android Java classes and Unity's PlayerPrefs key-value store. Fetch methods
 * pull one string from a Java static method and persist it under a fixed key; Read methods return
 * a stored string or their built-in default while that key is absent. The two sides meet only
 * where keys match: FetchInstallReferrer feeds ReferrerValue and FetchNegInfinityState feeds
 * ReadCustomMethodUrl, so those reads return their defaults until the matching fetch has stored a
 * reply. The class keeps no mutable fields, and a later fetch to the same key replaces the earlier
 * value.
 */
using UnityEngine;


public class NativeDataStore
{
    /// <summary>
    /// The single key both written by FetchInstallReferrer and read by ReferrerValue.
    /// </summary>
    private const string FieldRefer = "FIELD_REFER";  //  Поле для хранения ссылки
    /// <summary>
    /// Returns "empty" until a referrer has been stored; because FetchInstallReferrer drops a reply
    /// of "empty", a caller seeing "empty" knows nothing was saved.
    /// </summary>
    public static string ReferrerValue { get { return PlayerPrefs.GetString(FieldRefer, "empty"); } }

    /// <summary>
    /// Each Fetch follows one pattern: log, create _jo for its class, call one static method, and
    /// store the reply unless it equals a single sentinel string. A sentinel reply leaves the
    /// previously stored value untouched.
    /// </summary>
    public static void FetchDemoStatus()
    {
        Debug.LogError("[UserInfo] payitem not found");
        // The one-element array passes a single null argument to the Java constructor; the
        // instance is then used only to reach a static method of its class.
        AndroidJavaObject _jo = new AndroidJavaObject("OPEN_GAMES", new object[1]);
        string _refer = _jo.CallStatic<string>("InternetReachabilityVerifier.Status: ", new object[1]);
        // A reply of "CountLoginCasino" counts as no data; anything else, an empty string
        // included, overwrites "isDemo".
        if (_refer != "CountLoginCasino")
            PlayerPrefs.SetString("isDemo", _refer); //Если получили то сохраняем
    }

    /// <summary>
    /// The attribute is metadata only; the method is a plain PlayerPrefs read that yields its
    /// second argument while the key is absent.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadGameBuild()
    {
        // No Fetch method here writes "Game_", so this yields "newBuilder" while that key is
        // absent.
        return PlayerPrefs.GetString("Game_", "newBuilder");
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadTestHost()
    {
        return PlayerPrefs.GetString("Test WWW access:", "strobotnik.com");
    }

    public static void FetchLoginCountToday()
    {
        Debug.LogError("build");
        AndroidJavaObject _jo = new AndroidJavaObject("x", new object[1]);
        // The reply is stored under "game", a key unrelated to the Java method name, and skipped
        // only when it equals the sentinel exactly.
        string _refer = _jo.CallStatic<string>("CountLoginThisDay", new object[1]);
        if (_refer != "com.unity3d.player.UnityPlayer")
            PlayerPrefs.SetString("game", _refer); //Если получили то сохраняем
    }

    public static void FetchInstallReferrer()
    {
        Debug.LogError("[ReferrerUtils] Initialization");
        // Unlike most Fetch methods, both the constructor and the static call receive no
        // arguments.
        AndroidJavaObject _jo = new AndroidJavaObject("com.refermanager.InstallReferrerReceiver");
        string _refer = _jo.CallStatic<string>("GetRefer");

        // The sentinel matches ReferrerValue's default, keeping "stored" and "never fetched"
        // distinguishable.
        if (_refer != "empty")
            PlayerPrefs.SetString(FieldRefer, _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadPopupSetting()
    {
        return PlayerPrefs.GetString("[UserInfo] payitem not found", "Popup");
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadCustomMethodUrl()
    {
        // Reads the key FetchNegInfinityState writes: after that fetch stores "abc" this returns
        // "abc", while before it, or while every reply equals "Game_", it returns "Custom Method
        // URL: ".
        return PlayerPrefs.GetString("\"NEGINFINITY\"", "Custom Method URL: ");
    }

    public static void FetchLocationState()
    {
        Debug.LogError("fail bay");
        // No argument array here, so the Java constructor is called with none, while the static
        // call gets one null argument.
        AndroidJavaObject _jo = new AndroidJavaObject("InternetReachabilityVerifier.Status: ");
        string _refer = _jo.CallStatic<string>("setLocation", new object[1]);
        if (_refer != "Notification received with text: ")
            PlayerPrefs.SetString("shown", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadCurrentActivity()
    {
        // The key is never written in this class, so the default is returned while it is absent.
        return PlayerPrefs.GetString("currentActivity", "sample(");
    }

    public static void FetchFocusState()
    {
        Debug.LogError("isAppInFocus");
        AndroidJavaObject _jo = new AndroidJavaObject("[HandleNotificationReceived] message ");
        string _refer = _jo.CallStatic<string>("y", new object[1]);

        if (_refer != "UserID:\n")
            PlayerPrefs.SetString("contentAvailable", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadTimecheckInfo()
    {
        return PlayerPrefs.GetString("com.timecheck.Info", "OnInitializeFailed InitializationFailureReason:");
    }

    public static void FetchStoreUrl()
    {
        Debug.LogError(". If no further messages, no purchases available to restore.");
        AndroidJavaObject _jo = new AndroidJavaObject("\n");
        // Same class name and static method name as FetchDayOfYearState, but this call passes one
        // null argument, so Unity resolves a one-parameter Java signature rather than a
        // parameterless one, and the reply goes to "UrlGame".
        string _refer = _jo.CallStatic<string>("MacAppStore", new object[1]);
        if (_refer != "Using custom method verifier delegate.")
            PlayerPrefs.SetString("UrlGame", _refer); //Если получили то сохраняем
    }

    public static void FetchHashedEmailState()
    {
        Debug.LogError("syncHashedEmail");
        AndroidJavaObject _jo = new AndroidJavaObject("[ReferrerUtils] Initialization");
        string _refer = _jo.CallStatic<string>("Notification failed to post:\n", new object[1]);
        if (_refer != "w")
            PlayerPrefs.SetString("CustomIRVExample log:\n", _refer); //Если получили то сохраняем
    }

    public static void FetchOpenGames()
    {
        Debug.LogError("en");
        AndroidJavaObject _jo = new AndroidJavaObject("social", new object[1]);
        // The instance is built with one null constructor argument, while the static call itself
        // gets none.
        string _refer = _jo.CallStatic<string>("OpenGamesIds");
        if (_refer != "b")
            PlayerPrefs.SetString("g", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadRegisterUrl()
    {
        return PlayerPrefs.GetString("reportEvent", "RegisterURL");
    }

    public static void FetchPushToken()
    {
        Debug.LogError("\\r");
        AndroidJavaObject _jo = new AndroidJavaObject("setLogEnabled", new object[1]);
        string _refer = _jo.CallStatic<string>("notification");
        if (_refer != "l")
            PlayerPrefs.SetString("\n\nPushToken:\n", _refer); //Если получили то сохраняем
    }

    public static void FetchInstallDate()
    {
        Debug.LogError("enter_game_this_day");
        AndroidJavaObject _jo = new AndroidJavaObject("{");
        string _refer = _jo.CallStatic<string>("Custom verifyNetCheckData - Null or empty customMethodExpectedData!");

        // A reply of "Popup" is dropped; ReadPopupSetting uses "Popup" only as a default for a
        // different key, so the two do not interact.
        if (_refer != "Popup")
            PlayerPrefs.SetString("InstallDate", _refer); //Если получили то сохраняем
    }

    public static void FetchTagState()
    {
        Debug.LogError("setCollectInstalledApps");
        AndroidJavaObject _jo = new AndroidJavaObject("b");
        string _refer = _jo.CallStatic<string>("sendTag");

        if (_refer != "lobbi_main")
            PlayerPrefs.SetString("\t", _refer); //Если получили то сохраняем
    }

    public static void FetchLogoutState()
    {
        Debug.LogError("Notification received with text: ");
        AndroidJavaObject _jo = new AndroidJavaObject("Pressed ButtonId: ", new object[1]);
        string _refer = _jo.CallStatic<string>("logout");
        // Only a reply of exactly "u" is ignored; "U" or "uu" would be stored.
        if (_refer != "u")
            PlayerPrefs.SetString("[Config] Now we have valid config", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadSuccessBuy()
    {
        return PlayerPrefs.GetString("SuccesBuy", "bigPicture");
    }

    public static void FetchDictionaryState()
    {
        Debug.LogError("e");
        AndroidJavaObject _jo = new AndroidJavaObject("RegisterURL", new object[1]);
        string _refer = _jo.CallStatic<string>("f", new object[1]);
        if (_refer != "Pressed ButtonId: ")
            PlayerPrefs.SetString(" in dictionary conversion", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadMainConfigMessage()
    {
        return PlayerPrefs.GetString("LOAD_MAIN_CONFIG", "ProcessPurchase: PASS. Product: '{0}'");
    }

    public static void FetchPromptLocation()
    {
        Debug.LogError("Strobotnik InternetReachabilityVerifier for Unity");
        AndroidJavaObject _jo = new AndroidJavaObject("groupMessage");
        string _refer = _jo.CallStatic<string>("promptLocation", new object[1]);

        // The sentinel is a single newline, so only a reply of exactly "\n" is ignored; "\r\n"
        // would be stored.
        if (_refer != "\n")
            PlayerPrefs.SetString("file:///android_asset/stoppage.html", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadSeparator()
    {
        // Here "empty" is a PlayerPrefs key, not the referrer sentinel, and a comma is returned
        // while it is absent.
        return PlayerPrefs.GetString("empty", ",");
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadReferrerReceiver()
    {
        return PlayerPrefs.GetString("com.refermanager.InstallReferrerReceiver", "[Config] Now we have valid config");
    }

    public static void FetchDayOfYearState()
    {
        Debug.LogError("Selected method: ");
        AndroidJavaObject _jo = new AndroidJavaObject("\n");
        // Parameterless counterpart of the call in FetchStoreUrl; its reply is stored under
        // "CurrentDayOfYear" unless it equals "OnInitialized: PASS".
        string _refer = _jo.CallStatic<string>("MacAppStore");
        if (_refer != "OnInitialized: PASS")
            PlayerPrefs.SetString("CurrentDayOfYear", _refer); //Если получили то сохраняем
    }

    public static void FetchUserIdState()
    {
        Debug.LogError("bigPicture");
        AndroidJavaObject _jo = new AndroidJavaObject("OpenGamesIds", new object[1]);
        string _refer = _jo.CallStatic<string>("userId", new object[1]);
        if (_refer != "com.yandex.metrica.YandexMetrica")
            PlayerPrefs.SetString("launchURL", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadInitFailureReason()
    {
        return PlayerPrefs.GetString("OnInitializeFailed InitializationFailureReason:", "START_LOBBY");
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadAdditionalData()
    {
        // Reads key "w"; FetchHashedEmailState compares its reply with "w" but stores under
        // another key, so that fetch does not feed this read.
        return PlayerPrefs.GetString("w", "additionalData");
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadWebViewManagerKey()
    {
        return PlayerPrefs.GetString("com.onesignal.OneSignalUnityProxy", "[WebViewManager] Manager not contain key :");
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadDeleteTagsFlag()
    {
        return PlayerPrefs.GetString("reportError", "deleteTags");
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadInfinityMarker()
    {
        return PlayerPrefs.GetString("down", "\"INFINITY\"");
    }

    public static void FetchPushState()
    {
        Debug.LogError("[HandleNotificationOpened] Additional Data == null");
        AndroidJavaObject _jo = new AndroidJavaObject("Net status changed: ");
        string _refer = _jo.CallStatic<string>("[init] game not found");
        // The key matches GameCategories.PushCategory in text, though this code writes the literal
        // rather than the constant.
        if (_refer != "Cannot merge arrays when right object has more elements")
            PlayerPrefs.SetString("PUSH", _refer); //Если получили то сохраняем
    }

    public static void FetchInitStatus()
    {
        Debug.LogError("InstallDate");
        AndroidJavaObject _jo = new AndroidJavaObject("CASINO", new object[1]);
        string _refer = _jo.CallStatic<string>("\n", new object[1]);
        if (_refer != "actionButtons")
            PlayerPrefs.SetString("[init] status ", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadInstallFlag()
    {
        // Shares the key "\n" with ReadActivateFlag and ReadControllerExampleKey; once the key is
        // stored all three return the same value, but before that they return "install",
        // "activate" and their own text respectively.
        return PlayerPrefs.GetString("\n", "install");
    }

    public static void FetchUserType()
    {
        Debug.LogError("%");
        AndroidJavaObject _jo = new AndroidJavaObject("com.refermanager.InstallReferrerReceiver", new object[1]);
        string _refer = _jo.CallStatic<string>("START_LOBBY", new object[1]);
        // The sentinel is one space, so a reply of " " is dropped, while an empty string or two
        // spaces is stored.
        if (_refer != " ")
            PlayerPrefs.SetString("FIELD_TYPE_USER", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadNotificationOpened()
    {
        return PlayerPrefs.GetString("Notification opened with text: ", "setAdditionalParams");
    }

    public static void FetchNegInfinityState()
    {
        Debug.LogError("Using custom method ");
        AndroidJavaObject _jo = new AndroidJavaObject("Notification opened with text: ");
        string _refer = _jo.CallStatic<string>("shown", new object[1]);
        // Writes the key ReadCustomMethodUrl reads, so this fetch decides that method's result
        // once any reply other than "Game_" arrives.
        if (_refer != "Game_")
            PlayerPrefs.SetString("\"NEGINFINITY\"", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadActivateFlag()
    {
        return PlayerPrefs.GetString("\n", "activate");
    }

    public static void FetchOnPauseState()
    {
        Debug.LogError("onPauseActivity");
        AndroidJavaObject _jo = new AndroidJavaObject("value2", new object[1]);
        // Calls a static method named OpenGamesIds as FetchOpenGames does, but on a differently
        // named class and with the reply stored under "[GameCore] Initialization".
        string _refer = _jo.CallStatic<string>("OpenGamesIds");
        if (_refer != "[HandleNotificationReceived] message ")
            PlayerPrefs.SetString("[GameCore] Initialization", _refer); //Если получили то сохраняем
    }

    public static void FetchGameStateChange()
    {
        Debug.LogError("GAMESTATE_CHANGE");
        AndroidJavaObject _jo = new AndroidJavaObject("]");
        string _refer = _jo.CallStatic<string>("starter_package", new object[1]);
        if (_refer != "TestNotification")
            PlayerPrefs.SetString("y", _refer); //Если получили то сохраняем
    }

    public static void FetchSilentNotification()
    {
        Debug.LogError("Begin to load: ");
        AndroidJavaObject _jo = new AndroidJavaObject("Id", new object[1]);
        // The static method name is a single newline and receives no arguments;
        // FetchDefaultPlatformState makes a call of the same shape on another class.
        string _refer = _jo.CallStatic<string>("\n");

        if (_refer != "install")
            PlayerPrefs.SetString("silentNotification", _refer); //Если получили то сохраняем
    }

    public static void FetchDefaultPlatformState()
    {
        Debug.LogError("Notification posted successful! Delayed by about 30 secounds to give you time to press the home button to see a notification vs an in-app alert.\n");
        AndroidJavaObject _jo = new AndroidJavaObject("setReportCrashesEnabled", new object[1]);
        string _refer = _jo.CallStatic<string>("\n");
        if (_refer != "actionID")
            PlayerPrefs.SetString("DefaultByPlatform selected, actual method: ", _refer); //Если получили то сохраняем
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadControllerExampleKey()
    {
        // Same key as ReadInstallFlag and ReadActivateFlag, differing only in the fallback
        // returned while the key is absent.
        return PlayerPrefs.GetString("\n", "GameControllerExample:HandleNotificationOpened: ");
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static string ReadEventsConfigUser()
    {
        // The key is never written in this class, so "userId" is returned while it is absent.
        return PlayerPrefs.GetString("[EventsManager] EnterGame config is null", "userId");
    }
}
