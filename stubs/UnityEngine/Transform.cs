// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localPosition { get; set; }
		public Quaternion rotation { get; set; }
		public Vector3 localScale { get; set; }
		public Transform parent { get; set; }
		public void SetParent(Transform parent, bool worldPositionStays) { }
		public Transform FindChild(string name) { return default; }
	}
}
