// Stand-in for Supersonic
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Supersonic
{
	public static SupersonicAgent Agent { get; set; }
}
