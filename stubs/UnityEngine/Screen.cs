// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static bool fullScreen { get; set; }
	}
}
