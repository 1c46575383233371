// Stand-in for the Unity engine (UnityEngine): the Java bridge, which fails here as this is not an Android device.
using System;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		public AndroidJavaObject(string className, params object[] args) {
			throw NotHere();
		}

		internal static Exception NotHere() {
			return new PlatformNotSupportedException("not on this device");
		}

		public void Call(string methodName, params object[] args) {
			throw NotHere();
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args) {
			throw NotHere();
		}

		public FieldType GetStatic<FieldType>(string fieldName) {
			throw NotHere();
		}

		// Nothing is held: no object can be made.
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}

	// No Java VM, so never a pending Java exception.
	public class AndroidJNI {
		public static IntPtr ExceptionOccurred() {
			return IntPtr.Zero;
		}

		public static void ExceptionDescribe() { }

		public static void ExceptionClear() { }
	}
}
