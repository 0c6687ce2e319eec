// Stand-in for the Unity engine, which can't be had here: the frame loop that wakes, starts and
// updates the scripts, runs their coroutines and Invoke calls and loads scenes, and the static
// services they use. A host (the example) registers a builder for each scene and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string scene;
		public static int loads;
		internal static string pending;
		internal static AsyncOperation operation;
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static bool loading;

		public static void Frame(float deltaTime) {
			Time.time += deltaTime * Time.timeScale;
			Input.down = Input.next;
			Input.next = new HashSet<KeyCode>();
			if (pending != null)
				Load();
			foreach (MonoBehaviour behaviour in Live().Where(b => !b.started)) {
				behaviour.started = true;
				if (behaviour.Call("Start") is IEnumerator routine)
					Run(behaviour, routine);
			}
			foreach (MonoBehaviour behaviour in Live())
				behaviour.Call("Update");
			foreach (var step in routines.ToList()) {
				if (!step.owner.gameObject.activeInHierarchy || Ready(step.routine.Current) && !step.routine.MoveNext())
					routines.Remove(step);
			}
			foreach (var call in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(call);
				if (call.owner != null)
					call.owner.Call(call.method);
			}
		}

		static List<MonoBehaviour> Live() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();

		// WaitForSeconds counts scaled time, so it never ends while Time.timeScale is 0.
		static bool Ready(object wait) => wait is WaitForSeconds seconds ? Time.time >= seconds.until : !(wait is AsyncOperation load) || load.isDone;

		internal static void Run(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((owner, routine));
		}

		// Awake runs once for each component, when its object is first active in the hierarchy.
		internal static void Wake(GameObject o) {
			if (loading || !o.activeInHierarchy)
				return;
			foreach (Component component in o.Unwoken()) {
				component.awoken = true;
				component.Call("Awake");
			}
			foreach (Transform child in o.transform.children.ToList())
				Wake(child.gameObject);
		}

		static void Load() {
			objects.ForEach(o => o.Destroy());
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			loading = true;
			scenes[pending]();
			loading = false;
			scene = pending;
			pending = null;
			loads++;
			if (operation != null)
				operation.isDone = true;
			objects.ToList().ForEach(Wake);
		}
	}

	public static class Time {
		public static float timeScale = 1, time;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Input {
		internal static HashSet<KeyCode> next = new HashSet<KeyCode>(), down = next;

		// Called by the host: the key is down in the next frame.
		public static void Press(KeyCode key) => next.Add(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Application {
		// Set by Quit, so that the host stops.
		public static bool quit;

		public static void OpenURL(string url) => Debug.Log("open " + url);

		public static void Quit() {
			Debug.Log("quit");
			quit = true;
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			SceneManagement.SceneManager.LoadScene(name);
			return Engine.operation = new AsyncOperation();
		}
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds {
		internal readonly float until;
		public WaitForSeconds(float seconds) => until = Time.time + seconds;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// As in Unity, the scene is loaded at the next frame.
		public static void LoadScene(string sceneName) => Engine.pending = sceneName;
	}
}
