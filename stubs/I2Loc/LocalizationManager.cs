// Stand-in for I2 Localization's LocalizationManager: the current language; a change sends OnLocalize to every active object, as I2 does.
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static string current = "English";

		public static string CurrentLanguage
		{
			get { return current; }
			set
			{
				if (value == current)
					return;
				current = value;
				Engine.BroadcastToAll("OnLocalize");
			}
		}
	}
}
