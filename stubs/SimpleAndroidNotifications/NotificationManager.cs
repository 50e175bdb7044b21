// Stand-in for Assets.SimpleAndroidNotifications
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public static class NotificationManager
	{
		public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, Assets.SimpleAndroidNotifications.NotificationIcon smallIcon = NotificationIcon.Bell) { return default; }
		public static void CancelAll() { }
	}
}
