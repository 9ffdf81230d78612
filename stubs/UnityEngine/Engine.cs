// Stand-in for the Unity player: the frame loop, touches and level loading that Unity runs for a
// game, here driven by the host program, plus the player's services that the scripts call (Time,
// Application, PlayerPrefs, Screen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> live = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<GameObject> toDestroy = new List<GameObject>();
		internal static string levelToLoad;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The scene table that Application.LoadLevel builds from; the host fills it.
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		public static IEnumerable<GameObject> Objects { get { return live.ToList(); } }

		// Awake and Start for the behaviours new to this frame, then Update, then the coroutines,
		// then the destroys and a pending level load. Objects made during a frame join the next.
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var routines = coroutines.ToList();
			foreach (MonoBehaviour b in StartNew())
				if (b.started && Runs(b)) Call(b, "Update");
			foreach (var c in routines)
				if (!c.owner || !c.routine.MoveNext()) coroutines.Remove(c);
			foreach (GameObject g in toDestroy.ToList()) DestroyNow(g);
			toDestroy.Clear();
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject g in live.Where(g => !g.kept && g.transform.parent == null).ToList()) DestroyNow(g);
				Scenes[level]();
			}
		}

		// Awake, then Start, for the live behaviours that have not had them; returns them all.
		static List<MonoBehaviour> StartNew() {
			var behaviours = live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken && Runs(b))) {
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started && Runs(b))) {
				b.started = true;
				Call(b, "Start");
			}
			return behaviours;
		}

		// A touch: OnMouseDown goes to each behaviour of an active object with an enabled Collider,
		// after new behaviours have started, as in Unity.
		public static void Tap(GameObject target) {
			Collider collider = target.GetComponent<Collider>();
			if (!target.activeInHierarchy || collider == null || !collider.enabled) return;
			StartNew();
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
				Call(b, "OnMouseDown");
		}

		static bool Runs(MonoBehaviour b) {
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Call(MonoBehaviour b, string method) {
			var key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo info))
				methods[key] = info = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			info?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void DestroyNow(GameObject g) {
			foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
			g.destroyed = true;
			live.Remove(g);
			g.transform.parentTransform?.children.Remove(g.transform);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Application {
		// The named scene is built at the end of the current frame.
		public static void LoadLevel(string name) {
			if (!Engine.Scenes.ContainsKey(name)) throw new ArgumentException("no scene named " + name);
			Engine.levelToLoad = name;
		}
	}

	// Kept in a plain text file, one key=value a line: $PLAYERPREFS, else the user's data folder.
	public static class PlayerPrefs {
		static string FilePath {
			get {
				return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity-stand-in", "playerprefs.txt");
			}
		}

		static Dictionary<string, int> Read() {
			if (!File.Exists(FilePath)) return new Dictionary<string, int>();
			return File.ReadAllLines(FilePath).Select(line => line.Split('='))
				.ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key) { return Read().TryGetValue(key, out int value) ? value : 0; }
		public static bool HasKey(string key) { return Read().ContainsKey(key); }
	}

	// No device here: the settings are only kept.
	public static class Screen {
		public static bool autorotateToPortrait;
		public static bool autorotateToPortraitUpsideDown;
		public static ScreenOrientation orientation;
	}

	public enum ScreenOrientation {
		Portrait
	}
}
