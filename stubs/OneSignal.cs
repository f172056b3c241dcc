// Stand-in for the OneSignal push SDK: no push service. EndInit keeps the app id and both
// handlers, through which the host hands in a push.
using System;
using UnityEngine;

public class OneSignal
{
    public static string appId { get; internal set; }

    public static Action<OSNotification> notificationReceived { get; internal set; }

    public static Action<OSNotificationOpenedResult> notificationOpened { get; internal set; }

    /// <summary>
    /// The Google project number is only kept for EndInit's log line. The real SDK uses it to
    /// register the device for push messages.
    /// </summary>
    public static Builder StartInit(string appId, string googleProjectNumber) => new Builder { appId = appId, googleProjectNumber = googleProjectNumber };

    public class Builder
    {
        internal string appId, googleProjectNumber;
        Action<OSNotification> received;
        Action<OSNotificationOpenedResult> opened;

        public Builder HandleNotificationOpened(Action<OSNotificationOpenedResult> handler)
        {
            opened = handler;
            return this;
        }

        public Builder HandleNotificationReceived(Action<OSNotification> handler)
        {
            received = handler;
            return this;
        }

        public void EndInit()
        {
            OneSignal.appId = appId;
            notificationReceived = received;
            notificationOpened = opened;
            Debug.Log("OneSignal started appId=" + appId + " googleProjectNumber=" + googleProjectNumber);
        }
    }
}

public class OSNotification
{
    public OSNotificationPayload payload = new OSNotificationPayload();
    public string displayType = "Notification";
}

public class OSNotificationPayload
{
    public string body;
}

public class OSNotificationOpenedResult
{
    public OSNotification notification;

    public override string ToString() => " opened: " + notification.payload.body;
}
