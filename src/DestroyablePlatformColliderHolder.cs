/*
 * Forwards 2D collision enter and exit events to the assigned platform's collision handler.
 */
using UnityEngine;

public class DestroyablePlatformColliderHolder : MonoBehaviour {
	
    [SerializeField]
    private DestroyablePlatform myPlatform;

	void OnCollisionEnter2D(Collision2D collider) {
		myPlatform.HandleCollision(collider);
	}

	void OnCollisionExit2D(Collision2D collider) {
		myPlatform.HandleCollision(collider);
	}
}
