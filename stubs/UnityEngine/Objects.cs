// Stand-in for the Unity engine: objects, components, behaviours and transforms. A GameObject
// holds its components, the first of them its Transform; messages reach a behaviour's methods by
// name, private ones and those of base classes included, as Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		/// <summary>
		/// Only this conversion treats a destroyed object as gone. There is no == operator here, so
		/// a destroyed object still compares unequal to null, unlike Unity.
		/// </summary>
		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }
		public static void Destroy (Object o) { Engine.Destroy(o); }
		public static Object Instantiate (Object original) { return Engine.Instantiate(original); }
		public override string ToString () { return name; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool self = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.Objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy {
			get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// Turning an object on only sends Awake to behaviours that were not yet woken. Unity also
		/// sends OnEnable and OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			self = value;
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}
		public void SetActiveRecursively (bool value) {
			bool was = activeInHierarchy;
			SetSelfAll(value);
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}
		void SetSelfAll (bool value) {
			self = value;
			foreach (Transform t in transform.children) t.gameObject.SetSelfAll(value);
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent (Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents () { return components.ToArray(); }

		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && Engine.Live(b) && Engine.Call(b, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			// Compares whole names only. Unity reads a name containing / as a path down the
			// hierarchy.
			foreach (GameObject g in Engine.Objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag that is not defined gives an empty array here. Unity throws instead.
			return Engine.Objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Rigidbody rigidbody { get { return owner.GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return owner.GetComponent<GUITexture>(); } }
		public Camera camera { get { return owner.GetComponent<Camera>(); } }
		public Component GetComponent (Type type) { return owner.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return owner.GetComponent<T>(); }
		public void SendMessage (string methodName, SendMessageOptions options) { owner.SendMessage(methodName, null, options); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field, so changing it sends no OnEnable or OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke (string methodName, float time) { Engine.Invoke(this, methodName, time); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines(this); }
		public static void print (object message) { Debug.Log(message); }
	}

	public sealed class Coroutine {}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// Position and rotation are the parent's applied to the local ones; scale takes no part.
	public sealed class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			// Keeps the local position and rotation, so the world pose follows the new parent.
			// Unity's parent setter keeps the world pose instead.
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt (Transform target) { LookAt(target.position); }
		public void LookAt (Vector3 point) {
			if (point != position) rotation = Quaternion.LookRotation(point - position);
		}
	}
}
