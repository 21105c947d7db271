// Stand-in for the Unity engine, the host that loads these scripts; it is not Unity and draws
// nothing. It runs the scripts as Unity would, frame by frame on a fixed clock, and prints one
// line where Unity would play, show or open something. Only the members that src/ and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class ExecuteInEditMode : Attribute { }

	public static class Time {
		public const float deltaTime = 0.02f;
		public static int frameCount;
		public static float time => frameCount * deltaTime;
	}

	/// <summary>
	/// The host's part: the scene's objects, the coroutines waiting and the frame loop. Each frame
	/// loads a requested scene, calls OnEnable on behaviours whose object became active, Start
	/// before a behaviour's first Update, Update, then resumes the coroutines that are due.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

		internal static void Run(IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime)));
		}

		public static void Frame() {
			if (SceneManagement.SceneManager.next != null) {
				string scene = SceneManagement.SceneManager.next;
				SceneManagement.SceneManager.next = null;
				objects.Clear();
				routines.Clear();
				SceneManagement.SceneManager.scenes[scene]();
			}
			var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours) {
				bool active = b.gameObject.activeInHierarchy;
				if (active && !b.wasActive)
					Call(b, "OnEnable");
				b.wasActive = active;
			}
			foreach (var b in behaviours.Where(b => b.wasActive && !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in behaviours.Where(b => b.wasActive))
				Call(b, "Update");
			Time.frameCount++;
			foreach (var due in routines.Where(r => r.at <= Time.time).ToList()) {
				routines.Remove(due);
				Run(due.routine);
			}
		}

		/// <summary>
		/// Runs frames until no coroutine waits and no scene is still to load, then one more, in
		/// which what the last of them showed gets its Start.
		/// </summary>
		public static void RunWhileWaiting() {
			while (routines.Count > 0 || SceneManagement.SceneManager.next != null)
				Frame();
			Frame();
		}

		static void Call(MonoBehaviour b, string message) {
			b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
		}
	}

	public class GameObject {
		public string name;
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	/// <summary>Enumerating a transform visits its direct children.</summary>
	public class Transform : IEnumerable {
		public GameObject gameObject;
		public Transform parent { get; private set; }
		List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool wasActive, started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(routine);
		}

		public T GetComponentInParent<T>() {
			for (var t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T>() is T found)
					return found;
			return default;
		}

		public static T FindObjectOfType<T>() where T : Component {
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class AnimationClip {
		public float length = 1f;
	}

	public class AnimationState {
		public float speed = 1f, time, length;
	}

	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : null;

		public void AddClip(AnimationClip clip, string newName) {
			states[newName] = new AnimationState { length = clip.length };
		}

		public void Play(string animation) {
			Console.WriteLine($"{gameObject.name} plays {animation} at speed {this[animation].speed} from {this[animation].time}s");
		}
	}

	public class Texture {
		public string name;
	}

	public class Material {
		public Texture mainTexture;
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play() {
			Console.WriteLine("Music: " + clip?.name);
		}

		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("Sound: " + clip?.name);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine("Log: " + message);
		}
	}

	public static class Application {
		public static string identifier = "com.DefaultCompany.CarGame", companyName = "DefaultCompany";
		public static event Action quitting;

		public static void Quit() {
			Console.WriteLine("Application quits");
			quitting?.Invoke();
		}

		public static void OpenURL(string url) {
			Console.WriteLine("Opens " + url);
		}
	}

	/// <summary>Keeps its values in PlayerPrefs.txt in the working folder, a key=value line each.</summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
						if (line.Split('=', 2) is { Length: 2 } pair)
							values[pair[0].Trim()] = pair[1].Trim();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return Values.TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value.ToString();
			Save();
		}

		public static void DeleteAll() {
			Values.Clear();
			Save();
		}

		static void Save() {
			File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
		float fill = 1f;

		public float fillAmount {
			get => fill;
			set => fill = Math.Clamp(value, 0f, 1f);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>How each scene is built, by name; the start registers them.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string next;

		/// <summary>The scene's objects are dropped and the named scene built at the next frame.</summary>
		public static void LoadScene(string sceneName) {
			next = sceneName;
		}
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour { }

	public class StandaloneInputModule : MonoBehaviour { }
}
