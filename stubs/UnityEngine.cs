// Stand-in for the Unity engine (UnityEngine), which cannot be had here. It holds only what the
// game's scripts call, written from those callers: objects and components, a frame loop (Engine),
// box colliders with raycasts and triggers, keys, files, WWW and the console. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side: the scene's objects, the frame loop, scenes by name, released keys.</summary>
	public static class Engine
	{
		/// <summary>
		/// Time.deltaTime always returns this fixed 0.05, and Time.time counts frames times it. In
		/// Unity, both follow real elapsed time.
		/// </summary>
		public const float FrameTime = 0.05f;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool QuitRequested;
		internal static int frame;
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

		public static void KeyUp(KeyCode key) { released.Add(key); }

		public static GameObject Find(string name)
		{
			return Objects.FirstOrDefault(o => o.name == name);
		}

		/// <summary>Runs one frame: Awake and OnEnable, Start, triggers, Update, coroutines, LateUpdate.</summary>
		public static void Frame()
		{
			frame++;
			var all = Objects.ToList();
			Each(all, c => !c.awoken, c => { c.awoken = true; c.Call("Awake"); c.Call("OnEnable"); });
			Each(all, c => !c.started, c => { c.started = true; c.Call("Start"); });
			foreach (var go in all.Where(o => o.activeInHierarchy))
				foreach (var col in go.components.OfType<Collider>().Where(c => c.isTrigger).ToList())
					col.Touch();
			Each(all, c => c.started, c => c.Call("Update"));
			Each(all, c => c.started, c => c.StepCoroutines());
			Each(all, c => c.started, c => c.Call("LateUpdate"));
			released.Clear();
		}

		static void Each(List<GameObject> all, Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
		{
			foreach (var go in all)
				foreach (var c in go.components.OfType<MonoBehaviour>().ToList())
					if (go.activeInHierarchy && !go.destroyed && go.components.Contains(c) && when(c)) act(c);
		}
	}

	public enum KeyCode { Escape, Home }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return o != null && !(o is GameObject g ? g.destroyed : o is Component c && c.gameObject.destroyed);
		}

		/// <summary>Clones a GameObject with its components and their field values.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, since a component throws InvalidCastException,
			// and its children are not copied. Unity accepts components and clones the whole
			// hierarchy.
			var src = (GameObject)original;
			var go = new GameObject(src.name + "(Clone)") { tag = src.tag };
			foreach (var c in src.components.Where(c => !(c is Transform)))
				go.components.Add(c.CloneTo(go));
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		public static void Destroy(Object obj)
		{
			// Removal happens at once here, while Unity destroys the object at the end of the
			// current frame.
			if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
			var go = obj as GameObject;
			if (go == null || go.destroyed) return;
			go.destroyed = true;
			Engine.Objects.Remove(go);
			foreach (var child in go.transform.children.ToList()) Destroy(child.gameObject);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool self = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Its own state; its children follow it. Becoming active runs OnEnable below it.</summary>
		public bool active
		{
			get { return self; }
			set { bool was = activeInHierarchy; self = value; if (!was && activeInHierarchy) Enabled(); }
		}

		void Enabled()
		{
			foreach (var c in components.OfType<MonoBehaviour>().Where(c => c.awoken).ToList()) c.Call("OnEnable");
			foreach (var child in transform.children.Where(t => t.gameObject.self).ToList()) child.gameObject.Enabled();
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(c => r.type.IsInstanceOfType(c))) AddComponent(r.type);
			// Awake and OnEnable wait for the next Engine.Frame here, whereas Unity runs them
			// inside AddComponent on an active object.
			var comp = (Component)Activator.CreateInstance(type);
			comp.gameObject = this;
			components.Add(comp);
			return comp;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>Calls the named method (public or not, most-derived) on every component.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (var c in components.ToList())
				received |= c.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		internal virtual Component CloneTo(GameObject go)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}

		/// <summary>Invokes a method of this name with no or one parameter, looked up from the most-derived type.</summary>
		internal bool Call(string methodName, object value = null)
		{
			for (var t = GetType(); t != null; t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				if (m == null) continue;
				try
				{
					m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError(e.InnerException.ToString());
				}
				return true;
			}
			return false;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		List<IEnumerator> routines = new List<IEnumerator>();

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Runs the routine up to its first yield now, then one step each frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add(routine);
		}

		/// <summary>
		/// Each routine advances one step per frame whatever it yields. Unity instead waits out a
		/// yielded WaitForSeconds or similar instruction.
		/// </summary>
		internal void StepCoroutines()
		{
			foreach (var r in routines.ToList())
				if (!r.MoveNext()) routines.Remove(r);
		}

		internal override Component CloneTo(GameObject go)
		{
			var c = (MonoBehaviour)base.CloneTo(go);
			c.awoken = c.started = false;
			c.routines = new List<IEnumerator>();
			return c;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is a plain world-space field, so moving a parent leaves its children where they
		/// are. In Unity, children move with their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
	}

	public class Material { public Color color = Color.white; }

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component CloneTo(GameObject go)
		{
			var r = (Renderer)base.CloneTo(go);
			r.material = new Material { color = material.color };
			return r;
		}
	}

	public class Rigidbody : Component { public bool freezeRotation; }
	public class AudioClip : Object { }

	/// <summary>An axis-aligned box around its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
		HashSet<Collider> inside = new HashSet<Collider>();

		internal Vector3 Min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 Max { get { return transform.position + center + size * 0.5f; } }

		internal bool Holds(Vector3 p)
		{
			Vector3 a = Min, b = Max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}

		internal bool Overlaps(Collider o)
		{
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		/// <summary>Sends OnTriggerEnter / OnTriggerExit for colliders that start or stop overlapping this trigger.</summary>
		internal void Touch()
		{
			// No Rigidbody is needed for trigger events here. Unity sends them only when one of
			// the two objects has one.
			var now = new HashSet<Collider>(Physics.Colliders().Where(c => c != this && !c.isTrigger && Overlaps(c)));
			foreach (var c in now.Where(c => !inside.Contains(c)).ToList())
				gameObject.SendMessage("OnTriggerEnter", c, SendMessageOptions.DontRequireReceiver);
			foreach (var c in inside.Where(c => !now.Contains(c)).ToList())
				gameObject.SendMessage("OnTriggerExit", c, SendMessageOptions.DontRequireReceiver);
			inside = now;
		}

		internal override Component CloneTo(GameObject go)
		{
			var c = (Collider)base.CloneTo(go);
			c.inside = new HashSet<Collider>();
			return c;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders()
		{
			return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
		}

		/// <summary>The nearest solid collider along the ray within maxDistance; one that holds the origin is skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction * (1f / direction.magnitude);
			foreach (var c in Colliders().Where(c => !c.isTrigger && !c.Holds(origin)))
			{
				float near = 0, far = maxDistance;
				Vector3 min = c.Min, max = c.Max;
				if (Slab(origin.x, d.x, min.x, max.x, ref near, ref far) && Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
					&& Slab(origin.z, d.z, min.z, max.z, ref near, ref far) && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-6f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	/// <summary>A rotation kept as Euler angles (degrees), applied z, then x, then y.</summary>
	public struct Quaternion
	{
		Vector3 e;

		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { e = new Vector3(x, y, z) }; }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { e = euler }; }

		public Vector3 eulerAngles { get { return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); } }

		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double r = Math.PI / 180, sx = Math.Sin(q.e.x * r), cx = Math.Cos(q.e.x * r), sy = Math.Sin(q.e.y * r),
				cy = Math.Cos(q.e.y * r), sz = Math.Sin(q.e.z * r), cz = Math.Cos(q.e.z * r);
			double x = v.x * cz - v.y * sz, y = v.x * sz + v.y * cz, z = v.z;
			double y2 = y * cx - z * sx, z2 = y * sx + z * cx;
			return new Vector3((float)(x * cy + z2 * sy), (float)y2, (float)(-x * sy + z2 * cy));
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float time { get { return Engine.frame * Engine.FrameTime; } }
	}

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return Engine.released.Contains(key); }
	}

	public static class Application
	{
		/// <summary>Both folders lie under ROBOT_GAME_HOME, or under the user's local data folder.</summary>
		static string Folder(string name)
		{
			string home = Environment.GetEnvironmentVariable("ROBOT_GAME_HOME")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "robot-game");
			return Directory.CreateDirectory(Path.Combine(home, name)).FullName;
		}

		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string dataPath { get { return Folder("data"); } }
		public static string loadedLevelName;

		/// <summary>
		/// Quit only sets a flag for the host to read, while Unity closes the player.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; }
		public static void CancelQuit() { Engine.QuitRequested = false; }

		/// <summary>The scene's objects go away and the host builds the named scene.</summary>
		public static void LoadLevel(string name)
		{
			foreach (var go in Engine.Objects.ToList()) Object.Destroy(go);
			loadedLevelName = name;
			Engine.Scenes[name]();
		}
	}

	/// <summary>Fetches an http(s) URL or reads a file path when made.</summary>
	public class WWW
	{
		public string text;
		public string error;

		/// <summary>
		/// The request completes inside the constructor, so text or error is ready at once. Unity's
		/// WWW downloads in the background.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				text = url.StartsWith("http") ? new System.Net.Http.HttpClient().GetStringAsync(url).Result : File.ReadAllText(url);
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("WARNING: " + message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// The body is empty and nothing is drawn, while Unity draws the ray in the editor's scene
		/// view.
		/// </summary>
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}
}
