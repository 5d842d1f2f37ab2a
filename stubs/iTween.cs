// Stand-in for the iTween plug-in: a small tweener written for the calls this game makes. Each
// tween waits its delay, then moves, scales, rotates or fades (a GUITexture's alpha) its object to
// the target over its time, linearly; a tween that starts ends a running one of the same kind on
// that object, and at its end onComplete is sent to onCompleteTarget.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	class Tween {
		public string kind;
		public Hashtable args;
		public bool reverse, begun;
		public float elapsed;
		public Vector3 from, to;
	}
	readonly List<Tween> running = new List<Tween>();

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		// Arguments are read two at a time, so an odd last argument is dropped here; iTween's own
		// Hash logs an error and returns null for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, "move", args, false); }
	public static void MoveFrom (GameObject target, Hashtable args) { Launch(target, "move", args, true); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, "scale", args, false); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch(target, "rotate", args, false); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch(target, "fade", args, false); }

	static void Launch (GameObject target, string kind, Hashtable args, bool reverse) {
		// All tweens on an object share one driver component and its list here, whereas iTween
		// adds a separate iTween component for each tween.
		iTween driver = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		driver.running.Add(new Tween { kind = kind, args = args, reverse = reverse });
	}

	static float Number (Hashtable args, string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Current (string kind) {
		switch (kind) {
		case "move": return transform.position;
		case "scale": return transform.localScale;
		case "rotate": return transform.eulerAngles;
		default: return new Vector3(guiTexture == null ? 0 : guiTexture.color.a, 0, 0);
		}
	}

	void Apply (Tween t, float p) {
		Vector3 v = Vector3.Lerp(t.from, t.to, p);
		switch (t.kind) {
		case "move": transform.position = v; break;
		case "scale": transform.localScale = v; break;
		case "rotate":
			transform.eulerAngles = new Vector3(Mathf.LerpAngle(t.from.x, t.to.x, p), Mathf.LerpAngle(t.from.y, t.to.y, p), Mathf.LerpAngle(t.from.z, t.to.z, p));
			break;
		default:
			if (guiTexture == null) break;
			Color c = guiTexture.color;
			c.a = v.x;
			guiTexture.color = c;
			break;
		}
	}

	void Update () {
		foreach (Tween t in running.ToArray()) {
			if (!running.Contains(t)) continue;
			t.elapsed += Time.deltaTime;
			float delay = Number(t.args, "delay", 0), time = Number(t.args, "time", 1);
			if (t.elapsed < delay) continue;
			if (!t.begun) {
				running.RemoveAll(other => other.begun && other.kind == t.kind);
				t.begun = true;
				Vector3 now = Current(t.kind), target = now;
				if (t.kind == "fade") target.x = Number(t.args, "alpha", now.x);
				else {
					target.x = Number(t.args, "x", now.x);
					target.y = Number(t.args, "y", now.y);
					target.z = Number(t.args, "z", now.z);
				}
				t.from = t.reverse ? target : now;
				t.to = t.reverse ? now : target;
			}
			float p = time <= 0 ? 1 : Mathf.Clamp01((t.elapsed - delay) / time);
			Apply(t, p);
			if (p < 1) continue;
			running.Remove(t);
			if (t.args.ContainsKey("onComplete")) {
				GameObject to = t.args.ContainsKey("onCompleteTarget") ? (GameObject)t.args["onCompleteTarget"] : gameObject;
				to.SendMessage((string)t.args["onComplete"], SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
