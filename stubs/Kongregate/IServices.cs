// Stand-in for Kongregate
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Kongregate
{
	public interface IServices
	{
		string GetUsername();
	}
}
