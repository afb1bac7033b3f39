/*
 * True when a and b differ by at most the tolerance, the boundary included.
 */
using UnityEngine;

public static class SoccerUtilities {
	public static bool IsApproximatelyEqual(float a, float b, float tolerance) {
		return Mathf.Abs(a - b) <= tolerance;
	}
}
