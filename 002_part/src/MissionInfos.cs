using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionInfos
{
	public MissionInfos(MissionVO mission) { }
	public MissionInfos Pic(string value) { return default; }
	public MissionInfos Reward(string value) { return default; }
	public MissionInfos Description(string value) { return default; }
	public MissionInfos SkipFor(string value) { return default; }
	public MissionInfos Advancement(string value) { return default; }
	public bool finished;
	public string pic;
	public MissionVO mission;
	public string description;
}
