// Stand-in for the AppMetrica analytics plug-in (an analytics service, not rebuilt): every
// call of Instance gives the same client, which logs each call with its arguments and keeps the
// session count.
using System.Collections;
using System.Linq;
using UnityEngine;

public static class AppMetrica
{
    private static readonly IAnalyticsClient client = new LoggingClient();

    public static IAnalyticsClient Instance { get { return client; } }

    private class LoggingClient : IAnalyticsClient
    {
        private static void Write(string call) { Debug.Log("[AppMetrica] " + call); }

        public void TrackEvent(string eventName) { Write("TrackEvent " + eventName); }

        /// <summary>
        /// The config is ignored here; the real plug-in starts its library with the key that config
        /// carries.
        /// </summary>
        public void Activate(YandexAppMetricaConfig config) { Write("Activate"); }

        public void StartSession()
        {
            SessionCount++;
            Write("StartSession " + SessionCount);
        }

        public void PauseSession() { Write("PauseSession"); }

        public void ReportEvent(string message) { Write("ReportEvent " + message); }

        public void ReportEvent(string message, Hashtable parameters)
        {
            string fields = string.Join(", ", parameters.Keys.Cast<object>().Select(k => k + "=" + parameters[k]).OrderBy(s => s));
            Write("ReportEvent " + message + " {" + fields + "}");
        }

        public void SetUserAttribute(string key, string value) { Write("SetUserAttribute " + key + "=" + value); }

        public void SetLocationTracking(bool enabled) { Write("SetLocationTracking " + enabled); }

        /// <summary>
        /// The location is dropped; only the call's name is logged.
        /// </summary>
        public void SetLocation(Point2D location) { Write("SetLocation"); }

        public void SetSessionTimeout(uint seconds) { Write("SetSessionTimeout " + seconds); }

        public void SetCrashReporting(bool enabled) { Write("SetCrashReporting " + enabled); }

        public void SetUserId(string userId) { Write("SetUserId " + userId); }

        public void SendPendingEvents() { Write("SendPendingEvents"); }

        public void ReportCustomError(string condition, string stackTrace) { Write("ReportCustomError " + condition); }

        public bool IsEnabled { get; set; } = true;

        public string SdkVersion { get { return "stand-in"; } }

        public int SessionCount { get; private set; }
    }
}

/// <summary>Stand-in: the analytics service's configuration type, empty.</summary>
public class YandexAppMetricaConfig
{
}
