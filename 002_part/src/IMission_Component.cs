using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface IMission_Component
{
	void init(MissionStripe item);
	void update();
	void newMission();
	void highlight();
}
