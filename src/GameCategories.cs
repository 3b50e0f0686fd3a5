/// <summary>
/// Holds three fixed category strings as compile-time constants, inlined wherever referenced.
/// </summary>
public class GameCategories
{
    public const string CasinoCategory = "CASINO";
    public const string GameCategory = "GAME";
    public const string PushCategory = "PUSH";
}
