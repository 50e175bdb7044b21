// Stand-in for GAF.Core
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GAF.Core
{
	public class GAFMovieClip : MonoBehaviour
	{
		public void stop() { }
		public void play() { }
		public void OnUpdate(float timeDelta) { }
	}
}
