// Stand-in for the parts of the Unity engine that the scripts touch (objects, components, transforms,
// vector math, a frame loop with physics steps, PlayerPrefs, Resources, UI). It is not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Returns a new empty GameObject named after the original plus "(Clone)"; Unity copies the
		/// original's components and children, here none are copied.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject g = new GameObject(original.name + "(Clone)");
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Awake waits for the next Frames.Run here, unlike Unity, which calls it during
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach(Component c in components) {
				if(c is T) {
					return c as T;
				}
			}
			return null;
		}

		public static GameObject Find(string name) {
			return scene.Find(g => g.activeSelf && g.name == name);
		}

		public void SendMessage(string method, object value) {
			foreach(Component c in components.ToArray()) {
				Frames.Call(c, method, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool woken;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() where T : class {
			for(Transform t = transform; t != null; t = t.parent) {
				if(t.GetComponent<T>() != null) {
					return t.GetComponent<T>();
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class {
			T c = GetComponent<T>();
			foreach(Transform t in transform.children) {
				if(c == null) {
					c = t.GetComponentInChildren<T>();
				}
			}
			return c;
		}

		public bool CompareTag(string tag) {
			return gameObject.tag == tag;
		}
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour {}

	public class Transform : Component {
		/// <summary>
		/// Stored as given and does not follow the parent, unlike Unity, where moving a parent
		/// moves its children.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform p;

		public Transform parent { get { return p; } set { p = value; value.children.Add(this); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString() {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// Kept as Euler angles in [0, 360); turning a vector applies z, then x, then y, as Unity does.
	public struct Quaternion {
		Vector3 e;

		public Vector3 eulerAngles { get { return e; } }

		public static Quaternion Euler(float x, float y, float z) {
			Quaternion q;
			q.e = new Vector3(Wrap(x), Wrap(y), Wrap(z));
			return q;
		}

		static float Wrap(float a) {
			a %= 360;
			return a < 0 ? a + 360 : a;
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			float x = q.e.x * MathF.PI / 180, y = q.e.y * MathF.PI / 180, z = q.e.z * MathF.PI / 180;
			v = new Vector3(v.x * MathF.Cos(z) - v.y * MathF.Sin(z), v.x * MathF.Sin(z) + v.y * MathF.Cos(z), v.z);
			v = new Vector3(v.x, v.y * MathF.Cos(x) - v.z * MathF.Sin(x), v.y * MathF.Sin(x) + v.z * MathF.Cos(x));
			return new Vector3(v.x * MathF.Cos(y) + v.z * MathF.Sin(y), v.y, v.z * MathF.Cos(y) - v.x * MathF.Sin(y));
		}
	}

	public static class Mathf {
		public static float Abs(float f) {
			return Math.Abs(f);
		}

		// Halves round to even, as in Unity.
		public static float Round(float f) {
			return MathF.Round(f);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Fixed 0.02 seconds scaled by timeScale, where Unity's Update reports the measured frame
		/// time.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { return Get<string>(key); }
		public static float GetFloat(string key) { return Get<float>(key); }
		public static int GetInt(string key) { return Get<int>(key); }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }

		static T Get<T>(string key) {
			return prefs.TryGetValue(key, out object v) && v is T ? (T)v : default(T);
		}
	}

	// Reads the Resources folder beside the program: path.txt as a TextAsset, path.prefab as an object
	// outside the scene for Instantiate to copy.
	public static class Resources {
		public static Object Load(string path) {
			string f = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if(File.Exists(f + ".txt")) {
				TextAsset t = new TextAsset();
				t.text = File.ReadAllText(f + ".txt");
				return t;
			}
			if(File.Exists(f + ".prefab")) {
				GameObject g = new GameObject(Path.GetFileName(path));
				GameObject.scene.Remove(g);
				return g;
			}
			return null;
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	// Mass and inertia 1; each physics step moves and turns the object by its velocities.
	public class Rigidbody : Component {
		/// <summary>
		/// Never read in this stub, so no gravity acts, unlike Unity.
		/// </summary>
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force) {
			velocity += force * Time.deltaTime;
		}

		public void AddTorque(Vector3 torque) {
			angularVelocity += torque * Time.deltaTime;
		}

		internal void Step() {
			transform.position += velocity * Time.deltaTime;
			Vector3 e = transform.rotation.eulerAngles + angularVelocity * (Time.deltaTime * 180 / MathF.PI);
			transform.rotation = Quaternion.Euler(e.x, e.y, e.z);
		}
	}

	/// <summary>
	/// Fires no trigger callbacks, unlike Unity, so callers send OnTriggerEnter and OnTriggerExit
	/// themselves.
	/// </summary>
	public class Collider : Component {}

	public class Renderer : Component {
		/// <summary>
		/// Writable and never changed here; in Unity it is read-only and set by rendering.
		/// </summary>
		public bool isVisible = true;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject g = GameObject.scene.Find(o => o.activeSelf && o.tag == "MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	public class Sprite : Object {}

	// Unity's player loop: each frame, on every active object, Awake once, Start once, then
	// FixedUpdate, a physics step and Update. Clear empties the scene, as loading another one does.
	public static class Frames {
		public static void Run(int count) {
			for(int f = 0; f < count; f++) {
				List<Component> all = new List<Component>();
				foreach(GameObject g in GameObject.scene.ToArray()) {
					if(g.activeSelf) {
						all.AddRange(g.components);
					}
				}
				foreach(Component c in all) {
					if(!c.woken) {
						c.woken = true;
						Call(c, "Awake");
					}
				}
				foreach(Component c in all) {
					if(!c.started) {
						c.started = true;
						Call(c, "Start");
					}
				}
				// FixedUpdate and the physics step run every frame even at timeScale 0, where
				// Unity skips them.
				foreach(Component c in all) {
					Call(c, "FixedUpdate");
				}
				foreach(Component c in all) {
					if(c is Rigidbody) {
						((Rigidbody)c).Step();
					}
				}
				foreach(Component c in all) {
					Call(c, "Update");
				}
			}
		}

		public static void Clear() {
			GameObject.scene.Clear();
		}

		internal static void Call(Component c, string method, params object[] args) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null && c.gameObject.activeSelf) {
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {}
