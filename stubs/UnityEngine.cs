// Stand-in for the Unity engine: only the members that src/ calls, plus the host's small part
// (Engine: load a scene, run a frame, press a key, click a button). No physics, rendering or
// audio: objects have a place and a turn about the vertical axis, sounds only say they play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Destruction takes effect at once here, while Unity delays it to the end of the frame; a
		/// destroyed GameObject also stays in Engine.Objects with its scripts still getting
		/// messages, where Unity removes both.
		/// </summary>
		public static void Destroy (Object o) {
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove (c);
		}

		public static Object FindObjectOfType (Type type) {
			return Engine.Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Objects.Add (this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>
		/// Any tag matches here, while Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) { Console.WriteLine (message); }

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (Tuple.Create (this, methodName, Engine.time + time));
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (call => call.Item1 == this && call.Item2 == methodName);
		}

		public void StartCoroutine (string methodName) {
			var routine = new Engine.Routine { owner = this, steps = (IEnumerator) Engine.Method (GetType (), methodName).Invoke (this, null) };
			Engine.routines.Add (routine);
			routine.Step ();
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		// The turn about the vertical axis, in degrees; the only turn that the scripts need.
		public float yaw;

		public Vector3 position {
			// A child's position is its parent's plus its local offset, ignoring the parent's
			// turn, unlike Unity, which turns the offset with the parent.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward { get { return Turn (new Vector3 (0, 0, 1), yaw); } }

		/// <summary>
		/// Only the y part is applied here; Unity turns about all three axes.
		/// </summary>
		public void Rotate (Vector3 eulers) { yaw += eulers.y; }

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			position = point + Turn (position - point, angle * axis.y);
			yaw += angle * axis.y;
		}

		public void LookAt (Vector3 target) {
			Vector3 d = target - position;
			// Only the turn about the vertical axis follows the target here; Unity also tilts
			// toward a target above or below.
			if (d.x != 0 || d.z != 0) yaw = (float) (Math.Atan2 (d.x, d.z) * 180 / Math.PI);
		}

		public Vector3 InverseTransformPoint (Vector3 point) { return Turn (point - position, -yaw); }

		static Vector3 Turn (Vector3 v, float degrees) {
			double a = degrees * Math.PI / 180;
			return new Vector3 ((float) (v.x * Math.Cos (a) + v.z * Math.Sin (a)), v.y, (float) (v.z * Math.Cos (a) - v.x * Math.Sin (a)));
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float length = d.magnitude;
			return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
		}
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	// Frozen while its constraints are not None. Speed is kept but not integrated into position.
	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}

	// A sphere: a trigger calls OnTriggerEnter on its object's scripts when another collider's
	// object comes within its radius, checked on each FixedUpdate.
	public class Collider : Component {
		public bool isTrigger;
		public float radius = 1;
		readonly HashSet<Collider> inside = new HashSet<Collider> ();

		void FixedUpdate () {
			if (!isTrigger) return;
			foreach (Collider other in Engine.Objects.Where (o => o != gameObject && o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).ToArray ()) {
				if ((other.transform.position - transform.position).magnitude >= radius) inside.Remove (other);
				else if (inside.Add (other))
					foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour> ().ToArray ())
						Engine.Method (script.GetType (), "OnTriggerEnter")?.Invoke (script, new object[] { other });
			}
		}
	}

	public class Light : Behaviour { }
	public class Canvas : Behaviour { }
	public class Material : Object { }
	public class Sprite : Object { }

	public static class RenderSettings {
		public static Material skybox;
	}

	public class AudioSource : Behaviour {
		public bool playOnAwake;
		public bool loop;
		public bool isPlaying;

		// A looping source (music) plays until stopped; any other (a click) is over at once.
		public void Play () {
			Console.WriteLine ("♪ " + gameObject.name);
			isPlaying = loop;
		}

		public void Stop () { isPlaying = false; }
	}

	// Plays one named state (the camera intro) for a set time, then leaves it.
	public class Animator : Behaviour {
		public string state;
		public float length;
		float played;

		void Update () { played += Time.deltaTime; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo { name = played < length ? state : "" };
		}
	}

	public struct AnimatorStateInfo {
		internal string name;
		public bool IsName (string name) { return this.name == name; }
	}

	public class NavMeshAgent : Behaviour {
		public float radius, speed, height;
		public int avoidancePriority;
		public Vector3 destination;
		public void SetDestination (Vector3 target) { destination = target; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory and Engine.Run clears them, where Unity keeps them between
		/// runs.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key) { int value; values.TryGetValue (key, out value); return value; }
		public static void SetInt (string key, int value) { values [key] = value; }
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loaded; } }
		/// <summary>
		/// A name not in the build list gives index -1, which leaves nothing pending, so nothing
		/// loads and nothing is reported; Unity logs an error.
		/// </summary>
		public static void LoadLevel (string name) { LoadLevel (Engine.Index (name)); }
		public static void LoadLevel (int index) { Engine.pending = index; }
		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
		public static void Quit () { Engine.quit = true; }
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKey (string name) { return Engine.held.Contains (name); }
		public static bool GetKeyUp (KeyCode key) { return Engine.released.Contains (key.ToString ().ToLower ()); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Debug {
		public static void LogError (object message) { Console.WriteLine ("error: " + message); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	// The host: the scenes in build order, the frames, the keys and the clicks.
	public static class Engine {
		public const float Frame = 0.1f;
		static string[] Levels;
		static Action<string> Build;
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static int loaded = -1, pending = -1;
		public static bool quit;
		internal static double time;
		internal static readonly HashSet<string> held = new HashSet<string> (), released = new HashSet<string> ();
		internal static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		static readonly HashSet<Component> started = new HashSet<Component> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resume;

			public void Step () {
				if (!steps.MoveNext ()) routines.Remove (this);
				else resume = time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
			}
		}

		public static string Scene { get { return Levels [loaded]; } }
		internal static int Index (string name) { return Array.IndexOf (Levels, name); }

		// A new run: nothing saved, time running, the first scene loaded.
		public static void Run (string[] levels, Action<string> build) {
			Levels = levels;
			Build = build;
			PlayerPrefs.values.Clear ();
			Time.timeScale = 1;
			quit = false;
			Load (0);
		}

		// The old scene goes with its Invokes and coroutines; the new one is built and started.
		public static void Load (int index) {
			Objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			started.Clear ();
			RenderSettings.skybox = null;
			loaded = index;
			pending = -1;
			Build (Levels [index]);
			StartScripts ();
		}

		// One frame: Start where due, FixedUpdate (not while time stands), Update, due Invokes and
		// coroutines, LateUpdate, then a scene load that was asked for.
		public static void Step () {
			Time.deltaTime = Frame * Time.timeScale;
			time += Time.deltaTime;
			StartScripts ();
			// FixedUpdate runs once a frame with Time.deltaTime here, not on Unity's separate
			// fixed timestep.
			if (Time.timeScale != 0) Send ("FixedUpdate");
			Send ("Update");
			foreach (var call in invokes.Where (c => Due (c.Item3)).ToArray ()) {
				invokes.Remove (call);
				if (call.Item1) Method (call.Item1.GetType (), call.Item2).Invoke (call.Item1, null);
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy) routines.Remove (routine);
				else if (Due (routine.resume)) routine.Step ();
			}
			Send ("LateUpdate");
			if (pending >= 0) Load (pending);
		}

		// Whether a time has come; the margin keeps sums of 0.1 s frames from just missing it.
		static bool Due (double at) { return at <= time + 1e-6; }

		public static void Press (string key) {
			held.Add (key);
			Step ();
			held.Remove (key);
			released.Add (key);
			Step ();
			released.Clear ();
		}

		// A click reaches the handler only on a shown, interactable button.
		public static bool Click (string name) {
			Button button = Objects.Where (o => o.name == name && Shown (o)).Select (o => o.GetComponent<Button> ()).FirstOrDefault (b => b && b.interactable);
			if (!button) return false;
			button.onClick ();
			Step ();
			return true;
		}

		// Active, and under enabled canvases only.
		public static bool Shown (GameObject o) {
			for (Transform t = o.transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<Canvas> () is Canvas c && !c.enabled) return false;
			return o.activeInHierarchy;
		}

		internal static MethodInfo Method (Type type, string name) {
			return type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static bool Live (Component c) { return c && (c is Behaviour b ? b.isActiveAndEnabled : c.gameObject.activeInHierarchy); }

		static void StartScripts () {
			foreach (Component c in Objects.ToArray ().SelectMany (o => o.components.ToArray ()))
				if (Live (c) && started.Add (c)) {
					Method (c.GetType (), "Awake")?.Invoke (c, null);
					Method (c.GetType (), "Start")?.Invoke (c, null);
				}
		}

		static void Send (string message) {
			foreach (Component c in Objects.ToArray ().SelectMany (o => o.components.ToArray ()))
				if (Live (c) && started.Contains (c)) Method (c.GetType (), message)?.Invoke (c, null);
		}
	}
}

namespace UnityEngine.Advertisements { }
