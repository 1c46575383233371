// Stand-in for HOTween (Holoville.HOTween): tweens a named float field or property to an end value over game time.
using System;
using UnityEngine;

namespace Holoville.HOTween {
	public enum CallbackType { OnComplete }

	public class HOTween {
		static TweenDriver driver;

		public static Tweener To(object target, float duration, string propName, object endVal) {
			if (!driver) {
				GameObject go = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<TweenDriver>();
			}
			Tweener t = new Tweener(target, duration, propName, Convert.ToSingle(endVal));
			driver.tweens.Add(t);
			return t;
		}
	}
}
