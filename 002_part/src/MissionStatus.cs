using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum MissionStatus
{
	ready,
	locked,
	chosen,
	finishedThisRun,
	finished,
	bought,
	disabled,
	noMission,
	achievement,
	achievementFinished,
}
