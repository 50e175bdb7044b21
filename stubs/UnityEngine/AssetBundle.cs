// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		public void Unload(bool unloadAllLoadedObjects) { }
		public Object LoadAsset(string name, Type type) { return default; }
	}
}
