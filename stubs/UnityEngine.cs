// Stand-in for the Unity 4 engine (UnityEngine), which can't be had here. It holds only the members
// that src/ and the start call, and does their work plainly: a list of scene objects, a frame loop
// that the host drives through Host, set-by-host input, box-collider raycasts, Unity's vector and
// rotation math, and PlayerPrefs in a file beside the program. There is no renderer, physics
// engine or audio: drawing does nothing, and contacts are delivered by the host with SendMessage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Equality is by reference, so a destroyed object is not null here, unlike Unity, whose ==
	/// treats destroyed objects as null.
	/// </summary>
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Only this object is marked, and a component argument throws on the cast; Unity accepts a
		/// component too and keeps the whole hierarchy.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		/// <summary>Takes a GameObject out of the scene at once.</summary>
		public static void Destroy(Object obj) {
			// A component argument throws on the cast, whereas Unity destroys just that component,
			// and only after the frame's updates.
			GameObject.scene.Remove((GameObject)obj);
		}

		public static Object Instantiate(Object original) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// The clone is a bare object with a Transform at the origin; Unity copies the
			// original's components, children and position.
			return new GameObject(original.name + "(Clone)");
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform => (Transform)components[0];
		public Camera camera => GetComponent<Camera>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool alive => activeInHierarchy && scene.Contains(this);

		public void SetActive(bool value) {
			// Only the flag changes: no OnEnable or OnDisable runs, as they would in Unity.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour script && activeInHierarchy) script.wake();
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value) {
			// A name that no script defines is skipped silently, unlike Unity, which by default
			// logs an error when a message has no receiver.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.call(methodName, value);
		}

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		internal void wake() {
			awoken = true;
			call("Awake");
		}

		internal void call(string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
	}

	public class Transform : Component {
		/// <summary>
		/// A world position that ignores parent: a child does not move with its parent here, as it
		/// would in Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public int childCount => GameObject.scene.Count(g => g.transform.parent == this);
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 up => rotation * Vector3.up;

		public void Rotate(Vector3 eulerAngles) {
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void LookAt(Transform target) {
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}

	public class Camera : Component {
		// Orthographic, one world unit a pixel: the ray starts at the screen point beside the camera.
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), transform.forward);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;

		public void AddForce(Vector3 force) {
			// Velocity changes at once by force times deltaTime, as for mass 1, with no gravity
			// and no movement of the object; Unity divides by mass within its physics step.
			velocity = velocity + force * Time.deltaTime;
		}

		public void AddTorque(Vector3 torque) {
			angularVelocity = angularVelocity + torque * Time.deltaTime;
		}
	}

	public class AudioSource : Component {
		public bool mute;
	}

	/// <summary>A box collider: center and size around its object's position.</summary>
	public class Collider : Component {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision {
	}

	public class Texture2D {
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy)) {
				foreach (Collider c in g.components.OfType<Collider>()) {
					Vector3 low = g.transform.position + c.center - c.size * 0.5f, high = low + c.size;
					// near starts at 0, so a box around the ray origin is hit at distance 0,
					// unlike Unity, whose raycasts skip colliders they start inside; boxes here
					// are never rotated.
					float near = 0, far = nearest;
					for (int i = 0; i < 3; i++) {
						float o = ray.origin[i], d = ray.direction[i];
						if (d == 0) {
							if (o < low[i] || o > high[i]) far = -1;
							continue;
						}
						float t1 = (low[i] - o) / d, t2 = (high[i] - o) / d;
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
					if (near <= far) {
						nearest = near;
						hitInfo.transform = g.transform;
					}
				}
			}
			return hitInfo.transform != null;
		}
	}

	/// <summary>The host's part of the engine: it runs the frames and presses the mouse.</summary>
	public static class Host {
		/// <summary>Runs one frame: Awake and Start for scripts not yet started, then Update, then OnGUI.</summary>
		public static void Frame(float seconds = 1 / 60f) {
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> scripts = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour s in scripts.Where(s => s.gameObject.alive && !s.started)) {
				if (!s.awoken) s.wake();
				s.started = true;
				s.call("Start");
			}
			foreach (string step in new[] { "Update", "OnGUI" }) {
				foreach (MonoBehaviour s in scripts.Where(s => s.started && s.gameObject.alive)) s.call(step);
			}
			Input.mouse_pressed = false;
		}

		/// <summary>Presses mouse button 0 at a screen point for one frame.</summary>
		public static void Click(Vector3 position) {
			Input.mousePosition = position;
			Input.mouse_pressed = true;
			Frame();
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 1024, height = 768;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		internal static bool mouse_pressed;

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouse_pressed;
		}
	}

	public static class Application {
		public static string loadedLevelName = "";

		/// <summary>Destroys every object that DontDestroyOnLoad does not keep; the host builds the next scene.</summary>
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			GameObject.scene.RemoveAll(g => !g.kept);
		}

		/// <summary>There is no browser or store here: the address is printed.</summary>
		public static void OpenURL(string url) {
			Console.WriteLine("Application.OpenURL: " + url);
		}
	}

	public static class Resources {
		/// <summary>Returns an object named path when a file Resources/path.* lies beside the program.</summary>
		public static Object Load(string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0;
			return found ? new Object { name = path } : null;
		}
	}

	/// <summary>Kept in PlayerPrefs.txt beside the program, a key=value line each.</summary>
	public static class PlayerPrefs {
		static string file => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> read() {
			if (!File.Exists(file)) return new Dictionary<string, int>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = read();
			prefs[key] = value;
			// Each SetInt rewrites the file at once; Unity keeps prefs in memory until Save or
			// quit, and also stores floats and strings.
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key) {
			return read().TryGetValue(key, out int value) ? value : 0;
		}

		public static bool HasKey(string key) {
			return read().ContainsKey(key);
		}
	}

	public static class Mathf {
		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static bool Approximately(float a, float b) {
			return Math.Abs(a - b) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 up => new Vector2(0, 1);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		/// <summary>Unsigned degrees between the two directions, 0 to 180.</summary>
		public static float Angle(Vector2 from, Vector2 to) {
			float lengths = (float)Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			if (lengths == 0) return 0;
			return (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * 180 / Math.PI);
		}

		public static float Distance(Vector2 a, Vector2 b) {
			return ((Vector3)(a - b)).magnitude;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public float this[int index] => index == 0 ? x : index == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		/// <summary>Moves at most maxDistanceDelta toward target, never past it.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString() {
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			return about(new Vector3(0, 1, 0), y) * about(new Vector3(1, 0, 0), x) * about(new Vector3(0, 0, 1), z);
		}

		static Quaternion about(Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		/// <summary>Faces forward with world up kept up: a turn about y, then a tilt about x.</summary>
		public static Quaternion LookRotation(Vector3 forward) {
			float length = forward.magnitude;
			if (length == 0) return identity;
			return Euler((float)(-Math.Asin(forward.y / length) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);
		}

		/// <summary>Blends by t, clamped to 0..1, the short way round, and normalizes.</summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z), t = cross(u, v) * 2;
			return v + t * q.w + cross(u, t);
		}

		static Vector3 cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center => new Vector2(x + width / 2, y + height / 2);

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	/// <summary>Only the plane part that GUI drawing uses: rows 0 and 1, columns 0, 1 and 3.</summary>
	public struct Matrix4x4 {
		public float m00, m01, m03, m10, m11, m13;

		public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1 };
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>There is no renderer here: nothing is drawn.</summary>
		public static void DrawTexture(Rect position, Texture2D image) {
		}
	}

	public static class GUIUtility {
		/// <summary>Turns GUI.matrix by angle degrees about pivot.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot) {
			Matrix4x4 m = GUI.matrix;
			float c = (float)Math.Cos(angle * Math.PI / 180), s = (float)Math.Sin(angle * Math.PI / 180);
			GUI.matrix = new Matrix4x4 {
				m00 = c * m.m00 - s * m.m10, m01 = c * m.m01 - s * m.m11, m03 = c * m.m03 - s * m.m13 + pivot.x - c * pivot.x + s * pivot.y,
				m10 = s * m.m00 + c * m.m10, m11 = s * m.m01 + c * m.m11, m13 = s * m.m03 + c * m.m13 + pivot.y - s * pivot.x - c * pivot.y
			};
		}
	}
}
