/*
 * Awake copies the serialized ball into a static field; before that, ballTransform stays null.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
	public static Transform ballTransform;

	[SerializeField]
	private Transform ball;

	void Awake() {
		ballTransform = ball;
	}
}
