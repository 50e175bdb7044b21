/*
 * The game phases held by PuppetMaster.gameState; gameplay updates run only in Play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum GameState
{
	Generic,
	Play,
	pause,
}
