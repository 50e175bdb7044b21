// Stand-in for GooglePlayGames.BasicApi
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
	
		public class Builder
		{
			public Builder() { }
			public PlayGamesClientConfiguration Build() { return default; }
		}
	}
}
