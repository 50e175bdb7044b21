// Stand-in for AudioController
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public static AudioObject Play(string audioID) { return default; }
	public static AudioObject PlayMusic(string audioID) { return default; }
	public static bool StopMusic() { return default; }
	public static void SetCategoryVolume(string name, float volume) { }
	public static List<AudioObject> GetPlayingAudioObjectsInCategory(string categoryName, bool includePausedAudio = false) { return default; }
}
