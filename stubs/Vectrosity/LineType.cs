// Stand-in for Vectrosity
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType
	{
		Points,
	}
}
