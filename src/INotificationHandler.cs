/*
 * Declares a push-notification handler contract: initialization, permission and registration,
 * subscription and topics, tags, user data and external id, clearing and opening notifications,
 * and a callback taking previous and current OneSignal.eaWDSyu values.
 */
using System.Collections.Generic;

public interface INotificationHandler
{
    void OnNotificationReceived(OneSignal.eaWDSyu previous, OneSignal.eaWDSyu current);

    void RegisterForNotifications();

    void SetTag(string key, string value);

    void SetTags(IDictionary<string, string> tags);

    void ClearNotifications();

    void OpenNotification(string notificationId);

    void SubscribeTopics(IList<string> topics);

    void RequestPermission();

    void SetSubscription(bool enabled);

    void SetUserData(Dictionary<string, object> data);

    void SetExternalUserId(string userId);

    void Initialize();
}
