// Stand-in for Assets.SimpleAndroidNotifications
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon
	{
		Bell,
		Star,
	}
}
