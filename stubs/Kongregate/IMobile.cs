// Stand-in for Kongregate
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Kongregate
{
	public interface IMobile
	{
		void ButtonSetNativeRendering(bool enabled);
		void OpenKongregateWindow();
		void OpenKongregateWindow(string target);
	}
}
