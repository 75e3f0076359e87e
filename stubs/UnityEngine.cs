// Stand-in for the Unity engine, which runs only inside its own player: the members that the
// scripts call, and Engine, the frame loop through which the host (example/) plays the engine's
// part. The world is flat: a transform turns about the vertical axis only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>
		/// Removes the object after t seconds of game time. A later call does not postpone an
		/// earlier one.
		/// </summary>
		public static void Destroy (Object obj, float t) {
			Engine.doomed.TryAdd (obj, t);
		}
	}

	public class Component : Object {

		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class GameObject : Object {

		public string tag = "Untagged";

		public readonly Transform transform;

		readonly List<Component> components = new List<Component> ();

		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active; } }

		public void SetActive (bool value) {
			active = value;
			if (active) {
				foreach (var component in components.ToList ()) {
					Engine.Awake (component);
				}
			}
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			if (active) {
				Engine.Awake (component);
			}
			return component;
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public class Transform : Component {

		public Vector3 position;

		/// <summary>In degrees; only the yaw, y, turns the object.</summary>
		public Vector3 eulerAngles;

		public void LookAt (Vector3 target) {
			var d = target - position;
			if (d.x != 0 || d.z != 0) {
				eulerAngles.y = (float)((Math.Atan2 (d.x, d.z) * 180 / Math.PI + 360) % 360);
			}
		}

		/// <summary>Moves by v in the object's own space.</summary>
		public void Translate (Vector3 v) {
			double yaw = eulerAngles.y * Math.PI / 180;
			position += new Vector3 ((float)(v.x * Math.Cos (yaw) + v.z * Math.Sin (yaw)), v.y,
				(float)(v.z * Math.Cos (yaw) - v.x * Math.Sin (yaw)));
		}
	}

	/// <summary>A sphere of radius around its object's position.</summary>
	public class Collider : Behaviour {

		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider {
	}

	public class Animator : Behaviour {

		/// <summary>No animation plays here.</summary>
		public void SetBool (string name, bool value) {
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("Sound: " + clip.name);
		}
	}

	public class NavMeshAgent : Behaviour {

		public float speed = 3.5f;

		Vector3? destination;

		public void SetDestination (Vector3 target) {
			destination = target;
		}

		void Update () {
			if (destination == null) {
				return;
			}
			var d = destination.Value - transform.position;
			float step = Math.Min (speed * Time.deltaTime, d.magnitude);
			transform.LookAt (destination.Value);
			if (step > 0) {
				transform.position += d * (step / d.magnitude);
			}
		}
	}

	/// <summary>
	/// Creates the stand-in whose full C# name is the Java class name and calls its methods by name.
	/// </summary>
	public class AndroidJavaObject {

		readonly object target;

		public AndroidJavaObject (string className, params object[] args) {
			target = Activator.CreateInstance (Type.GetType (className, true), args);
		}

		public void Call (string method, params object[] args) {
			Call<object> (method, args);
		}

		public T Call<T> (string method, params object[] args) {
			return (T)target.GetType ().GetMethod (method).Invoke (target, args);
		}
	}

	public static class Time {

		public static float timeScale = 1;

		/// <summary>Engine.step times timeScale, as it stood when the frame began.</summary>
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input {

		internal static KeyCode? down, up;

		public static bool GetKeyDown (KeyCode key) {
			return down == key;
		}

		public static bool GetKeyUp (KeyCode key) {
			return up == key;
		}
	}

	/// <summary>Kept while the program runs.</summary>
	public static class PlayerPrefs {

		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Application {

		public static int loadedLevel;

		public static string loadedLevelName;

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			Engine.levelToLoad = index;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Open URL: " + url);
		}

		public static void Quit () {
			Console.WriteLine ("The game quits.");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The player loop, for the host: it loads the scenes that buildScene makes and runs frames
	/// of a fixed step. In a frame, triggers fire, then Start and Update are called on the enabled
	/// behaviours of active objects, then timed destruction and a scene load take place.
	/// </summary>
	public static class Engine {

		/// <summary>1/64 s, which float timers count down without rounding.</summary>
		public const float step = 1 / 64f;

		/// <summary>Builds the scene of a build index and returns its name.</summary>
		public static Func<int, string> buildScene;

		/// <summary>Set once the game quits.</summary>
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject> ();

		internal static readonly Dictionary<Object, float> doomed = new Dictionary<Object, float> ();

		internal static int? levelToLoad;

		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();

		public static IReadOnlyList<GameObject> scene { get { return objects; } }

		public static void Load (int index) {
			objects.Clear ();
			doomed.Clear ();
			contacts.Clear ();
			Application.loadedLevel = index;
			Application.loadedLevelName = buildScene (index);
		}

		public static void Frame () {
			Time.deltaTime = step * Time.timeScale;
			Touch ();
			var behaviours = objects.Where (o => o.activeSelf).SelectMany (o => o.GetComponents<Behaviour> ())
				.Where (b => b.enabled).ToList ();
			foreach (var behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				Send (behaviour, "Start");
			}
			foreach (var behaviour in behaviours.Where (b => b.gameObject.activeSelf && b.enabled)) {
				Send (behaviour, "Update");
			}
			foreach (var obj in doomed.Keys.ToList ()) {
				if ((doomed[obj] -= Time.deltaTime) <= 0) {
					doomed.Remove (obj);
					objects.Remove (obj as GameObject);
				}
			}
			Input.down = Input.up = null;
			if (levelToLoad != null) {
				int index = levelToLoad.Value;
				levelToLoad = null;
				Load (index);
			}
		}

		/// <summary>Runs the frames of that many seconds, or until the game quits.</summary>
		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / step); i > 0 && !quit; i--) {
				Frame ();
			}
		}

		/// <summary>The key is down in one frame and comes up in the next.</summary>
		public static void Press (KeyCode key) {
			Input.down = key;
			Frame ();
			Input.up = key;
			Frame ();
		}

		internal static void Awake (Component component) {
			if (!component.awoken) {
				component.awoken = true;
				Send (component, "Awake");
			}
		}

		/// <summary>OnTriggerEnter goes to both objects when two colliders come to touch.</summary>
		static void Touch () {
			var colliders = objects.Where (o => o.activeSelf).SelectMany (o => o.GetComponents<Collider> ())
				.Where (c => c.enabled).ToList ();
			var touching = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject
						|| Vector3.Distance (a.transform.position, b.transform.position) > a.radius + b.radius) {
						continue;
					}
					touching.Add ((a, b));
					if (!contacts.Contains ((a, b))) {
						foreach (var component in a.gameObject.GetComponents<Component> ()) {
							Send (component, "OnTriggerEnter", b);
						}
						foreach (var component in b.gameObject.GetComponents<Component> ()) {
							Send (component, "OnTriggerEnter", a);
						}
					}
				}
			}
			contacts = touching;
		}

		static void Send (Component component, string message, params object[] args) {
			var method = component.GetType ().GetMethod (message,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
