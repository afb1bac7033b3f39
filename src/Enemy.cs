/*
 * On Start, the enemy takes its own Animator, links itself to the follow-position script and calls
 * that script's Init; the platform flag is only stored here.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	[SerializeField]
	private EnemyFollowPosition myFollowPosition;

	public bool shouldLookAtBall = true;
	public Animator animator { get; private set; }
	public bool isOnPlatform { get; private set; }

	void Start() {
		animator = GetComponent<Animator>();
		myFollowPosition.myEnemy = this;
		myFollowPosition.Init();
	}

	public void SetIsOnPlatform(bool onPlatform) {
		isOnPlatform = onPlatform;
	}
}
