// Stand-in for the OneSignal push-notification SDK: it records what the game set up; there is no service.
public class OSNotificationOpenedResult { }

public class OneSignal
{
	public delegate void NotificationOpened(OSNotificationOpenedResult result);

	public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

	public static OSInFocusDisplayOption inFocusDisplayType;
	public static string appId;
	public static NotificationOpened notificationOpened;
	public static bool initialized;

	public static UnityBuilder StartInit(string appID)
	{
		appId = appID;
		return new UnityBuilder();
	}

	public class UnityBuilder
	{
		public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
		{
			notificationOpened = handler;
			return this;
		}

		public void EndInit() { initialized = true; }
	}
}
