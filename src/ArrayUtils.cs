using System;

public static class ArrayUtils {
	public static bool Exists<T>(T[] array, Predicate<T> match) {
		return array != null && Array.Exists(array, match);
	}
}
