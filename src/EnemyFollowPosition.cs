/*
 * Keeps an enemy's physics body grounded. It drives the falling and landing animation triggers and
 * turns the enemy to face the ball. Init must run before Update because it caches the transform
 * and rigidbody. It also snaps the body onto the ground, and collisions snap it onto platforms.
 * The landing state stays open until the animation calls LandingAnimationFinished.
 */
using UnityEngine;

public class EnemyFollowPosition : MonoBehaviour {
	public Transform myTransform { get; private set; }
	
	[SerializeField]
	private EnemyMovement myMovementScript;
	[SerializeField]
	private EnemyAttack myAttackScript;

	[HideInInspector]
	public Enemy myEnemy;

	private Rigidbody2D myRigidbody;

	// Jumping and falling
	private float jumpingFallCheckTimer = 0.0f;
	public bool currentlyFalling { get; private set; }
	private bool landingTriggerSet = false;
	
	// Looking at ball
	private bool lookAtBallBlocked {
		get {
			return ((myMovementScript != null && myMovementScript.moveState != EnemyMovement.MoveStates.Idling) || 
				(myAttackScript != null && myAttackScript.currentlyAttacking));
		}
	}

	public void Init() {
		if(myMovementScript != null) {
			myMovementScript.Init();
		}

		if(myAttackScript != null) {
			myAttackScript.Init();
		}
		
		myTransform = transform;
		myRigidbody = rigidbody2D;
		
		// Runs last, because it needs the cached transform.
		MoveToGround();
	}
    
	/// <summary>
	/// Puts the collider's bottom on the top of whatever lies within one unit below. With a ground
	/// top at y=2, half-height 0.5 and collider centre 0.1 above the pivot, y becomes
	/// 2+0.5-0.1=2.4. With no movement script the layer mask is 0, nothing is hit, and the position
	/// is only copied to the enemy.
	/// </summary>
	private void MoveToGround() {
		RaycastHit2D hit = Physics2D.Raycast(myTransform.position, -Vector2.up, 1.0f, myMovementScript != null ? myMovementScript.WallLayers : 0);
		if (hit.collider != null) {
			myTransform.position = new Vector2(myTransform.position.x, hit.collider.bounds.center.y + hit.collider.bounds.extents.y + collider2D.bounds.extents.y - 
			                                    (collider2D.bounds.center.y - myTransform.position.y));
		}
		myEnemy.transform.position = myTransform.position;
	}
	
	void Update() {
		// A downward speed beyond 0.5 counts as falling unless it comes from a jump. Falling is
		// entered only once.
		if (myRigidbody.velocity.y < -0.5f && (myMovementScript == null || !myMovementScript.currentlyJumping) && !currentlyFalling) {
			InitFalling();
		} else if (currentlyFalling) {
			// Near-zero vertical speed, within 0.01, is treated as touching down.
			if (SoccerUtilities.IsApproximatelyEqual(myRigidbody.velocity.y, 0.0f, 0.01f)) {
				FallingLanding();
			}
		}

		if (myEnemy.shouldLookAtBall && !lookAtBallBlocked) {
			LookAtBall();
		}
	}
	
	private void InitFalling() {
		if (!currentlyFalling) {
			myEnemy.SetIsOnPlatform(false);
			currentlyFalling = true;
			myEnemy.animator.SetTrigger("falling");
		}
	}
	
	private void FallingLanding() {
		// The flag stops the landing trigger from firing again every frame while the speed stays
		// near zero.
		if (!landingTriggerSet) {
			landingTriggerSet = true;
			myEnemy.animator.SetTrigger("landing");
		}
	}
	
	/// <summary>
	/// Clears both flags, so falling can be detected again only after the landing animation reports
	/// completion.
	/// </summary>
	public void LandingAnimationFinished() {
		landingTriggerSet = false;
		currentlyFalling = false;
	}
	
	private void LookAtBall() {
		// Takes the sign of the ball's horizontal offset and keeps the scale's magnitude. A scale
		// of 2 with the ball to the left gives -2.
		float lookAtSign = Mathf.Sign(LevelController.ballTransform.position.x - myTransform.position.x) * Mathf.Abs(myTransform.localScale.x);
		
		if (myTransform.localScale.x != lookAtSign) {
			myTransform.localScale = new Vector3(lookAtSign, myTransform.localScale.y, myTransform.localScale.z);
		}
	}
	
	void OnCollisionEnter2D(Collision2D col) {
		GameObject colObject = col.gameObject;
		if (colObject.CompareTag("MovingPlatform") || colObject.CompareTag("BalancePlatform")) {
			myTransform.position = new Vector2(myTransform.position.x, col.collider.bounds.center.y + col.collider.bounds.extents.y + collider2D.bounds.extents.y - 
				(collider2D.bounds.center.y - myTransform.position.y));
			// Parenting makes the enemy ride the platform. Kinematic mode stops physics from
			// fighting that motion.
			transform.parent = colObject.transform;
			myRigidbody.isKinematic = true;
			myEnemy.SetIsOnPlatform(true);
			
			if (colObject.CompareTag("BalancePlatform")) {
				colObject.GetComponent<BalancingScript>().RegisterGameObjectOnBalancePlatform(gameObject);
			} else {
				col.gameObject.GetComponent<MovingPlatform>().RegisterGameObjectOnPlatform(gameObject);
			}
		} else if (colObject.CompareTag("DestroyablePlatform") || colObject.CompareTag("Platform")) {
			myTransform.position = new Vector2(myTransform.position.x, col.collider.bounds.center.y + col.collider.bounds.extents.y + collider2D.bounds.extents.y - 
				(collider2D.bounds.center.y - myTransform.position.y));
			myEnemy.SetIsOnPlatform(true);
		}
	}
}
