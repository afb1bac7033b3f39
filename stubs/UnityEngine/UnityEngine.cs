// Stand-in for the Unity engine, which is not here: only what the scripts and the example call.
// Nothing is simulated or rendered; the scene is the static list of every GameObject made.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }

	public class Object {
		public string name;

		public static Object[] FindObjectsOfType(Type type) =>
			GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
	}

	public class ScriptableObject : Object { }

	public class GameObject : Object {
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool CompareTag(string otherTag) => tag == otherTag;
		/// <summary>
		/// Only the flag changes; Unity's SetActive also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			// Unlike Unity's AddComponent, no Awake or OnEnable runs here, so callers send Awake
			// and Start themselves.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the method, public or not, on each MonoBehaviour of this object.
		public void SendMessage(string methodName, object value = null) {
			// A method that no script defines is skipped silently; Unity's SendMessage by default
			// logs an error when nothing receives it.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }
	public class SpriteRenderer : Component { public bool enabled = true; }

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Bounds { public Vector3 center, extents; }

	public static class Mathf {
		public static float Sign(float f) => f >= 0 ? 1 : -1;
		public static float Abs(float f) => Math.Abs(f);
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
	}

	// A box of half size extents around its object's position plus offset.
	public class Collider2D : Component {
		public Vector2 offset, extents = new Vector2(0.5f, 0.5f);
		public Bounds bounds => new Bounds { center = new Vector2(transform.position.x + offset.x, transform.position.y + offset.y), extents = extents };
	}

	public class Collision2D {
		public Collider2D collider;
		public GameObject gameObject => collider.gameObject;
	}

	public class Animator : Component {
		HashSet<string> triggers = new();
		/// <summary>
		/// Triggers stay set until ResetTrigger, as nothing here runs the transitions that consume
		/// them in Unity.
		/// </summary>
		public void SetTrigger(string name) => triggers.Add(name);
		public void ResetTrigger(string name) => triggers.Remove(name);
		public bool GetBool(string name) => triggers.Contains(name);
	}

	public struct RaycastHit2D { public Collider2D collider; }

	public static class Physics2D {
		// The nearest active box in the mask that the ray meets.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			RaycastHit2D hit = new RaycastHit2D();
			foreach (Collider2D box in Object.FindObjectsOfType(typeof(Collider2D))) {
				Bounds b = box.bounds;
				var x = Slab(origin.x, direction.x, b.center.x, b.extents.x);
				var y = Slab(origin.y, direction.y, b.center.y, b.extents.y);
				float enter = Math.Max(0, Math.Max(x.enter, y.enter));
				if ((layerMask & 1 << box.gameObject.layer) != 0 && enter <= Math.Min(distance, Math.Min(x.leave, y.leave))) {
					distance = enter;
					hit.collider = box;
				}
			}
			return hit;
		}

		// Where the ray is between the box's two sides on one axis.
		static (float enter, float leave) Slab(float origin, float direction, float center, float extent) {
			float near = (center - extent - origin) / direction, far = (center + extent - origin) / direction;
			return (Math.Min(near, far), Math.Max(near, far));
		}
	}

	public static class Input {
		public static List<string> joystickNames = new();
		public static string[] GetJoystickNames() => joystickNames.ToArray();
	}

	public class TextAsset : Object { public string text; }

	public static class Resources {
		// The build copies the files to Resources/ beside the program.
		public static T Load<T>(string path) where T : Object =>
			(T)(Object)new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
	}

	// The phone's Java side is not here: each call is recorded, and nothing else is done.
	public class AndroidJavaClass {
		public static List<(string className, string methodName, object[] args)> calls = new();
		string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args) => calls.Add((className, methodName, args));
	}
}
