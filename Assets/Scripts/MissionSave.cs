/*
 * The saved list of active missions, each kept as its Mission2Data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionSave
{
	public List<Mission2Data> activeMissions = new List<Mission2Data>();
}
