// A plain stand-in for the Unity engine: only what the scripts, Play and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Advertisements {
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}

namespace UnityEngine {
	public struct Vector3 (float x, float y, float z) { public float x = x, y = y, z = z; }
	public struct Quaternion { public static Quaternion identity; }
	public class Transform { public Vector3 position; public Quaternion rotation; }

	public class Object {
		// An active copy, its components copied with their field values, woken at once.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			// The copy is active even when the original is not, unlike Unity, where a clone keeps
			// the original's active state.
			GameObject copy = new GameObject { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components) copy.Add ((Component)c.MemberwiseClone ());
			copy.Wake ();
			return copy;
		}

		/// <summary>
		/// Removal is immediate here, unlike Unity, which destroys the object at the end of the
		/// frame.
		/// </summary>
		public static void Destroy (GameObject obj) => Engine.scene.Remove (obj);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform = new ();
		public bool activeSelf = true;
		internal List<Component> components = new ();
		internal MonoBehaviour[] behaviours => components.OfType<MonoBehaviour> ().ToArray ();

		public GameObject () => Engine.scene.Add (this);

		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable and wakes an object
		/// on its first activation.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new() => (T)Add (new T ());

		internal Component Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string name, object value) { foreach (Component c in components.ToArray ()) c.Call (name, value); }

		internal void Wake ()
		{
			foreach (MonoBehaviour b in behaviours) {
				b.Call ("Awake");
				if (b.enabled) b.Call ("OnEnable");
			}
		}

		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();

		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.scene.Where (g => g.activeSelf && g.tag == tag).ToArray ();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// Calls this component's method of that name, if it has one, as Unity's messages do.
		internal void Call (string name, object value = null)
		{
			MethodInfo m = GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void Invoke (string name, float time) => Engine.After (time, () => Call (name));
		public void StartCoroutine (IEnumerator routine) => Engine.Step (routine);
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	public static class Screen { public static int width, height; public static bool lockCursor; }
	public static class Time { public static float timeScale = 1; }
	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }

	public static class Random {
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new ();
		public static int GetInt (string key) => values.GetValueOrDefault (key);
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which saves them between runs.
		/// </summary>
		public static void SetInt (string key, int value) => values[key] = value;
	}

	public class WaitForSeconds (float seconds) { public float seconds = seconds; }
	public class HideInInspector : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }

	// Unity's part: the scene's objects, game time and the frame loop.
	public static class Engine {
		internal static List<GameObject> scene = new ();
		static List<(double at, Action run)> timers = new ();
		static double now;
		static bool woken;

		public static void Clear () { scene.Clear (); timers.Clear (); woken = false; }

		// Wakes the scene before its first frame, then plays frames of 1/50 s for the given seconds,
		// at least one; game time runs by Time.timeScale.
		public static void Run (float seconds)
		{
			if (!woken) foreach (GameObject g in scene.Where (g => g.activeSelf).ToArray ()) g.Wake ();
			woken = true;
			for (int i = 0; i < Math.Max (1, Math.Round (seconds * 50)); i++) {
				now += 0.02 * Time.timeScale;
				MonoBehaviour[] live = scene.Where (g => g.activeSelf).SelectMany (g => g.behaviours).Where (b => b.enabled).ToArray ();
				foreach (MonoBehaviour b in live.Where (b => !b.started)) {
					b.started = true;
					b.Call ("Start");
				}
				foreach (MonoBehaviour b in live) b.Call ("Update");
				foreach (var t in timers.Where (t => t.at <= now + 1e-6).ToList ()) {
					timers.Remove (t);
					t.run ();
				}
			}
		}

		internal static void After (double seconds, Action run) => timers.Add ((now + seconds, run));

		// Runs a coroutine to its next yield, then on after its WaitForSeconds, or next frame.
		internal static void Step (IEnumerator routine)
		{
			if (routine.MoveNext ()) After ((routine.Current as WaitForSeconds)?.seconds ?? 0, () => Step (routine));
		}
	}
}
