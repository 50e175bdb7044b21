// Stand-in for UnityEngine.Purchasing
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
	public abstract class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) { }
	}
}
