/// <summary>
/// String constants naming asset locations for icon atlases, a prefabs folder and JSON data files,
/// plus a preference key, which is a mutable static field rather than a const and so can be
/// reassigned at runtime.
/// </summary>
public class ResourcePaths
{
    public const string GamesAtlasV1Path = "Icons/gamesAtlasV1";

    public const string GamesAtlasV2Path = "Icons/gamesAtlasV2";
    /*prefabs*/
    public const string PrefabsFolder = "prefabs/";

    public const string GamesV1JsonPath = "Json/gamesV1";
    public const string GamesV2JsonPath = "Json/gamesV2";

    public const string BankItemsJsonPath = "Json/bankItems";
    public const string ViewLobbyPortraitJsonPath = "Json/ViewLobbyPortrait";
    public const string ViewLobbyLandscapeJsonPath = "Json/ViewLobbyLandscape";
    public static string WebViewPrefKey = "WebViewPref";

}
