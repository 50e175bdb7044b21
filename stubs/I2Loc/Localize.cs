// Stand-in for I2.Loc
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public class Localize : MonoBehaviour
	{
		public void SetTerm(string primary) { }
		public void SetTerm(string primary, string secondary) { }
	}
}
