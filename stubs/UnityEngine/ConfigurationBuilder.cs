// Stand-in for UnityEngine.Purchasing
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
	public class ConfigurationBuilder
	{
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return default; }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { return default; }
	}
}
