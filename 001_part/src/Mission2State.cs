using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum Mission2State
{
	locked,
	available,
	selected,
	achievement,
	accomplished,
	finished,
}
