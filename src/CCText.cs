/*
 * Passes the label to its modifier to redraw; with a null Modifier, UpdateText does nothing.
 */
using UnityEngine;

public class CCText : MonoBehaviour {
	public CCTextModifier Modifier;

	public void UpdateText() {
		if (Modifier != null) {
			Modifier.Modify(this);
		}
	}
}
