// Stand-in for HOTween's hidden updater: a kept object whose Update advances every tween.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween {
	sealed class TweenDriver : MonoBehaviour {
		internal readonly List<Tweener> tweens = new List<Tweener>();

		void Update() {
			foreach (Tweener t in tweens.ToArray()) if (t.Advance(Time.deltaTime)) tweens.Remove(t);
		}
	}
}
