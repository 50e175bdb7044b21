using System;
using UnityEngine;
using GAF.Core;

/// <summary>
/// The game's wrapper around the GAF clip on the same object.
/// </summary>
public class MovieClip : MonoBehaviour
{
	public GAFMovieClip clip;

	void Awake()
	{
		clip = GetComponent<GAFMovieClip>();
	}

	public void Listen(string eventName, Action callback) { clip.addEventListener(eventName, callback); }
	public void Stop() { clip.stop(); }
	public void Play() { clip.play(); }
	public void gotoAndPlay(string label) { clip.gotoAndPlay(label); }
}
