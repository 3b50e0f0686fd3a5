/*
 * Declares an analytics client contract: activation with a YandexAppMetricaConfig, starting and
 * pausing sessions, event and error reporting, user and location settings, and read-only SDK
 * version and session count.
 */
using System.Collections;

public interface IAnalyticsClient
{
    void TrackEvent(string eventName);

    void Activate(YandexAppMetricaConfig config);

    void StartSession();

    void PauseSession();

    void ReportEvent(string message);

    /// <summary>
    /// Parameters go in an untyped Hashtable, so key and value types are not checked at compile
    /// time.
    /// </summary>
    void ReportEvent(string message, Hashtable parameters);

    void SetUserAttribute(string key, string value);

    void SetLocationTracking(bool enabled);

    void SetLocation(Point2D location);

    void SetSessionTimeout(uint seconds);

    void SetCrashReporting(bool enabled);

    void SetUserId(string userId);

    void SendPendingEvents();

    void ReportCustomError(string condition, string stackTrace);

    bool IsEnabled { get; set; }

    string SdkVersion { get; }

    int SessionCount { get; }
}
