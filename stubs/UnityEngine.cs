// Stand-in for the Unity engine: only the members that the scripts, Save_score, the start and the
// tests call, doing their work in plain C#. There is no renderer, physics step or scene file: the
// start builds the objects and drives Start, Update and the triggers through SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		// The clone is a blank object of that name, as the stand-in's prefabs are blank.
		public static Object Instantiate (Object original) { return new GameObject(original.name + "(Clone)"); }

		public static void Destroy (Object obj) {
			GameObject g = obj as GameObject;
			if (g == null) return;
			g.destroyed = true;
			g.transform.parent = null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {}
	public class Collider : Component {}
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Sprite : Object {}
	public class SpriteRenderer : Component { public Sprite sprite; }

	// An orthographic camera looking along its forward: a screen point (x, y) is the world point
	// (x, y) away from the camera's position.
	public class Camera : Component {
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), transform.forward);
		}
	}

	// Positions and rotations are world ones; the parent only keeps the hierarchy.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parent_;
		List<Transform> children = new List<Transform>();

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public int childCount { get { return children.Count; } }
		public Transform parent {
			get { return parent_; }
			set {
				if (parent_ != null) parent_.children.Remove(this);
				parent_ = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();
		bool active = true;
		internal bool destroyed;
		public string tag = "Untagged";

		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = add(new Transform());
			foreach (Type t in components) add((Component)Activator.CreateInstance(t));
			scene.Add(this);
		}

		T add<T> (T c) where T : Component {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Transform transform { get; private set; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { active = value; }
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent (Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public static GameObject Find (string name) {
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		// Calls the method on every MonoBehaviour of an active object, private ones included.
		public void SendMessage (string methodName, object value = null) {
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public override string ToString () { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// The rotation whose forward is the given direction and whose up leans to the world's up.
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(new Vector3(0, 1, 0), f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z, s;
			if (trace > 0) {
				s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		// Interpolates along the shorter way with t clamped to 0..1, then normalizes.
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Math.Max(0, Math.Min(1, t));
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
				a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		// The nearest active object with a Collider whose box, its scale around its position, the ray
		// passes through.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject g in GameObject.scene) {
				if (!g.activeInHierarchy || g.GetComponent<Collider>() == null) continue;
				float d = enter(ray, g.transform);
				if (d >= 0 && d < nearest) {
					nearest = d;
					hitInfo.transform = g.transform;
				}
			}
			return hitInfo.transform != null;
		}

		static float enter (Ray ray, Transform box) {
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i], d = ray.direction[i], c = box.position[i], h = box.localScale[i] / 2;
				if (Math.Abs(d) < 1e-6f) {
					if (Math.Abs(o - c) > h) return -1;
					continue;
				}
				float a = (c - h - o) / d, b = (c + h - o) / d;
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool[] mouseButtonsDown = new bool[3];
		public static bool GetMouseButtonDown (int button) { return mouseButtonsDown[button]; }
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static object levelAsked; // the level last asked for, by index or by name
		public static string urlOpened;
		public static void LoadLevel (int index) { levelAsked = index; }
		public static void LoadLevel (string name) { levelAsked = name; }
		public static void LoadLevelAsync (string name) { levelAsked = name; }
		public static void OpenURL (string url) { urlOpened = url; }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime = 1 / 60f;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Resources {
		// The art is not in the project: a blank object of that name, outside the scene as assets are.
		public static Object Load (string path) {
			GameObject g = new GameObject(path);
			GameObject.scene.Remove(g);
			return g;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Random {
		static System.Random generator = new System.Random();
		public static int Range (int min, int max) { return generator.Next(min, max); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { int value; ints.TryGetValue(key, out value); return value; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear(); }
	}

	// Not an engine class: the stand-in's own switches for the start and the tests.
	public static class Engine {
		// A scene is loaded: the last one's objects are gone, and so is the level asked for.
		public static void NewScene () {
			GameObject.scene.Clear();
			Application.levelAsked = null;
		}

		// The engine as it starts: also no prefs, time and sound as set, and no input.
		public static void Reset () {
			NewScene();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Input.mousePosition = new Vector3();
			Input.mouseButtonsDown = new bool[3];
			Application.loadedLevelName = "";
			Application.urlOpened = null;
		}
	}
}
