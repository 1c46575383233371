// Stand-in for HOTween's Tweener: one running tween; ends early if its target object is destroyed.
using System;
using System.Reflection;
using Holoville.HOTween.Core;

namespace Holoville.HOTween {
	public class Tweener {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		readonly object target;
		readonly PropertyInfo prop;
		readonly FieldInfo field;
		readonly float duration, from, to;
		float elapsed;
		TweenDelegate.TweenCallback onComplete;

		internal Tweener(object target, float duration, string name, float to) {
			this.target = target;
			this.duration = duration;
			this.to = to;
			prop = target.GetType().GetProperty(name, Flags);
			if (prop == null) field = target.GetType().GetField(name, Flags) ?? throw new MissingMemberException(target.GetType().Name, name);
			from = Convert.ToSingle(prop != null ? prop.GetValue(target) : field.GetValue(target));
		}

		public Tweener ApplyCallback(CallbackType callbackType, TweenDelegate.TweenCallback callback) {
			onComplete = callback;
			return this;
		}

		// Moves by dt seconds; true once finished (the OnComplete callback has then run).
		internal bool Advance(float dt) {
			if (target is UnityEngine.Object o && !o) return true;
			elapsed += dt;
			float f = duration > 0 ? Math.Min(1f, elapsed / duration) : 1f;
			object v = from + (to - from) * f;
			if (prop != null) prop.SetValue(target, v);
			else field.SetValue(target, v);
			if (f < 1f) return false;
			onComplete?.Invoke();
			return true;
		}
	}
}
