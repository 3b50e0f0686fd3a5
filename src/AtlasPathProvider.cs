/// <summary>
/// Static helpers that mostly return fixed strings, and many of them take a value argument they
/// never read. The exceptions are FormatPurchasePass, FormatPlayStoreUrl and the two path getters.
/// FormatPurchasePass passes value to string.Format as an argument, so FormatPurchasePass("coins")
/// gives "ProcessPurchase: PASS. Product: 'coins'". A null value becomes an empty string, and
/// braces inside value are not read as placeholders. FormatPlayStoreUrl fills {0} in
/// AppState.ServerUrlTemplate the same way, while GetPurchaseFailMessage returns its template with
/// {0} still unfilled, so callers must format it themselves. GetGamesJsonPath and GetIconsAtlasPath
/// only forward ResourcePaths fields, and several of the returned keys match EventBus event names,
/// such as ORIENTATION_CHANGE, CHANGE_URL and OPEN_GAMES.
/// </summary>
public class AtlasPathProvider
{
    public static string FormatValidationMessage(string value) => "isValidation";

    public static string FormatStarterPackage(string value) => "starter_package";

    public static string GetYandexMetricaConfigClass() => "com.yandex.metrica.YandexMetricaConfig";

    public static string GetUnitSuffix() => "u";

    public static string FormatNegativeInfinity(string value) => "\"NEGINFINITY\"";

    public static string FormatLaunchUrl(string value) => "launchURL";

    public static string GetRightSideKey() => "right";

    public static string FormatOrientationChange(string value) => "ORIENTATION_CHANGE";

    public static string GetGamesJsonPath() => ResourcePaths.GamesV1JsonPath;

    public static string FormatValidationStatus(string value) => "isValidation";

    public static string FormatActionButtons(string value) => "actionButtons";

    public static string GetCrossDomainWarning() => "no crossdomain.xml";

    public static string GetNewLine() => "\n";

    public static string FormatChangeUrl(string value) => "CHANGE_URL";

    public static string GetNotificationPostedMessage()
    {
        return "Notification posted successful! Delayed by about 30 secounds to give you time to press the home button to see a notification vs an in-app alert.\n";
    }

    public static string GetActionIdKey() => "actionID";

    public static string GetResourcesFolder() => "/Resources/";

    public static string GetInitStatusPrefix() => "[init] status ";

    public static string FormatVersionConfigField(string value) => "FIELD_VERSION_CONFIG";

    public static string GetContentAvailableKey() => "contentAvailable";

    public static string GetInstallKey() => "install";

    public static string FormatEmpty(string value) => "empty";

    public static string GetStartGameMarker() => "Unic_START_GAME";

    public static string GetCountLoginDemoKey() => "CountLoginDemo";

    public static string FormatPurchasePass(string value) => string.Format("ProcessPurchase: PASS. Product: '{0}'", value);

    public static string GetPurchaseFailMessage() => "ProcessPurchase: FAIL. Unrecognized product: '{0}'";

    public static string FormatPlayStoreUrl(string value) => string.Format(AppState.ServerUrlTemplate, value);

    public static string FormatTrackLocation(string value) => "setTrackLocationEnabled";

    public static string GetThrowableClassName() => "java.lang.Throwable";

    public static string GetPushTokenHeader() => "\n\nPushToken:\n";

    public static string FormatErrorSuffix(string value) => "; error:";

    public static string FormatOpenGamesIds(string value) => "OpenGamesIds";

    public static string GetOpenGamesKey() => "OPEN_GAMES";

    public static string FormatDataKey(string value) => "d";

    public static string GetReachabilityVerifierName() => "Strobotnik InternetReachabilityVerifier for Unity";

    public static string GetErrorPrefix() => "Error: ";

    public static string GetDeviceNotRegisteredMessage() => "ERROR: Device is not registered.";

    public static string GetIconsAtlasPath() => ResourcePaths.GamesAtlasV1Path;

    public static string GetActionKey() => "action";

    public static string FormatStarterPackageName(string value) => "starter_package";
}
