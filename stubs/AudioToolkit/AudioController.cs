// Stand-in for ClockStone Audio Toolkit's AudioController: keeps category volumes and the audio objects playing; there is no sound device.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public static Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
	public static List<AudioObject> playing = new List<AudioObject>();
	public static AudioObject music;
	public static float soundLength = 1f;

	static AudioObject Spawn(string audioID, string category, float length)
	{
		AudioObject obj = new GameObject(audioID).AddComponent<AudioObject>();
		obj.audioID = audioID;
		obj.category = category;
		obj.timeLeft = length;
		playing.Add(obj);
		return obj;
	}

	public static AudioObject Play(string audioID)
	{
		// Every sound effect lasts soundLength seconds here, whatever its id, unlike the toolkit,
		// where a sound lasts as long as its audio clip.
		return Spawn(audioID, "SFX", soundLength);
	}

	public static AudioObject PlayMusic(string audioID)
	{
		StopMusic();
		return music = Spawn(audioID, "BGM", float.PositiveInfinity);
	}

	public static bool StopMusic()
	{
		if (!music)
			return false;
		music.Stop();
		music = null;
		return true;
	}

	public static void SetCategoryVolume(string name, float volume)
	{
		categoryVolumes[name] = volume;
	}

	public static List<AudioObject> GetPlayingAudioObjectsInCategory(string categoryName, bool includePausedAudio = false)
	{
		return playing.FindAll(o => o.category == categoryName && (includePausedAudio || !o.paused));
	}
}
