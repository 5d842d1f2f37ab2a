// Stand-in for the Unity engine: the player loop. The start hands it a scene builder and runs it
// frame by frame; it sends Awake, Start, FixedUpdate, Update and OnGUI, runs Invoke calls and
// coroutines on scaled time, copies objects for Instantiate and loads scenes at the end of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// Builds the objects of the scene that is named; set by the start.
		public static Action<string> SceneBuilder;
		/// Every object of the scene, in the order it was made.
		public static readonly List<GameObject> Objects = new List<GameObject>();

		class Timer {
			public MonoBehaviour owner;
			public double due;
			public string method;
			public IEnumerator routine;
		}
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		static bool building;
		static double clock;
		static GameObject mouseTarget;

		/// Clears the scene, the saved prefs, time, audio and input, as a fresh start of the player.
		public static void Reset () {
			Clear();
			PlayerPrefs.DeleteAll();
			Resources.prefabs.Clear();
			clock = 0;
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Application.loadedLevelName = "";
			Input.Clear();
			GUI.lastLabels.Clear();
		}

		static void Clear () {
			foreach (GameObject g in Objects.ToArray()) Doom(g);
			Objects.Clear();
			timers.Clear();
			doomed.Clear();
			pendingLevel = null;
			mouseTarget = null;
		}

		internal static void RequestLoad (string name) { pendingLevel = name; }

		/// Clears the scene, builds the named one and wakes its active objects.
		public static void LoadScene (string name) {
			Clear();
			Application.loadedLevelName = name;
			building = true;
			try {
				if (SceneBuilder != null) SceneBuilder(name);
			} finally {
				building = false;
			}
			foreach (GameObject g in Objects.ToArray()) if (g.transform.parent == null) AwakeTree(g);
		}

		/// One frame of 0.02 s times Time.timeScale.
		public static void Frame () {
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			for (bool more = true; more; ) {
				more = false;
				foreach (MonoBehaviour b in Behaviours()) {
					if (b.started || !b.awoken || !Live(b)) continue;
					b.started = more = true;
					Call(b, "Start", null);
				}
			}
			if (Input.GetMouseButtonDown(0)) {
				mouseTarget = Pick(Input.mousePosition);
				if (mouseTarget) mouseTarget.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			if (Input.GetMouseButtonUp(0) && mouseTarget) {
				mouseTarget.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				mouseTarget = null;
			}
			if (Time.timeScale > 0) {
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Broadcast("Update");
			RunTimers();
			List<string> labels = GUI.drawn = new List<string>();
			Broadcast("OnGUI");
			GUI.lastLabels.Clear();
			GUI.lastLabels.AddRange(labels);
			foreach (Object o in doomed.ToArray()) Doom(o);
			doomed.Clear();
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in Objects.ToArray())
				foreach (Component c in g.components)
					if (c is MonoBehaviour && Live((MonoBehaviour)c)) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Broadcast (string message) {
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, message, null);
		}

		internal static bool Live (MonoBehaviour b) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		/// The object under a screen point: the highest GUITexture holding it, else the first
		/// collider the main camera's ray hits.
		static GameObject Pick (Vector2 point) {
			GUITexture best = null;
			foreach (GameObject g in Objects) {
				GUITexture t = g.GetComponent<GUITexture>();
				if (t != null && t.enabled && g.activeInHierarchy && t.GetScreenRect().Contains(point)
					&& (best == null || t.transform.position.z > best.transform.position.z)) best = t;
			}
			if (best != null) return best.gameObject;
			RaycastHit hit;
			if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(point), out hit)) return hit.collider.gameObject;
			return null;
		}

		/// Calls the named method of a behaviour, passing value where the method takes one;
		/// false when it has none. An exception is logged and the frame goes on, as in Unity.
		internal static bool Call (MonoBehaviour b, string name, object value) {
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return false;
			try {
				m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { value } : null);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + name + ")");
			}
			return true;
		}

		static MethodInfo Method (Type type, string name) {
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[key] = found;
			return found;
		}

		/// Like Unity's serializer, public GUIStyle and array fields start filled; a component made
		/// during play wakes at once.
		internal static void Added (Component c) {
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !building && c.gameObject.activeInHierarchy) {
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		internal static void AwakeTree (GameObject g) {
			if (building || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.awoken || b.destroyed) continue;
				b.awoken = true;
				Call(b, "Awake", null);
			}
			foreach (Transform t in g.transform.children.ToArray()) AwakeTree(t.gameObject);
		}

		internal static void Invoke (MonoBehaviour b, string method, float time) {
			timers.Add(new Timer { owner = b, due = clock + time, method = method });
		}

		internal static Coroutine StartCoroutine (MonoBehaviour b, IEnumerator routine) {
			Resume(new Timer { owner = b, routine = routine });
			return new Coroutine();
		}

		internal static void StopCoroutines (MonoBehaviour b) {
			timers.RemoveAll(t => t.owner == b && t.routine != null);
		}

		static void Resume (Timer t) {
			bool more;
			try {
				more = t.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e.GetType().Name + ": " + e.Message);
				more = false;
			}
			if (!more) return;
			WaitForSeconds w = t.routine.Current as WaitForSeconds;
			t.due = clock + (w != null ? w.seconds : 0);
			timers.Add(t);
		}

		static void RunTimers () {
			List<Timer> due = timers.FindAll(t => t.due <= clock + 1e-6);
			timers.RemoveAll(t => t.due <= clock + 1e-6);
			foreach (Timer t in due) {
				if (t.owner.destroyed) continue;
				if (t.routine == null) Call(t.owner, t.method, null);
				else if (t.owner.gameObject.activeInHierarchy) Resume(t);
			}
		}

		internal static void Destroy (Object o) {
			if (o) doomed.Add(o);
		}

		static void Doom (Object o) {
			Component c = o as Component;
			if (c != null) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			foreach (Transform t in g.transform.children.ToArray()) Doom(t.gameObject);
			foreach (Component k in g.components) k.destroyed = true;
			g.destroyed = true;
			Objects.Remove(g);
			if (g.transform.parent != null && !g.transform.parent.destroyed) g.transform.parent = null;
		}

		/// Copies an object with its children and components; fields of the copies that point into
		/// the original's tree point at the copies, arrays and serializable objects are copied.
		internal static Object Instantiate (Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool was = building;
			building = true;
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			building = was;
			AwakeTree(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<object, object> map) {
			GameObject g = new GameObject(source.name);
			g.tag = source.tag;
			g.self = source.self;
			g.transform.parent = parent;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			map[source] = g;
			map[source.transform] = g.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
			foreach (Transform t in source.transform.children) CopyTree(t.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields (object from, object to, Type type, Dictionary<object, object> map) {
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				if (t != typeof(MonoBehaviour)) foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue (object value, Dictionary<object, object> map) {
			if (value == null || value is string || value.GetType().IsValueType) return value;
			object mapped;
			if (map.TryGetValue(value, out mapped)) return mapped;
			Array array = value as Array;
			if (array != null) {
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is Object)) {
				object copy = Activator.CreateInstance(value.GetType(), true);
				map[value] = copy;
				CopyFields(value, copy, value.GetType(), map);
				return copy;
			}
			return value;
		}
	}
}
