// Stand-in for the Unity engine (UnityEngine): what a coroutine may yield (besides null, a Coroutine, an IEnumerator and WWW).
namespace UnityEngine {
	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// A scene load or unload; done once the engine has carried it out.
	public class AsyncOperation : YieldInstruction {
		public bool isDone { get; internal set; }
	}
}
