/*
 * Holds the movement state, jump flag and wall layer mask; Init resets to idling and not jumping.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	public enum MoveStates { Idling, Walking }

	public MoveStates moveState;
	public bool currentlyJumping;
	public int WallLayers;

	public void Init() {
		moveState = MoveStates.Idling;
		currentlyJumping = false;
	}
}
