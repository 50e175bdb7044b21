/*
 * One queued popup request; title is filled in only for achievements.
 */
using UnityEngine;

internal class MissionInstructions {
	public string description;
		public string pic;
		public bool achievement;
		public string title;
	}
