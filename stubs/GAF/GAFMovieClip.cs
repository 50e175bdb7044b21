// Stand-in for GAF's GAFMovieClip (GAF.Core): plays, stops and goes to labels; with no animation data an event or label is reached only when Reach is called.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GAF.Core
{
	public class GAFMovieClip : MonoBehaviour
	{
		public bool isPlaying = true;
		public string currentLabel;
		public float time;
		Dictionary<string, Action> listeners = new Dictionary<string, Action>();

		public void play() { isPlaying = true; }
		public void stop() { isPlaying = false; }

		public void gotoAndPlay(string label)
		{
			currentLabel = label;
			time = 0;
			isPlaying = true;
		}

		public void addEventListener(string eventName, Action callback)
		{
			listeners.TryGetValue(eventName, out Action old);
			listeners[eventName] = old + callback;
		}

		public void Reach(string eventOrLabel)
		{
			if (listeners.TryGetValue(eventOrLabel, out Action callback))
				callback();
		}

		public void OnUpdate(float timeDelta)
		{
			if (isPlaying)
				time += timeDelta;
		}

		void Update()
		{
			OnUpdate(Time.deltaTime);
		}
	}
}
