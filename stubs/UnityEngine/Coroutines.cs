// Stand-in of Unity's coroutine types: what a coroutine can yield and wait on (run by UnityStandIn.Engine).
using System;
using System.Collections;
using UnityStandIn;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour _owner;
		internal readonly IEnumerator _routine;
		internal bool _done;
		internal object _wait;
		internal int _resumeFrame;
		internal float _resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			_owner = owner;
			_routine = routine;
		}

		internal void Stop()
		{
			_done = true;
			if (_wait is Coroutine nested) nested.Stop();
		}

		internal bool Ready()
		{
			if (_wait is Coroutine c) return c._done;
			if (_wait is CustomYieldInstruction y) return !y.keepWaiting;
			if (_wait is AsyncOperation op) return op.isDone;
			return Time.frameCount >= _resumeFrame && Time.time >= _resumeTime;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Only isDone is kept; Unity's AsyncOperation also has progress, priority,
		/// allowSceneActivation and a completed event.
		/// </summary>
		public bool isDone { get; internal set; }
	}
}
