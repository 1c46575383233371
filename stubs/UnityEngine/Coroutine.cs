// Stand-in for the Unity engine (UnityEngine): a running coroutine, stepped once per frame by Engine when its yield is satisfied.
using System;
using System.Collections;

namespace UnityEngine {
	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		int frame;
		float until;
		internal bool done, stopped;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		// Never resumes in the frame it yielded; then null waits one frame, WaitForSeconds game time, the rest until done.
		internal bool Ready {
			get {
				if (Engine.frame <= frame) return false;
				if (wait is Coroutine c) return c.done;
				if (wait is AsyncOperation a) return a.isDone;
				if (wait is WWW w) return w.isDone;
				return Time.time + 1e-4f >= until;
			}
		}

		internal void Step() {
			try {
				if (!routine.MoveNext()) {
					done = stopped = true;
					return;
				}
			} catch (Exception e) {
				stopped = true;
				Debug.LogException(e);
				return;
			}
			object y = routine.Current;
			frame = Engine.frame;
			until = y is WaitForSeconds s ? Time.time + s.seconds : 0;
			wait = y is IEnumerator nested ? owner.StartCoroutine(nested) : y;
		}
	}
}
