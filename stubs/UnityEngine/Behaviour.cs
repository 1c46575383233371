// Stand-in for the Unity engine (UnityEngine): a component that can be enabled and disabled.
namespace UnityEngine {
	public class Behaviour : Component {
		internal bool on = true;

		// Switching a woken behaviour on an active object sends OnEnable / OnDisable.
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour b && b.awake && !destroyed && go.live && go.activeInHierarchy) Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
