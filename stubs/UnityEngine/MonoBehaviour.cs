// Stand-in for the Unity engine: MonoBehaviour with Invoke and coroutines, and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) =>
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time });

		public void CancelInvoke(string methodName) =>
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

		// Runs the routine at once up to its first yield, then from frame to frame.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Engine.coroutines.Add(co);
			co.Advance();
			return co;
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float resumeAt;
		internal int frame;
		internal bool done;

		// Never resumes in the frame it yielded in.
		internal bool Ready => frame < Engine.frame && (wait switch
		{
			WaitForSeconds _ => Time.time >= resumeAt - Engine.Epsilon,
			Coroutine c => c.done,
			AsyncOperation a => a.isDone,
			_ => true,
		});

		internal void Advance()
		{
			while (stack.Count > 0)
			{
				IEnumerator it = stack.Peek();
				bool more;
				try { more = it.MoveNext(); }
				catch (Exception e) { Engine.Report(e, owner, "coroutine"); break; }
				if (!more) { stack.Pop(); continue; }
				if (it.Current is IEnumerator nested) { stack.Push(nested); continue; }
				wait = it.Current;
				frame = Engine.frame;
				if (wait is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				return;
			}
			done = true;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		internal bool activating;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}
