// Stand-in for UnityEngine.Coroutine: a running IEnumerator with its nested ones and what it waits for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal bool done;
		Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object wait;
		int frame;
		float until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		/// <summary>WaitForEndOfFrame resumes at the end of the frame, anything else from the next frame on: null and other values at once, the rest when done.</summary>
		internal bool Ready(bool endOfFrame)
		{
			if (!owner || !owner.gameObject.activeInHierarchy)
				done = true;
			if (done)
				return false;
			if (wait is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame || frame >= Engine.frameCount)
				return false;
			if (wait is WaitForSeconds)
				return Time.time >= until - 0.0001f;
			if (wait is WWW w)
				return w.isDone;
			if (wait is Coroutine c)
				return c.done;
			return true;
		}

		internal void Advance()
		{
			while (!done && stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				try
				{
					if (!top.MoveNext())
					{
						stack.Pop();
						continue;
					}
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					break;
				}
				wait = top.Current;
				frame = Engine.frameCount;
				if (wait is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				if (wait is WaitForSeconds s)
					until = Time.time + s.seconds;
				return;
			}
			done = true;
		}
	}
}
