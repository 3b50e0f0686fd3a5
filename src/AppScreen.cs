/// <summary>
/// Lists the app's screens, with NoInternet as the zero default value.
/// </summary>
public enum AppScreen
{
    NoInternet = 0,
    Lobby = 1,
    Slots = 2,
    Casino = 3
}
