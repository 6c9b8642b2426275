// Stands in for the Unity engine, which cannot run here: only the members that the game's scripts,
// AdManager and the example call, each doing its work in the plainest way, and printing one line
// for each thing a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public string name { get; set; }
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a ? a : null, b ? b : null);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var g = ((GameObject)original).Copy();
			g.name += "(Clone)";
			g.transform.position = position;
			g.transform.rotation = rotation;
			Debug.Log("created " + g.name);
			return g;
		}

		/// <summary>
		/// Removal is immediate in this stub, while Unity destroys the object at the end of the
		/// frame.
		/// </summary>
		public static void Destroy(Object o) {
			Debug.Log("removed " + o.name);
			((GameObject)o).Remove();
		}

		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag;
		public int layer;
		public bool activeSelf = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy => this && activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			if (value != activeSelf)
				Debug.Log(name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Reaches private methods too, as Unity's does.
		public void SendMessage(string method, object value) {
			foreach (var c in components.ToList())
				Engine.Call(c, method, value);
		}

		public static GameObject FindWithTag(string tag) => all.Find(g => g.tag == tag && g.activeInHierarchy);

		// A copy with its children and a new instance of each component, its public fields copied.
		internal GameObject Copy() {
			var g = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			g.transform.localPosition = transform.localPosition;
			g.transform.angle = transform.angle;
			foreach (var c in components.Skip(1)) {
				// AddComponent runs Awake before this loop copies the fields, unlike Unity, where
				// a clone's Awake already sees the copied values.
				var n = g.AddComponent(c.GetType());
				foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(n, f.GetValue(c));
			}
			foreach (var t in transform.children)
				t.gameObject.Copy().transform.parent = g.transform;
			return g;
		}

		internal void Remove() {
			destroyed = true;
			all.Remove(this);
			components.ForEach(c => c.destroyed = true);
			transform.children.ForEach(t => t.gameObject.Remove());
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public new string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string method, float seconds) => Engine.invokes.Add((this, method, Time.time + seconds));
	}

	public class Transform : Component {
		public Vector3 localPosition;
		internal float angle;
		internal List<Transform> children = new List<Transform>();
		Transform p;

		public Transform parent {
			get => p;
			set { p?.children.Remove(this); p = value; p?.children.Add(this); }
		}

		public Quaternion rotation {
			get => new Quaternion { angle = angle + (p ? p.rotation.angle : 0) };
			set => angle = value.angle - (p ? p.rotation.angle : 0);
		}

		// A child's position is its parent's plus its local offset turned by the parent's rotation.
		public Vector3 position {
			get => p ? p.position + p.rotation * localPosition : localPosition;
			set => localPosition = p ? new Quaternion { angle = -p.rotation.angle } * (value - p.position) : value;
		}

		public void Rotate(Vector3 euler) => angle += euler.y;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	}

	// The game only turns about y, so a rotation is that angle in degrees.
	public struct Quaternion {
		internal float angle;
		public static Quaternion identity => default;
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			double r = q.angle * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}

	public struct Bounds {
		public Vector3 center;
	}

	// A sphere.
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
		public Bounds bounds => new Bounds { center = transform.position };
		internal bool Touches(Vector3 center, float r) => Vector3.Distance(center, bounds.center) < r + radius;
	}

	public static class Physics {
		public static Collider[] OverlapSphere(Vector3 center, float radius, int mask) =>
			Engine.All<Collider>().Where(c => c.gameObject.activeInHierarchy && (mask >> c.gameObject.layer & 1) == 1 && c.Touches(center, radius)).ToArray();
	}

	public static class LayerMask {
		static List<string> names = new List<string> { "Default" };

		/// <summary>
		/// A name that is not defined is added as a new layer in this stub, unlike Unity, which
		/// returns -1.
		/// </summary>
		public static int NameToLayer(string name) {
			if (!names.Contains(name))
				names.Add(name);
			return names.IndexOf(name);
		}

		public static int GetMask(params string[] layers) => layers.Sum(n => 1 << NameToLayer(n));
	}

	public class AnimationState {
		public float speed = 1;
	}

	// Every clip lasts one second. With no skeleton, the child named like the playing clip is active:
	// the limb that the clip swings into reach.
	public class Animation : MonoBehaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string clip;
		float t;

		/// <summary>
		/// A clip that does not exist gets a new state here, where Unity's indexer returns null.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

		public void CrossFade(string name) {
			Limb(false);
			clip = name;
			t = 0;
			Limb(true);
			Debug.Log(gameObject.name + " plays " + name);
		}

		public bool IsPlaying(string name) => clip == name;

		void Update() {
			if (clip != null && (t += Time.deltaTime * this[clip].speed) >= 1) {
				Limb(false);
				clip = null;
			}
		}

		void Limb(bool on) {
			var limb = transform.children.Find(c => c.name == clip);
			if (limb)
				limb.gameObject.activeSelf = on;
		}
	}

	public class AudioSource : Component {
		public void Play() => Debug.Log("sound " + name);
	}

	public static class Random {
		static System.Random r = new System.Random();
		public static int Range(int min, int max) => r.Next(min, max);
		public static int RandomRange(int min, int max) => Range(min, max);
	}

	public static class Mathf {
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Time {
		public static float timeScale = 1, time, deltaTime;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory in this stub, while Unity's PlayerPrefs persist between runs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.GetValueOrDefault(key);

		public static void SetInt(string key, int value) {
			values[key] = value;
			Debug.Log("saved " + key + " = " + value);
		}

		public static void DeleteAll() => values.Clear();
	}

	public static class Application {
		internal static bool quit;
		public static int loadedLevel => SceneManager.current;
		public static void LoadLevel(int index) => SceneManager.LoadScene(index);
		public static void LoadLevel(string name) => SceneManager.LoadScene(name);

		public static void Quit() {
			Debug.Log("quit");
			quit = true;
		}

		/// <summary>
		/// Only prints the address here, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("open " + url);
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class HideInInspector : Attribute { }

	// The player loop.
	public static class Engine {
		internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<T> All<T>() => GameObject.all.ToList().SelectMany(g => g.components.OfType<T>()).ToList();

		internal static void Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(target, args);

		// One frame of 1/30 s, in scaled time.
		public static void Frame() {
			// Every frame lasts exactly 1/30 s here, while Unity's frame time varies.
			Time.deltaTime = Time.timeScale / 30;
			Time.time += Time.deltaTime;
			foreach (var b in All<MonoBehaviour>()) {
				if (!b.gameObject.activeInHierarchy)
					continue;
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
				Call(b, "Update");
			}
			Contacts();
			foreach (var b in All<MonoBehaviour>())
				if (b.gameObject.activeInHierarchy)
					Call(b, "LateUpdate");
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(i);
				if (i.target)
					Call(i.target, i.method);
			}
			Input.down.Clear();
			SceneManager.Loading();
		}

		// OnTriggerEnter to both objects when an active trigger begins to touch another active collider.
		static void Contacts() {
			// Trigger events need no Rigidbody in this stub, while Unity sends them only when one
			// collider of the pair has a Rigidbody.
			var cs = All<Collider>().Where(c => c.gameObject.activeInHierarchy).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
					if ((cs[i].isTrigger || cs[j].isTrigger) && cs[i].Touches(cs[j].bounds.center, cs[j].radius))
						now.Add((cs[i], cs[j]));
			foreach (var (a, b) in now.Except(touching).ToList())
				if (a && b) {
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			touching = now;
		}
	}
}

namespace UnityEngine.SceneManagement {
	// The build list; a scene is the method that creates what it holds, and loads at the end of the frame.
	public static class SceneManager {
		public static Action[] scenes;
		internal static int current = -1, pending = -1;
		public static void LoadScene(int index) => pending = index;
		public static void LoadScene(string name) => pending = Array.FindIndex(scenes, s => s.Method.Name == name);

		internal static void Loading() {
			if (pending < 0)
				return;
			foreach (var g in GameObject.all.Where(g => !g.kept).ToList())
				g.Remove();
			current = pending;
			pending = -1;
			Debug.Log("scene " + scenes[current].Method.Name);
			scenes[current]();
		}
	}
}

namespace UnityEngine.UI {
	public class Slider : Component {
		float v;
		public float value {
			get => v;
			set {
				if (value != v)
					Debug.Log(name + " " + value);
				v = value;
			}
		}
	}

	public class Image : Component { }

	public class Button : Component {
		public bool interactable = true;
		public Action onClick;

		internal void Click() {
			if (interactable && gameObject.activeInHierarchy)
				onClick();
		}
	}
}

namespace UnityEngine.AI {
	// Walks its transform in a straight line to its stopping distance.
	public class NavMeshAgent : MonoBehaviour {
		public float speed = 3.5f, stoppingDistance;
		Vector3 target;
		bool stopped;

		public void SetDestination(Vector3 destination) => target = destination;
		public void Stop() => stopped = true;

		void Update() {
			var d = target - transform.position;
			float m = d.magnitude;
			if (!stopped && m > stoppingDistance)
				transform.position += d * (Math.Min(speed * Time.deltaTime, m - stoppingDistance) / m);
		}
	}
}
