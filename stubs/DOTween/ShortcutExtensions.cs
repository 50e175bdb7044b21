// Stand-in for DG.Tweening
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) { return default; }
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return default; }
	}
}
