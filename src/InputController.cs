/*
 * A gamepad counts as in use when any joystick name is non-empty; empty names are ignored.
 */
using System.Linq;
using UnityEngine;

public class InputController : MonoBehaviour {
	public static bool useGamepad {
		get { return Input.GetJoystickNames().Any(name => !string.IsNullOrEmpty(name)); }
	}
}
