// A plain stand-in for the Unity engine, which is not on these machines: only the members the scripts call, and the frame loop that drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {}
	public class Transform { public Vector3 position; }
	public class Sprite {}
	public class AudioClip {}
	public enum KeyCode { Escape }

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Component { public GameObject gameObject; }
	public class Collider : Component {}

	public class MonoBehaviour : Component {
		public bool started;
		public Transform transform = new Transform ();
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				Engine.routines.Add (routine);
		}
	}

	public class GameObject {
		public string name, tag;
		public bool activeSelf;
		public List<Component> components = new ();
		/// <summary>
		/// Unity's GameObject constructor takes no active flag or tag. This stub sets both and
		/// registers the object with Engine at once.
		/// </summary>
		public GameObject (string name, bool active = true, string tag = null) {
			this.name = name;
			this.tag = tag;
			activeSelf = active;
			Engine.objects.Add (this);
		}
		/// <summary>
		/// Deactivating calls no OnDisable in this stub, unlike Unity, which calls it on the
		/// object's active behaviours.
		/// </summary>
		public void SetActive (bool value) {
			var shown = value && !activeSelf;
			activeSelf = value;
			if (shown)
				Engine.Enable (this);
		}
		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	}

	public static class Time { public static float timeScale = 1, deltaTime; }
	public static class AudioListener { public static float volume = 1; }

	public static class AudioSource {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Console.WriteLine ("a sound played");
	}

	public static class Input {
		public static KeyCode? pressed;
		public static bool GetKeyDown (KeyCode key) => pressed == key;
	}

	/// <summary>
	/// Values live only in memory in this stub, unlike Unity, which keeps PlayerPrefs across runs.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> saved = new ();
		public static int GetInt (string key, int value = 0) => saved.TryGetValue (key, out var kept) ? kept : value;
		public static void SetInt (string key, int value) => saved [key] = value;
		public static void DeleteAll () => saved.Clear ();
	}

	public static class Application {
		public static int loadedLevel;
		public static int? next;
		public static bool ended;
		public static void LoadLevel (int level) => next = level;
		/// <summary>
		/// Prints the link instead of opening it, unlike Unity.
		/// </summary>
		public static void OpenURL (string url) => Console.WriteLine ("open " + url);
		public static void Quit () => ended = true;
	}

	// Unity's frame loop: loads the scene asked for, then calls Start and Update, then goes on with the coroutines.
	public static class Engine {
		public static List<GameObject> objects = new ();
		public static List<IEnumerator> routines = new ();
		public static Action<int> build;

		public static void Frame (float seconds) {
			if (Application.next is int level) {
				Application.next = null;
				Application.loadedLevel = level;
				objects.Clear ();
				routines.Clear ();
				build (level);
				objects.FindAll (o => o.activeSelf).ForEach (Enable);
			}
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var behaviour in objects.FindAll (o => o.activeSelf).SelectMany (o => o.components).OfType<MonoBehaviour> ()) {
				if (!behaviour.started)
					Send (behaviour, "Start");
				behaviour.started = true;
				Send (behaviour, "Update");
			}
			foreach (var routine in routines.ToList ())
				if (!(routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0) && !routine.MoveNext ())
					routines.Remove (routine);
			Input.pressed = null;
		}

		public static void Enable (GameObject o) => o.components.ForEach (c => Send (c, "OnEnable"));

		static void Send (object target, string method) => target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, null);
	}
}

namespace UnityEngine.UI {
	public class Image : Component { public Sprite sprite; }
	public class Text : Component { public string text; }
}
