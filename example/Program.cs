// Plays the engine's and the phone's part and prints what each script did.
using System;
using System.Reflection;
using UnityEngine;
using galrerel;
using miberen;
using static Scene;

GameObject hint = new GameObject("Hint");
// Set writes hint into the script's private enableObjects field, as the scene loader would;
// Input.joystickNames is still empty when Start runs.
GameObject hints = Set(new GameObject("Hints").AddComponent<EnableChildrenIfGamepadUse>(), "enableObjects", new[] { hint }).gameObject;
hints.SendMessage("Start");
Console.Write($"Gamepad hint shown without a gamepad: {hint.activeSelf}");
// A non-empty joystick name makes InputController.useGamepad true for the next Update.
Input.joystickNames.Add("Gamepad");
hints.SendMessage("Update");
Console.WriteLine($", with one: {hint.activeSelf}");

UppercaseModifier modifier = new UppercaseModifier();
// Only score gets the modifier, so the upper-case names show which labels UpdateAllCCText reached.
CCText score = new GameObject("Score").AddComponent<CCText>(), title = new GameObject("Title").AddComponent<CCText>();
score.Modifier = modifier;
modifier.UpdateAllCCText();
Console.WriteLine($"Labels after UpdateAllCCText: {score.gameObject.name}, {title.gameObject.name}");

GameObject android = new GameObject("Android");
android.SetActive(false);
Set(new GameObject("Indicator").AddComponent<OnlineIndicatorScript>(), "androidIndicator", android).gameObject.SendMessage("Start");
Console.WriteLine($"Android indicator on: {android.activeSelf}");

// Scene.Enemy runs LevelController.Awake, so ballTransform is set when the ball is read from it.
GameObject body = Scene.Enemy(), ball = LevelController.ballTransform.gameObject;
Enemy enemy = body.GetComponent<EnemyFollowPosition>().myEnemy;
// The ground's top is at -2 + 0.5 = -1.5 and the body's collider bottom is 0.4 below its pivot, so
// the tests expect y -1.1.
Console.WriteLine($"Enemy snapped from y -0.6 to the ground: y {enemy.transform.position.y}");
// Each Fall sets a vertical velocity and runs one Update: -3 should read as falling, then 0 as
// landing.
Fall(body, -3);
Console.Write($"Falling trigger: {enemy.animator.GetBool("falling")}");
// The ball at x -5 lies left of the enemy at x 0, so facing it means localScale.x -1.
Fall(body, 0);
Console.WriteLine($", landing trigger: {enemy.animator.GetBool("landing")}, facing the ball: scale x {body.transform.localScale.x}");
MovingPlatform lift = new GameObject("Lift") { tag = "MovingPlatform" }.AddComponent<MovingPlatform>();
body.SendMessage("OnCollisionEnter2D", new Collision2D { collider = lift.gameObject.AddComponent<Collider2D>() });
Console.WriteLine($"Riding the lift: y {body.transform.position.y}, kinematic {body.GetComponent<Rigidbody2D>().isKinematic}, registered {lift.objectsOnPlatform.Contains(body)}");

DestroyablePlatform brittle = new GameObject("Brittle").AddComponent<DestroyablePlatform>();
// The collider is added to the ball itself, so the collision's object is the ball that
// DestroyablePlatform compares against.
Set(new GameObject("Holder").AddComponent<DestroyablePlatformColliderHolder>(), "myPlatform", brittle).gameObject
	.SendMessage("OnCollisionEnter2D", new Collision2D { collider = ball.AddComponent<Collider2D>() });
Console.WriteLine($"Platform left after the ball hit it: {brittle.gameObject.activeSelf}");

// Each Java call is appended to AndroidJavaClass.calls, which the loop below prints.
SystemNotification.Schedule("Come back", "Your team is waiting", 3600);
SystemNotification.Clear();
MessageBox.Show("Goal", "You scored", Language.Get("T_INFO_OK"), () => Console.WriteLine("Message box action run"));
foreach (var call in AndroidJavaClass.calls) {
	Console.WriteLine($"Phone received {call.className}.{call.methodName}({string.Join(", ", call.args)})");
}
// The last recorded call is the dialog; its first argument is the handle under which the dialog's
// receiver was registered.
NativeMessageHandler.OnNativeMessage((int)AndroidJavaClass.calls[^1].args[0], 0, "MessageBox", new[] { "1" }, null);

// Scene objects, serialized fields set as the scene loader does; the tests use it too.
public static class Scene {
	/// <summary>
	/// The field must be a non-public instance field declared on the script's own type, or GetField
	/// returns null and SetValue throws; returning the script lets calls chain.
	/// </summary>
	public static T Set<T>(T script, string field, object value) {
		script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);
		return script;
	}

	// An enemy's body right of the ball, 0.4 above a ground whose top is at y -1.5, its collider
	// 0.1 above its pivot.
	public static GameObject Enemy() {
		// The ground is on layer 8, the only layer in the WallLayers mask set below.
		GameObject ball = new GameObject("Ball"), ground = new GameObject("Ground") { layer = 8 }, body = new GameObject("Enemy body"), enemy = new GameObject("Enemy");
		ball.transform.position = new Vector3(-5, 0, 0);
		Set(new GameObject("Level").AddComponent<LevelController>(), "ball", ball.transform).gameObject.SendMessage("Awake");
		ground.transform.position = new Vector3(0, -2, 0);
		// Centre y -2 and half height 0.5 put the ground's top at -1.5.
		ground.AddComponent<Collider2D>().extents = new Vector2(10, 0.5f);
		body.transform.position = new Vector3(0, -0.6f, 0);
		// With the default half height 0.5, the collider's bottom is 0.5 - 0.1 = 0.4 below the
		// pivot.
		body.AddComponent<Collider2D>().offset = new Vector2(0, 0.1f);
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<EnemyMovement>().WallLayers = 1 << 8;
		EnemyFollowPosition follow = Set(body.AddComponent<EnemyFollowPosition>(), "myMovementScript", body.GetComponent<EnemyMovement>());
		Set(follow, "myAttackScript", body.AddComponent<EnemyAttack>());
		// The Animator must exist before Enemy.Start, which fetches it once and then calls the
		// follow script's Init.
		enemy.AddComponent<Animator>();
		Set(enemy.AddComponent<Enemy>(), "myFollowPosition", follow).gameObject.SendMessage("Start");
		return body;
	}

	public static void Fall(GameObject body, float velocityY) {
		body.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocityY);
		body.SendMessage("Update");
	}
}

/// <summary>
/// Upper-casing the object's name makes each Modify call visible in the output and the tests.
/// </summary>
public class UppercaseModifier : CCTextModifier {
	public override void Modify(CCText text) {
		text.gameObject.name = text.gameObject.name.ToUpper();
	}
}
