public static class UnityObjectExtensions {
	// Whether the object is there and not destroyed.
	public static bool Exists(this UnityEngine.Object obj) {
		return obj;
	}
}
