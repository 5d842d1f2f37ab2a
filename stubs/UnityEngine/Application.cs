// Stand-in for the Unity engine: the application, saved prefs in memory, time, logging, audio,
// resources the start registers, and the input the start sets before each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName = "";
		public static bool isEditor { get { return false; } }
		/// Loads the scene at the end of this frame.
		public static void LoadLevel (string name) { Engine.RequestLoad(name); }
		public static void OpenURL (string url) { Debug.Log("[url] " + url); }
	}

	public static class PlayerPrefs {
		/// What is saved, in the order it was first set.
		public static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
		public static bool HasKey (string key) { return saved.ContainsKey(key); }
		public static string GetString (string key) { object v; return saved.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static int GetInt (string key) { object v; return saved.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetString (string key, string value) { saved[key] = value; }
		public static void SetInt (string key, int value) { saved[key] = value; }
		public static void DeleteAll () { saved.Clear(); }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.WriteLine(message); }
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) {}
		public static void DrawLine (Vector3 from, Vector3 to) {}
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		/// Registers what Load returns under name; an object registered is taken out of the scene.
		public static void Add (string name, Object asset) {
			prefabs[name] = asset;
			GameObject g = asset as GameObject;
			if (g != null) Remove(g);
		}
		static void Remove (GameObject g) {
			Engine.Objects.Remove(g);
			foreach (Transform t in g.transform.children) Remove(t.gameObject);
		}
		public static Object Load (string name) { Object o; return prefabs.TryGetValue(name, out o) ? o : null; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioClip : Object {
		public float length;
		public bool isReadyToPlay = true;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		float playingUntil = -1;
		public bool isPlaying { get { return Time.time < playingUntil; } }
		public void PlayOneShot (AudioClip clip) {
			Debug.Log("[audio] " + clip.name);
			playingUntil = Time.time + clip.length;
		}
	}

	/// Set by the start before each frame: the mouse (button 0), touches, keys and axes.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld, mouseDown, mouseUp;
		public static Touch[] touches = new Touch[0];
		/// Keys by the names Unity spells them ("r", "page up", "up") that went down this frame.
		public static readonly HashSet<string> keysDown = new HashSet<string>();
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool multiTouchEnabled;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetKey (KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown (string name) { return keysDown.Contains(name); }
		public static float GetAxis (string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }

		internal static void Clear () {
			mousePosition = Vector3.zero;
			mouseHeld = mouseDown = mouseUp = false;
			touches = new Touch[0];
			keysDown.Clear();
			keysHeld.Clear();
			axes.Clear();
		}
	}
}
