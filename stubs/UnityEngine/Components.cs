// Stand-in for the Unity engine (UnityEngine): component kinds src only names; nothing collides or renders here.
namespace UnityEngine {
	public class Collider : Component {
	}

	public class Camera : Behaviour {
	}
}
