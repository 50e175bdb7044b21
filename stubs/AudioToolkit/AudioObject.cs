// Stand-in for ClockStone Audio Toolkit's AudioObject: one sound playing (its id, category, time left, paused); it stops when its time is up.
using UnityEngine;

public class AudioObject : MonoBehaviour
{
	public string audioID;
	public string category;
	public float timeLeft;
	public bool paused;

	public void Pause() { paused = true; }
	public void Unpause() { paused = false; }

	public void Stop()
	{
		AudioController.playing.Remove(this);
		Destroy(gameObject);
	}

	void Update()
	{
		if (!paused && (timeLeft -= Time.deltaTime) <= 0)
			Stop();
	}
}
