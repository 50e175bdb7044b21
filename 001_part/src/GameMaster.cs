using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GameMaster
{
	public static bool ingame { get; set; }
	public static void Initialize() { }
	public static void BeginSession() { }
	public static void EndSession() { }
	public static void Pause() { }
	public static void Resume() { }
	public static void Restart() { }
	public static PlayerStats playerStats { get; set; }
	public static Puppet allPlaysPuppet { get; set; }
}
