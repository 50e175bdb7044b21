// Stand-in for CodeStage.AntiCheat.ObscuredTypes
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		public static implicit operator ObscuredInt(int value) { return default; }
		public static implicit operator int(ObscuredInt value) { return default; }
		public override string ToString() { return default; }
	}
}
