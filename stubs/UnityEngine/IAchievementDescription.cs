// Stand-in for UnityEngine.SocialPlatforms
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievementDescription
	{
		string id { get; }
		string title { get; }
		string unachievedDescription { get; }
	}
}
