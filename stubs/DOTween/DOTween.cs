// Stand-in for DG.Tweening
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) { return default; }
	}
}
