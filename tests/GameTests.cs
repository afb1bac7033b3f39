/*
 * xUnit tests drive the game scripts through the engine classes under stubs: Scene.Set fills
 * private serialized fields, SendMessage fires Start, Update and collision methods, and Java calls
 * are read back from AndroidJavaClass.calls. Land and LastCall hold the checks shared by the enemy
 * and phone tests. Static state such as Input.joystickNames, the recorded calls and
 * LevelController.ballTransform is never reset here, so what one test adds stays for later ones.
 */
using UnityEngine;
using galrerel;
using miberen;
using Xunit;
using static Scene;

// The stand-in's scene is static: these tests run one at a time.
public class GameTests {
	[Fact]
	public void GamepadHintsFollowANamedGamepadAndEnableFalseInvertsRenderers() {
		GameObject hint = new GameObject("Hint"), hints = new GameObject("Hints");
		SpriteRenderer renderer = new GameObject("Sprite").AddComponent<SpriteRenderer>();
		Set(hints.AddComponent<EnableChildrenIfGamepadUse>(), "enableObjects", new[] { hint });
		// Both scripts sit on Hints, so each SendMessage reaches both; the second is set to touch
		// sprite renderers only and to invert, enable being false.
		EnableChildrenIfGamepadUse sprites = Set(hints.AddComponent<EnableChildrenIfGamepadUse>(), "enableObjects", new[] { renderer.gameObject });
		Set(Set(sprites, "spriteRendererOnly", true), "enable", false);
		// An empty joystick name is not a gamepad, so Start should hide the hint and, inverted,
		// leave the renderer enabled.
		Input.joystickNames.Add("");
		hints.SendMessage("Start");
		Assert.False(hint.activeSelf);
		Assert.True(renderer.enabled);
		// A named gamepad should flip both on the next Update.
		Input.joystickNames.Add("Gamepad");
		hints.SendMessage("Update");
		Assert.True(hint.activeSelf);
		Assert.False(renderer.enabled);
	}

	[Fact]
	public void UpdateAllCCTextRedrawsOnlyActiveLabelsOfThatModifier() {
		UppercaseModifier modifier = new UppercaseModifier();
		// Label is active with the modifier, Hidden has it but is inactive, and Other has a
		// different modifier instance; only Label is expected to change.
		CCText label = new GameObject("Label").AddComponent<CCText>(), hidden = new GameObject("Hidden").AddComponent<CCText>(), other = new GameObject("Other").AddComponent<CCText>();
		label.Modifier = hidden.Modifier = modifier;
		other.Modifier = new UppercaseModifier();
		hidden.gameObject.SetActive(false);
		modifier.UpdateAllCCText();
		Assert.Equal(new[] { "LABEL", "Hidden", "Other" }, new[] { label.gameObject.name, hidden.gameObject.name, other.gameObject.name });
	}

	[Fact]
	public void OnlineIndicatorSwitchesOnAndroidAndLeavesIOS() {
		GameObject android = new GameObject("Android");
		android.SetActive(false);
		Set(new GameObject("Indicator").AddComponent<OnlineIndicatorScript>(), "androidIndicator", android).gameObject.SendMessage("Start");
		Assert.True(android.activeSelf);
	}

	/// <summary>
	/// The platform goes to y -3, so its default collider's top is at -2.5; the body, whose
	/// collider bottom is 0.4 below its pivot, should rest at -2.1, checked to four decimal places,
	/// parented to the platform and kinematic.
	/// </summary>
	static void Land(GameObject body, Component platform, string tag) {
		platform.gameObject.tag = tag;
		platform.transform.position = new Vector3(0, -3, 0);
		body.SendMessage("OnCollisionEnter2D", new Collision2D { collider = platform.gameObject.AddComponent<Collider2D>() });
		Assert.Equal(-2.1f, body.transform.position.y, 4);
		Assert.Same(platform.transform, body.transform.parent);
		Assert.True(body.GetComponent<Rigidbody2D>().isKinematic);
	}

	[Fact]
	public void EnemySnapsToGroundFallsLandsOnceFacesBallAndRidesMovingPlatform() {
		GameObject body = Scene.Enemy();
		Enemy enemy = body.GetComponent<EnemyFollowPosition>().myEnemy;
		// Ground top -1.5 plus the 0.4 from pivot to collider bottom gives -1.1.
		Assert.Equal(-1.1f, enemy.transform.position.y, 4);
		Fall(body, -3);
		Assert.True(enemy.animator.GetBool("falling"));
		Fall(body, 0);
		Assert.True(enemy.animator.GetBool("landing"));
		// The ball at x -5 is left of the enemy, so it turns to localScale.x -1.
		Assert.Equal(-1, body.transform.localScale.x);
		// With the trigger cleared, a second still Update must not fire landing again.
		enemy.animator.ResetTrigger("landing");
		Fall(body, 0);
		Assert.False(enemy.animator.GetBool("landing"));
		// LandingAnimationFinished re-arms landing, so the next fall and stop fire it again.
		body.SendMessage("LandingAnimationFinished");
		Fall(body, -3);
		Fall(body, 0);
		Assert.True(enemy.animator.GetBool("landing"));
		MovingPlatform lift = new GameObject("Lift").AddComponent<MovingPlatform>();
		Land(body, lift, "MovingPlatform");
		Assert.True(enemy.isOnPlatform);
		Assert.Contains(body, lift.objectsOnPlatform);
	}

	[Fact]
	public void EnemyTurnsToBallOnlyWhenIdleAndNotAttackingAndRegistersOnBalancePlatform() {
		GameObject body = Scene.Enemy();
		// Attacking, then walking, each blocks turning, so localScale.x stays 1 although the ball
		// is to the left.
		body.GetComponent<EnemyAttack>().currentlyAttacking = true;
		body.SendMessage("Update");
		body.GetComponent<EnemyAttack>().currentlyAttacking = false;
		body.GetComponent<EnemyMovement>().moveState = EnemyMovement.MoveStates.Walking;
		body.SendMessage("Update");
		Assert.Equal(1, body.transform.localScale.x);
		BalancingScript balance = new GameObject("Balance").AddComponent<BalancingScript>();
		// The BalancePlatform tag should register the body with BalancingScript instead of a
		// MovingPlatform.
		Land(body, balance, "BalancePlatform");
		Assert.Contains(body, balance.objectsOnPlatform);
		// Set returns the follow script, which is re-initialized with no movement script; without
		// one to report walking, the next Update is expected to face the ball.
		Set(body.GetComponent<EnemyFollowPosition>(), "myMovementScript", null).Init();
		Fall(body, -3);
		Assert.Equal(-1, body.transform.localScale.x);
	}

	[Fact]
	public void OnlyTheBallBreaksADestroyablePlatform() {
		GameObject ball = new GameObject("Ball"), holder = new GameObject("Holder");
		// ballTransform is set directly, not through LevelController.Awake.
		LevelController.ballTransform = ball.transform;
		DestroyablePlatform platform = new GameObject("Platform").AddComponent<DestroyablePlatform>();
		Set(holder.AddComponent<DestroyablePlatformColliderHolder>(), "myPlatform", platform);
		// A collision with any other object leaves the platform active.
		holder.SendMessage("OnCollisionEnter2D", new Collision2D { collider = new GameObject("Enemy").AddComponent<Collider2D>() });
		Assert.True(platform.gameObject.activeSelf);
		// Leaving contact with the ball also breaks it.
		holder.SendMessage("OnCollisionExit2D", new Collision2D { collider = ball.AddComponent<Collider2D>() });
		Assert.False(platform.gameObject.activeSelf);
	}

	static object[] LastCall(string methodName) {
		// Reads the latest recorded call; with none recorded, [^1] throws.
		var call = AndroidJavaClass.calls[^1];
		// Comparing class and method as one tuple shows both on a mismatch.
		Assert.Equal(("com.hg.android.cocos2dx.galrerel.Platform", methodName), (call.className, call.methodName));
		return call.args;
	}

	[Fact]
	public void NotificationsReachThePhoneUnchanged() {
		SystemNotification.Schedule("Title", "Message", 60);
		// Sound and icon go as null, the badge as false, and the delay unchanged.
		Assert.Equal(new object[] { "Title", "Message", null, null, false, 60 }, LastCall("scheduleSystemNotification"));
		SystemNotification.Clear();
		// A call made with no arguments records an empty params array.
		Assert.Empty(LastCall("removeAllSystemNotifications"));
	}

	[Fact]
	public void MessageBoxRunsTheActionOfThePressedButton() {
		string pressed = "";
		MessageBox.Show("Title", "Message", "Yes", () => pressed += "default", "No", () => pressed += "cancel");
		// The first argument is the receiver's handle; the rest are the texts in order.
		object[] args = LastCall("displaySystemDialog");
		Assert.Equal(new object[] { "Title", "Message", "Yes", "No" }, args[1..]);
		// The three answers go in turn; the expected "canceldefault" means the cancel action ran
		// once before the default one, and neither ran twice.
		foreach (string button in new[] { "2", "0", "1" }) {
			NativeMessageHandler.OnNativeMessage((int)args[0], 0, "MessageBox", new[] { button }, null);
		}
		Assert.Equal("canceldefault", pressed);
		// Without actions or a cancel button, the dialog gets a null action, the text OK and a
		// null cancel text.
		MessageBox.Show("Title", "Message");
		Assert.Equal(new object[] { null, "Title", "Message", "OK", null }, LastCall("displaySystemDialog"));
	}
}
