/// <summary>
/// Notification permission states, with fixed integer values zero through two.
/// </summary>
public enum OSNotificationPermission
{
	NotDetermined = 0,
	Denied = 1,
	Authorized = 2
}
