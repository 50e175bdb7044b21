using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameHelper : MonoBehaviour
{
	public static GameHelper instance { get; set; }
	public void UpdateLastBossHealth(float fraction, bool instant = false) { }
	public void UpdateMyHealth(float value) { }
	public float generalSpeed;
	public Shaker shaker;
	public int riftLevel;
	public int currentStep;
	public static int riftLevelMultiplier;
	public void spawnParticles(MainChar target, string path, float offsetX, float offsetY, float offsetZ, int arg6 = 0) { }
	public void OpenPortal() { }
	public void ClosePortal() { }
	public void CallNewChar() { }
	public static void SetupAdSpawnTime() { }
}
