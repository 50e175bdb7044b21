// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAlignment
	{
		Left,
		Center,
		Right,
	}
}
