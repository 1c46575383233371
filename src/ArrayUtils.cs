/*
 * Wraps Array searches so that a null array counts as empty: Exists and Contains return false, and
 * FindAll returns a new empty array.
 */
using System;

public static class ArrayUtils {
	public static bool Exists<T>(T[] array, Predicate<T> match) {
		return array != null && Array.Exists(array, match);
	}

	public static T[] FindAll<T>(T[] array, Predicate<T> match) {
		return array == null ? new T[0] : Array.FindAll(array, match);
	}

	public static bool Contains<T>(T[] array, T value) {
		return array != null && Array.IndexOf(array, value) >= 0;
	}
}
