/*
 * Holds the attack flag; Init clears it.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {
	public bool currentlyAttacking;

	public void Init() {
		currentlyAttacking = false;
	}
}
