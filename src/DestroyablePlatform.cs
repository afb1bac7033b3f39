/*
 * Deactivates the platform when the colliding object's transform is the level's ball.
 */
using UnityEngine;

public class DestroyablePlatform : MonoBehaviour {
	public void HandleCollision(Collision2D collision) {
		if (collision.gameObject.transform == LevelController.ballTransform) {
			gameObject.SetActive(false);
		}
	}
}
