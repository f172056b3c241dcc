/*
 * Starts OneSignal push notifications with an app ID chosen from the game category in
 * GameConfigs2018, and registers handlers for opened and received notifications. Start sets the
 * static mee reference and runs the local initialization only when updateOneSignalIDsFromXML is
 * false; otherwise this class does not start OneSignal itself. The private callbacks keep the
 * registration token in PushTag, log registration errors, and pass incoming payloads on to
 * onPushMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class PushNotificator : MonoBehaviour
{
    private static int wklyNotificationID;

    /// <summary>
    /// Holds the latest token passed to onRegisteredForPushNotifications, and stays empty until
    /// that callback runs.
    /// </summary>
    public static string PushTag = string.Empty;

    public static PushNotificator mee;

    /// <summary>
    /// Status text that the registration callbacks overwrite and then log.
    /// </summary>
    private string notificationText = "Pushwoosh is not initialized";

    /// <summary>
    /// When true, Start skips initOneSignalLocally entirely.
    /// </summary>
    public bool updateOneSignalIDsFromXML = true;


    void Start()
    {

        mee = this;
        if (!updateOneSignalIDsFromXML)
        {
            Debug.Log("local init OneSignal updateOneSignalIDsFromXML=false=" + updateOneSignalIDsFromXML);
            initOneSignalLocally();
        }
    }

    public void initOneSignalLocally()
    {
        // Arcade, Innovative, Puzzle and Tapping share the DEFAULT app ID. A category that matches
        // none of these branches leaves this method without initializing OneSignal.
        if (GameConfigs2018.mee.ThisGameCategory == GameConfigs2018.GameCategory.Arcade)
        {
            initOneSignalWithDisID("ONESIGNAL_APP_ID_DEFAULT", "GOOGLE_PROJECT_NUMBER");
        }
        else if (GameConfigs2018.mee.ThisGameCategory == GameConfigs2018.GameCategory.Casual)
        {
            initOneSignalWithDisID("ONESIGNAL_APP_ID_CASUAL", "GOOGLE_PROJECT_NUMBER");
        }
        else if (GameConfigs2018.mee.ThisGameCategory == GameConfigs2018.GameCategory.Driving)
        {
            initOneSignalWithDisID("ONESIGNAL_APP_ID_DRIVING", "GOOGLE_PROJECT_NUMBER");
        }
        else if (GameConfigs2018.mee.ThisGameCategory == GameConfigs2018.GameCategory.Innovative)
        {
            initOneSignalWithDisID("ONESIGNAL_APP_ID_DEFAULT", "GOOGLE_PROJECT_NUMBER");
        }
        else if (GameConfigs2018.mee.ThisGameCategory == GameConfigs2018.GameCategory.Match3)
        {
            initOneSignalWithDisID("ONESIGNAL_APP_ID_MATCH3", "GOOGLE_PROJECT_NUMBER");
        }
        else if (GameConfigs2018.mee.ThisGameCategory == GameConfigs2018.GameCategory.Puzzle)
        {
            initOneSignalWithDisID("ONESIGNAL_APP_ID_DEFAULT", "GOOGLE_PROJECT_NUMBER");
        }
        else if (GameConfigs2018.mee.ThisGameCategory == GameConfigs2018.GameCategory.Racing)
        {
            initOneSignalWithDisID("ONESIGNAL_APP_ID_RACING", "GOOGLE_PROJECT_NUMBER");
        }
        else if (GameConfigs2018.mee.ThisGameCategory == GameConfigs2018.GameCategory.Simulation)
        {
            initOneSignalWithDisID("ONESIGNAL_APP_ID_SIMULATION", "GOOGLE_PROJECT_NUMBER");
        }
        else if (GameConfigs2018.mee.ThisGameCategory == GameConfigs2018.GameCategory.Tapping)
        {
            initOneSignalWithDisID("ONESIGNAL_APP_ID_DEFAULT", "GOOGLE_PROJECT_NUMBER");
        }
    }

    public void initOneSignalWithDisID(string oneSignalAppId, string googleId)
    {
        // Shows the chosen IDs in a toast before initialization.
        Zenritro_Utils2018.jarToast("Init OneSignalID=" + oneSignalAppId + " googleID=" + googleId, true, true);
        // The builder chain attaches HandleNotification to opened notifications and
        // HandleNotificationReceived to arriving ones, and EndInit completes the setup.
        OneSignal.StartInit(oneSignalAppId, googleId).HandleNotificationOpened(HandleNotification).HandleNotificationReceived(HandleNotificationReceived).EndInit();
    }

    static void HandleNotification(OSNotificationOpenedResult result)
    {
        MonoBehaviour.print("GameControllerExample:HandleNotification:message" + result);
    }

    static void HandleNotificationReceived(OSNotification result)
    {
        string message = result.payload.body;

        Debug.Log("HandleNotificationReceived: " + message);
        Debug.Log("displayType: " + result.displayType);
    }


    private void onRegisteredForPushNotifications(string token)
    {
        // The token replaces any earlier status text.
        notificationText = "Received token: \n" + token;
        Debug.Log(notificationText);
        // Stored in a static field so other code can read the token without a reference to this
        // component.
        PushTag = token;
    }

    private void onFailedToRegisteredForPushNotifications(string error)
    {
        notificationText = "Error ocurred while registering to push notifications: \n" + error;
        Debug.Log(notificationText);
    }

    private void onPushNotificationsReceived(string payload)
    {
        Debug.Log(payload);
        // Forwards the raw payload unchanged to onPushMessage.
        onPushMessage(payload);
    }

    public void onPushMessage(string myMessage)
    {
    }
}
