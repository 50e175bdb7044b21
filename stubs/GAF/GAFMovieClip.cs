// Stand-in for GAF's GAFMovieClip (GAF.Core): plays, stops and goes to labels; with no animation data, a label's events are the plain sequences set
// in the prefab, reached on the engine's frames while the clip plays (or at once when Reach is called).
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
		/// <summary>"label:event:frames": playing label reaches event after so many frames.</summary>
		public string[] sequences = new string[0];
		int frame;
		Dictionary<string, Action> listeners = new Dictionary<string, Action>();

		public void play() { isPlaying = true; }
		public void stop() { isPlaying = false; }

		public void gotoAndPlay(string label)
		{
			currentLabel = label;
			time = 0;
			frame = 0;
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
			if (!isPlaying)
				return;
			frame++;
			foreach (string s in sequences)
			{
				string[] part = s.Split(':');
				if (part[0] == currentLabel && int.Parse(part[2]) == frame)
					Reach(part[1]);
			}
		}
	}
}
