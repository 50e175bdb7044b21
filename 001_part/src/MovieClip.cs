using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovieClip : MonoBehaviour
{
	public void Listen(string eventName, Action callback) { }
	public GAF.Core.GAFMovieClip clip;
	public void Stop() { }
	public void Play() { }
	public void gotoAndPlay(string label) { }
}
