// Stand-in for UnityEngine.Purchasing
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}
}
