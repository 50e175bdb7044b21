// Stand-in for DG.Tweening
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		OutSine,
		InBack,
		OutElastic,
		InSine,
		OutQuad,
		InQuad,
	}
}
