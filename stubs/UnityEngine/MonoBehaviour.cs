// Stand-in for the Unity engine (UnityEngine): a script component; Engine sends it Awake, OnEnable, Start, Update,
// LateUpdate, OnGUI, OnDisable and OnDestroy, found by name at any access level.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		// Runs the routine up to its first yield now; fails, as Unity does, on an inactive object.
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (destroyed || !go.live || !go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines() {
			Engine.Stop(this);
		}
	}
}
