/*
 * Sends analytics events through AppMetrica.Instance.ReportEvent and keeps per-user login counters
 * and a registration address on GameCore.Instance.CurrentUser. Each report method builds a
 * Hashtable of string values, most ending with the current Unix time from
 * AppState.GetUnixTimestamp. The config handlers take a Config from event data, bump the casino or
 * demo counter, report it, report a first-ever event guarded by a PlayerPrefs marker, and then
 * update the per-day login count. The Subscribe methods lazily create delegates for these handlers
 * in two sets of static fields and hand them to EventBus, so a field keeps whichever handler the
 * first Subscribe call bound.
 */
using System.Collections;
using System;
using UnityEngine;

public class AnalyticsReporter
{
    /// <summary>
    /// Default-set delegates, created on first need by SubscribeDefaultEvents,
    /// SubscribeSessionEvents or SubscribeDefaultConfig and then reused, so each later EventBus
    /// call receives the same instance. Whichever of those runs first decides the bound handler:
    /// after SubscribeDefaultEvents, SubscribeDefaultConfig passes a delegate wrapping
    /// HandleStartGame, not HandleEnterGame.
    /// </summary>
    private static EventBus.EventCallback mainConfigCallback;
    private static EventBus.EventCallback validationCallback;
    private static EventBus.EventCallback changeUrlCallback;
    /// <summary>
    /// Alt-set delegates, filled by SubscribeAltEvents or SubscribeAltConfig in the same first-wins
    /// way and kept apart from the default set, so the two sets hold different delegate instances
    /// even when they wrap the same handler.
    /// </summary>
    private static EventBus.EventCallback altMainConfigCallback;
    private static EventBus.EventCallback altValidationCallback;
    private static EventBus.EventCallback altChangeUrlCallback;

    static string LobbyMainKey = "lobbi_main";
    static string LobbyGameKey = "lobbi_game";
    static string EnterGameThisDayKey = "enter_game_this_day";
    static string CreateIconKey = "create_ico";
    static string ValidationStateEvent = "validation_state";
    /// <summary>
    /// 3600 * 24 * 5 = 432,000 seconds.
    /// </summary>
    static int FiveDaysSeconds = 3600 * 24 * 5;
    /// <summary>
    /// The two unique event names also serve as PlayerPrefs marker keys for the once-only trackers,
    /// so every tracker given the same name shares one marker.
    /// </summary>
    static string UniqueStartLobbyEvent = "UNIC_START_LOBBY";
    static string UniqueStartGameEvent = "Unic_START_GAME";
    static string StartLobbyEvent = "START_LOBBY";
    static string StartGameEvent = "START_GAME";

    /// <summary>
    /// Reports the install state under ValidationStateEvent. Five report methods use that same
    /// event name (ReportInstallState, ReportOpenGames, ReportNotification, ReportButtonError and
    /// ReportPurchase) and differ only in their parameter keys.
    /// </summary>
    public static void ReportInstallState(int state)
    {
        var parameters = new Hashtable();
        parameters.Add("state", state.ToString());
        parameters.Add("install", AppState.GetUnixTimestamp().ToString());

        AppMetrica.Instance.ReportEvent(ValidationStateEvent, parameters);
    }
    /// <summary>
    /// Reports eventName at most once per install. The PlayerPrefs key eventName is only a marker,
    /// and its stored value is never read. The marker is written before reporting, so a report that
    /// throws is not retried on a later call.
    /// </summary>
    public static void TrackLoginOnce(string eventName, string label)
    {
        if (PlayerPrefs.HasKey(eventName))
        {
            return;
        }
        // Other once-trackers store 1 here; the value differs but only HasKey is checked, so any
        // tracker that reports the same eventName first blocks this one.
        PlayerPrefs.SetInt(eventName, 0);

        var parameters = new Hashtable();
        parameters.Add("CountLoginThisDay", label);
        parameters.Add("isValidation", AppState.GetUnixTimestamp().ToString());

        AppMetrica.Instance.ReportEvent(eventName, parameters);
    }
    /// <summary>
    /// Empty handler; SubscribeSessionEvents binds it to the validation event only when
    /// validationCallback is still null.
    /// </summary>
    public static void HandleIgnore(object data)
    {
    }
    /// <summary>
    /// Reports eventName with the source label, a running count and the current Unix time. count is
    /// sent as its decimal string.
    /// </summary>
    public static void ReportSocialCount(string eventName, string label, int count)
    {

        var parameters = new Hashtable();
        parameters.Add("social", label);
        parameters.Add("count", count.ToString());
        parameters.Add("install", AppState.GetUnixTimestamp().ToString());

        AppMetrica.Instance.ReportEvent(eventName, parameters);
    }
    /// <summary>
    /// Sends value as a decimal string with the current Unix time under ValidationStateEvent.
    /// </summary>
    public static void ReportOpenGames(int value)
    {

        var parameters = new Hashtable();
        parameters.Add(", www.text:", value.ToString());
        parameters.Add("currentActivity", AppState.GetUnixTimestamp().ToString());

        AppMetrica.Instance.ReportEvent(ValidationStateEvent, parameters);
    }

    /// <summary>
    /// Same marker rule as TrackLoginOnce but sends label under "social"; HandleEnterGame calls it
    /// right after ReportSocialCount, so the first entry of each kind yields both a counting event
    /// and a unique one.
    /// </summary>
    public static void TrackSocialOnce(string eventName, string label)
    {

        if (PlayerPrefs.HasKey(eventName))
        {
            return;
        }
        PlayerPrefs.SetInt(eventName, 1);


        var parameters = new Hashtable();
        parameters.Add("social", label);
        parameters.Add("install", AppState.GetUnixTimestamp().ToString());

        AppMetrica.Instance.ReportEvent(eventName, parameters);
    }
    public static void HandleEnterGame(object data = null)
    {
        // A null argument or any object that is not a Config gives null from as, so the handler
        // logs and returns without touching any counter.
        Config config = data as Config;
        if (config == null)
        {
            Debug.LogError(string.Format("[EventsManager] EnterGame config is null"));
            return;
        }
        else
        {
            if (!config.isDemo)
            {
                // Incremented before the report, so a user at 4 logins sends count "5". The label
                // comes from AppState.CurrentConfig, not from the config argument.
                GameCore.Instance.CurrentUser.CountLoginCasino++;
                ReportSocialCount(StartGameEvent, AppState.CurrentConfig.redirect, GameCore.Instance.CurrentUser.CountLoginCasino);
                TrackSocialOnce(UniqueStartGameEvent, AppState.CurrentConfig.redirect);
            }
            else
            {
                GameCore.Instance.CurrentUser.CountLoginDemo++;
                ReportSocialCount(StartLobbyEvent, "demo", GameCore.Instance.CurrentUser.CountLoginDemo);
                TrackSocialOnce(UniqueStartLobbyEvent, "demo");
            }
            // Only the local day-of-year is compared, so a visit on the same day number a year
            // later counts as the same day. Example: stored 40, now 41 sets 41 and resets the
            // count to 1; a second entry on day 41 makes it 2. This runs after the reports, so
            // they never carry this count.
            if (GameCore.Instance.CurrentUser.CurrentDayOfYear != DateTime.Now.DayOfYear)
            {
                GameCore.Instance.CurrentUser.CurrentDayOfYear = DateTime.Now.DayOfYear;
                GameCore.Instance.CurrentUser.CountLoginThisDay = 1;
            }
            else
            {
                GameCore.Instance.CurrentUser.CountLoginThisDay++;
            }
        }
    }

    /// <summary>
    /// Sends value as a decimal string with the current Unix time under ValidationStateEvent.
    /// </summary>
    public static void ReportNotification(int value)
    {
        var parameters = new Hashtable();
        parameters.Add("[HandleNotificationReceived] message ", value.ToString());
        parameters.Add("clearOneSignalNotifications", AppState.GetUnixTimestamp().ToString());

        AppMetrica.Instance.ReportEvent(ValidationStateEvent, parameters);
    }
    public static void HandleStartGame(object data = null)
    {

        Config config = data as Config;
        if (config == null)
        {
            Debug.LogError(string.Format(@"\n"));
            return;
        }
        else
        {
            // Same flow as HandleEnterGame, but the casino branch reads redirect from
            // AppState.GetStoredConfig for the count and from AppState.GetSavedConfig for the
            // once-only event, and the demo branch uses ReportDisplayType and TrackStartOnce.
            if (!config.isDemo)
            {
                GameCore.Instance.CurrentUser.CountLoginCasino++;
                ReportSocialCount(StartGameEvent, AppState.GetStoredConfig().redirect, GameCore.Instance.CurrentUser.CountLoginCasino);
                // UniqueStartGameEvent is also the marker key used by TrackSocialOnce and
                // TrackStartOnce, so only whichever handler reaches it first ever reports it.
                TrackLobbyOnce(UniqueStartGameEvent, AppState.GetSavedConfig().redirect);
            }
            else
            {
                GameCore.Instance.CurrentUser.CountLoginDemo++;
                ReportDisplayType(StartLobbyEvent, "START_GAME", GameCore.Instance.CurrentUser.CountLoginDemo);
                TrackStartOnce(UniqueStartLobbyEvent, @"Selected method: (changes to actual method as needed)");
            }


            if (GameCore.Instance.CurrentUser.CurrentDayOfYear != DateTime.Now.DayOfYear)
            {
                GameCore.Instance.CurrentUser.CurrentDayOfYear = DateTime.Now.DayOfYear;
                GameCore.Instance.CurrentUser.CountLoginThisDay = 1;
            }
            else
            {
                GameCore.Instance.CurrentUser.CountLoginThisDay++;
            }
        }
    }
    public static void HandleNoop(object data)
    {
    }
    /// <summary>
    /// Reads the stored value of "install" rather than testing for the key: a missing key reads 0,
    /// so the first call sets it to 1 and stamps the user's InstallDate with the current Unix time,
    /// and later calls leave InstallDate unchanged.
    /// </summary>
    public static void EnsureInstallDate(object data = null)
    {

        if (PlayerPrefs.GetInt("install", 0) == 0)
        {
            PlayerPrefs.SetInt("install", 1);
            GameCore.Instance.CurrentUser.InstallDate = AppState.GetUnixTimestamp().ToString();

        }
    }
    /// <summary>
    /// Binds HandleStartGame, HandleNoop and HandleSession to the main-config, validation and
    /// change-URL events through EventBus.Enroll, Couple and Track, creating each delegate only if
    /// its field is still empty.
    /// </summary>
    public static void SubscribeDefaultEvents()
    {

        if (AnalyticsReporter.mainConfigCallback == null)
        {
            AnalyticsReporter.mainConfigCallback = new EventBus.EventCallback(AnalyticsReporter.HandleStartGame);
        }
        EventBus.Enroll(EventBus.LoadMainConfigEvent, AnalyticsReporter.mainConfigCallback);
        if (AnalyticsReporter.validationCallback == null)
        {
            AnalyticsReporter.validationCallback = new EventBus.EventCallback(AnalyticsReporter.HandleNoop);
        }
        EventBus.Couple(EventBus.SuccessValidationEvent, AnalyticsReporter.validationCallback);
        if (AnalyticsReporter.changeUrlCallback == null)
        {
            AnalyticsReporter.changeUrlCallback = new EventBus.EventCallback(AnalyticsReporter.HandleSession);
        }
        EventBus.Track(EventBus.ChangeUrlEvent, AnalyticsReporter.changeUrlCallback);
    }
    /// <summary>
    /// Once-only reporter with the same marker rule as TrackLoginOnce; HandleStartGame calls it in
    /// its casino branch.
    /// </summary>
    public static void TrackLobbyOnce(string eventName, string label)
    {

        if (PlayerPrefs.HasKey(eventName))
        {
            return;
        }
        PlayerPrefs.SetInt(eventName, 0);


        var parameters = new Hashtable();
        parameters.Add("ORIENTATION_CHANGE", label);
        parameters.Add("CountLoginThisDay", AppState.GetUnixTimestamp().ToString());


        AppMetrica.Instance.ReportEvent(eventName, parameters);
    }
    /// <summary>
    /// Once-only reporter that writes marker 1; HandleStartGame calls it in its demo branch and
    /// HandleConfigLoaded in both branches.
    /// </summary>
    public static void TrackStartOnce(string eventName, string label)
    {


        if (PlayerPrefs.HasKey(eventName))
        {
            return;
        }
        PlayerPrefs.SetInt(eventName, 1);

        var parameters = new Hashtable();
        parameters.Add("[init] game not found", label);
        parameters.Add("GameControllerExample:HandleNotificationOpened: ", AppState.GetUnixTimestamp().ToString());


        AppMetrica.Instance.ReportEvent(eventName, parameters);
    }
    /// <summary>
    /// Sends the button number as a decimal string with the current Unix time under
    /// ValidationStateEvent.
    /// </summary>
    public static void ReportButtonError(int button)
    {

        var parameters = new Hashtable();
        parameters.Add("button", button.ToString());
        parameters.Add("error:", AppState.GetUnixTimestamp().ToString());

        AppMetrica.Instance.ReportEvent(ValidationStateEvent, parameters);

    }
    public static void UpdateRegisterUrl(object data)
    {

        // Same store-then-clear pattern as HandleSession, with different marker substrings. data
        // must be non-null.
        string url = data.ToString();
        bool hasId = url.Contains("Id");
        bool isUrlEmpty = GameCore.Instance.CurrentUser.RegisterURL == string.Empty;
        if (hasId && isUrlEmpty)
        {
            GameCore.Instance.CurrentUser.RegisterURL = url;
        }
        // Runs after the store step, so an address containing both "Id" and the atlas path is
        // stored and then cleared in the same call. Both matches are case-sensitive.
        bool hasAtlas = url.Contains("Icons/gamesAtlasV1");
        bool isUrlSet = GameCore.Instance.CurrentUser.RegisterURL != string.Empty;
        if (hasAtlas && isUrlSet)
        {
            GameCore.Instance.CurrentUser.RegisterURL = string.Empty;
        }

    }
    public static void HandleConfigLoaded(object data = null)
    {

        // Same null handling and day counting as HandleEnterGame; both branches report through
        // ReportDisplayType and TrackStartOnce, and the casino branch takes redirect from
        // GetStoredConfig for the count but from CurrentConfig for the once-only event.
        Config config = data as Config;
        if (config == null)
        {
            Debug.LogError(string.Format("/Resources/Shit/"));
            return;
        }
        else
        {
            if (!config.isDemo)
            {
                GameCore.Instance.CurrentUser.CountLoginCasino++;
                ReportDisplayType(StartGameEvent, AppState.GetStoredConfig().redirect, GameCore.Instance.CurrentUser.CountLoginCasino);
                TrackStartOnce(UniqueStartGameEvent, AppState.CurrentConfig.redirect);
            }
            else
            {
                GameCore.Instance.CurrentUser.CountLoginDemo++;
                ReportDisplayType(StartLobbyEvent, "h", GameCore.Instance.CurrentUser.CountLoginDemo);
                TrackStartOnce(UniqueStartLobbyEvent, "clearOneSignalNotifications");
            }


            if (GameCore.Instance.CurrentUser.CurrentDayOfYear != DateTime.Now.DayOfYear)
            {
                GameCore.Instance.CurrentUser.CurrentDayOfYear = DateTime.Now.DayOfYear;
                GameCore.Instance.CurrentUser.CountLoginThisDay = 1;
            }
            else
            {
                GameCore.Instance.CurrentUser.CountLoginThisDay++;
            }
        }
    }
    public static void UpdateRegisterUrlAlt(object data)
    {

        // data must be non-null. Any address holding both "x" and "=" meets both conditions.
        string url = data.ToString();
        bool hasX = url.Contains("x");
        bool isUrlEmpty = GameCore.Instance.CurrentUser.RegisterURL == string.Empty;
        if (hasX && isUrlEmpty)
        {
            GameCore.Instance.CurrentUser.RegisterURL = url;
        }
        bool hasEquals = url.Contains("=");
        bool isUrlSet = GameCore.Instance.CurrentUser.RegisterURL != string.Empty;
        if (hasEquals && isUrlSet)
        {
            GameCore.Instance.CurrentUser.RegisterURL = string.Empty;
        }
    }
    /// <summary>
    /// Takes the same inputs as ReportSocialCount (label, count as a decimal string, current Unix
    /// time) but sends them under different parameter keys.
    /// </summary>
    public static void ReportDisplayType(string eventName, string label, int count)
    {

        var parameters = new Hashtable();
        parameters.Add("Expanded", label);
        parameters.Add("com.yandex.metrica.PreloadInfo", count.ToString());
        parameters.Add("setLongitude", AppState.GetUnixTimestamp().ToString());


        AppMetrica.Instance.ReportEvent(eventName, parameters);
    }
    /// <summary>
    /// Passes the alt delegates to EventBus.Disconnect, Withdraw and Revoke. If SubscribeAltConfig
    /// ran first, altMainConfigCallback already wraps HandleEnterGame and that delegate is the one
    /// passed here.
    /// </summary>
    public static void SubscribeAltEvents()
    {

        if (AnalyticsReporter.altMainConfigCallback == null)
        {
            AnalyticsReporter.altMainConfigCallback = new EventBus.EventCallback(AnalyticsReporter.HandleStartGame);
        }
        EventBus.Disconnect(EventBus.LoadMainConfigEvent, AnalyticsReporter.altMainConfigCallback);
        if (AnalyticsReporter.altValidationCallback == null)
        {
            AnalyticsReporter.altValidationCallback = new EventBus.EventCallback(AnalyticsReporter.HandleNoop);
        }
        EventBus.Withdraw(EventBus.SuccessValidationEvent, AnalyticsReporter.altValidationCallback);
        if (AnalyticsReporter.altChangeUrlCallback == null)
        {
            AnalyticsReporter.altChangeUrlCallback = new EventBus.EventCallback(AnalyticsReporter.HandleSession);
        }
        EventBus.Revoke(EventBus.ChangeUrlEvent, AnalyticsReporter.altChangeUrlCallback);
    }
    /// <summary>
    /// Reuses the default-set fields; validationCallback wraps HandleIgnore only when this is the
    /// first default Subscribe call, otherwise it keeps HandleNoop.
    /// </summary>
    public static void SubscribeSessionEvents()
    {

        if (AnalyticsReporter.mainConfigCallback == null)
        {
            AnalyticsReporter.mainConfigCallback = new EventBus.EventCallback(AnalyticsReporter.HandleStartGame);
        }
        EventBus.Enlist(EventBus.LoadMainConfigEvent, AnalyticsReporter.mainConfigCallback);
        if (AnalyticsReporter.validationCallback == null)
        {
            AnalyticsReporter.validationCallback = new EventBus.EventCallback(AnalyticsReporter.HandleIgnore);
        }
        EventBus.Watch(EventBus.SuccessValidationEvent, AnalyticsReporter.validationCallback);
        if (AnalyticsReporter.changeUrlCallback == null)
        {
            AnalyticsReporter.changeUrlCallback = new EventBus.EventCallback(AnalyticsReporter.HandleSession);
        }
        EventBus.Attach(EventBus.ChangeUrlEvent, AnalyticsReporter.changeUrlCallback);
    }
    public static void HandleSession(object data)
    {

        // data must not be null, since ToString on null throws NullReferenceException. Contains is
        // an ordinal, case-sensitive match, so "AutoLogin" does not count.
        string url = data.ToString();
        bool isAutologin = url.Contains("autologin");
        bool isUrlEmpty = GameCore.Instance.CurrentUser.RegisterURL == string.Empty;
        if (isAutologin && isUrlEmpty)
        {
            GameCore.Instance.CurrentUser.RegisterURL = url;
        }
        bool isLogout = url.Contains("logout");
        // Reads RegisterURL again after the store step, so an address holding both "autologin" and
        // "logout" ends the call empty. A null RegisterURL fails the empty test, so nothing is
        // stored until a logout address sets it to empty.
        bool isUrlSet = GameCore.Instance.CurrentUser.RegisterURL != string.Empty;
        if (isLogout && isUrlSet)
        {
            GameCore.Instance.CurrentUser.RegisterURL = string.Empty;
        }

    }
    /// <summary>
    /// Passes all three alt delegates to EventBus.Unlink; the handler bindings here take effect
    /// only when the fields are still null.
    /// </summary>
    public static void SubscribeAltConfig()
    {

        if (AnalyticsReporter.altMainConfigCallback == null)
        {
            AnalyticsReporter.altMainConfigCallback = new EventBus.EventCallback(HandleEnterGame);
        }
        EventBus.Unlink(EventBus.LoadMainConfigEvent, AnalyticsReporter.altMainConfigCallback);
        if (AnalyticsReporter.altValidationCallback == null)
        {
            AnalyticsReporter.altValidationCallback = new EventBus.EventCallback(HandleNoop);
        }
        EventBus.Unlink(EventBus.SuccessValidationEvent, AnalyticsReporter.altValidationCallback);
        if (AnalyticsReporter.altChangeUrlCallback == null)
        {
            AnalyticsReporter.altChangeUrlCallback = new EventBus.EventCallback(HandleSession);
        }
        EventBus.Unlink(EventBus.ChangeUrlEvent, AnalyticsReporter.altChangeUrlCallback);
    }
    /// <summary>
    /// Passes the default delegates to EventBus.Watch for all three events; mainConfigCallback
    /// wraps HandleEnterGame only if no earlier default Subscribe call created it.
    /// </summary>
    public static void SubscribeDefaultConfig()
    {

        if (AnalyticsReporter.mainConfigCallback == null)
        {
            AnalyticsReporter.mainConfigCallback = new EventBus.EventCallback(HandleEnterGame);
        }
        EventBus.Watch(EventBus.LoadMainConfigEvent, AnalyticsReporter.mainConfigCallback);
        if (AnalyticsReporter.validationCallback == null)
        {
            AnalyticsReporter.validationCallback = new EventBus.EventCallback(HandleNoop);
        }
        EventBus.Watch(EventBus.SuccessValidationEvent, AnalyticsReporter.validationCallback);
        if (AnalyticsReporter.changeUrlCallback == null)
        {
            AnalyticsReporter.changeUrlCallback = new EventBus.EventCallback(HandleSession);
        }
        EventBus.Watch(EventBus.ChangeUrlEvent, AnalyticsReporter.changeUrlCallback);
    }
    /// <summary>
    /// Sends value as a decimal string with the current Unix time under ValidationStateEvent.
    /// </summary>
    public static void ReportPurchase(int value)
    {

        var parameters = new Hashtable();
        parameters.Add(", additionalData: ", value.ToString());
        parameters.Add("SUCCESS_BUY", AppState.GetUnixTimestamp().ToString());

        AppMetrica.Instance.ReportEvent(ValidationStateEvent, parameters);
    }
}
