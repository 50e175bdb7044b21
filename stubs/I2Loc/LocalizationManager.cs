// Stand-in for I2.Loc
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		public static string CurrentLanguage { get; set; }
	}
}
