// Stand-in for DG.Tweening
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { return default; }
		public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { return default; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { return default; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { return default; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { return default; }
	}
}
