// Stand-in for the Unity engine (UnityEngine): attributes. [SerializeField] marks a private field as serialized
// (Instantiate copies it, Resources fills it); RuntimeInitializeOnLoadMethod methods run before the first scene load.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}

	public enum RuntimeInitializeLoadType { BeforeSceneLoad = 1 }

	[AttributeUsage(AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute {
		public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) {
			this.loadType = loadType;
		}

		public RuntimeInitializeLoadType loadType { get; }
	}
}
