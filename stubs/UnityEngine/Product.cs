// Stand-in for UnityEngine.Purchasing
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
	public class Product
	{
		public ProductDefinition definition { get; set; }
		public bool availableToPurchase { get; set; }
		public ProductMetadata metadata { get; set; }
	}
}
