// Stand-in for Simple Android Notifications (Assets.SimpleAndroidNotifications): scheduled notifications are kept (delay, title, text) and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon
	{
		Bell,
		Star,
	}

	public static class NotificationManager
	{
		public static List<(TimeSpan delay, string title, string text)> scheduled = new List<(TimeSpan, string, string)>();

		public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
		{
			// smallIconColor and smallIcon are ignored, and no notification reaches a device.
			scheduled.Add((delay, title, message));
			Debug.Log("Notification in " + delay + ": " + title + ": " + message);
			return scheduled.Count;
		}

		public static void CancelAll()
		{
			scheduled.Clear();
			Debug.Log("Notifications cancelled");
		}
	}
}
