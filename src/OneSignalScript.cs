/*
 * On Start, initializes OneSignal with an app id and an opened-notification handler, then shows
 * notifications that arrive while the app is in focus as notifications.
 */
using UnityEngine;

public class OneSignalScript : MonoBehaviour 
{
    private static OneSignal.NotificationOpened _startupNotificationOpenedDelegate;

    void Start()
    {
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID").HandleNotificationOpened(HandleNotificationOpened).EndInit();

        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
    }

    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
        return;
    }
}
