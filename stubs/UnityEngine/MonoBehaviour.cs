// Stand-in for UnityEngine.MonoBehaviour: the game's scripts; Awake/OnEnable/OnDisable as their object activates, coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onState;

		/// <summary>Awake the first time the object is active, then OnEnable/OnDisable as active-and-enabled changes; deactivation stops the coroutines.</summary>
		internal void Activate(bool live)
		{
			if (live && !awoken)
			{
				awoken = true;
				Engine.behaviours.Add(this);
				Engine.Send(this, "Awake");
			}
			bool want = live && enabled && awoken && !destroyed && gameObject.live;
			if (want != onState)
			{
				onState = want;
				Engine.Send(this, want ? "OnEnable" : "OnDisable");
			}
			if (!live)
				StopAllCoroutines();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Advance();
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this)
					c.done = true;
		}	}
}
