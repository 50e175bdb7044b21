using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AchievementVO : MissionVO
{
	public AchievementVO(string group, string trigger, int difficulty, string description, int goal, int reward) : base(group, trigger, difficulty, description, goal, reward) { }
	public string title;
}
