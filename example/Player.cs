// The start's player: the part of the Unity player that this game needs. It builds scenes through
// Scenes, runs frames of 0.02 s, turns commands into mouse, touch, key and axis input, delivers
// triggers and hits, and shows objects, statics, labels and prefs. What the game prints during one
// command is collapsed as Unity's console does: identical lines stand once, followed by (xN).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Takes over Console output when constructed, so everything the game prints is held until Load or
/// Run flushes it; each command that acts runs its own Engine frames.
/// </summary>
public class Player {
	/// <summary>
	/// Cuts written text into lines at '\n' and drops '\r'; text after the last newline waits in
	/// partial until one arrives. Overriding Write(char) is enough, since TextWriter's other writes
	/// end in it.
	/// </summary>
	class Collector : TextWriter {
		public readonly List<string> lines = new List<string>();
		readonly StringBuilder partial = new StringBuilder();
		public override Encoding Encoding { get { return Encoding.UTF8; } }
		public override void Write (char c) {
			if (c == '\n') { lines.Add(partial.ToString()); partial.Clear(); }
			else if (c != '\r') partial.Append(c);
		}
	}

	class CommandError : Exception {
		public CommandError (string message) : base(message) {}
	}

	readonly TextWriter output;
	readonly Collector collector = new Collector();

	public Player (TextWriter output) {
		this.output = output;
		// Console is process-wide: from here on, every Console and Debug.Log line goes to the
		// collector instead of to output.
		Console.SetOut(collector);
		Engine.Reset();
		// Each build prints a [scene] line first, so loads that a script asks for in the middle of
		// a command show in order.
		Engine.SceneBuilder = name => {
			Console.WriteLine("[scene] " + name);
			Scenes.Build(name);
		};
	}

	public void Load (string scene) {
		Engine.LoadScene(scene);
		Flush();
	}

	/// Plays one command line and writes what it printed.
	public void Run (string line) {
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return;
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Only CommandError becomes an error: line; any other exception leaves Run without a
		// flush, and the lines collected so far wait for the next one.
		try {
			Execute(words[0], words.Skip(1).ToArray());
		} catch (CommandError e) {
			Console.WriteLine("error: " + e.Message);
		}
		Flush();
	}

	/// <summary>
	/// GroupBy joins equal lines anywhere in the command's output, not only neighbours, and keeps
	/// the order of first appearance: a, b, a is written as a (x2), then b.
	/// </summary>
	void Flush () {
		foreach (IGrouping<string, string> same in collector.lines.GroupBy(l => l))
			output.WriteLine(same.Count() > 1 ? same.Key + " (x" + same.Count() + ")" : same.Key);
		collector.lines.Clear();
		output.Flush();
	}

	void Execute (string command, string[] args) {
		switch (command) {
		case "wait": Frames(Seconds(Arg(args, 0))); break;
		// Two frames: the button goes down at the target, then comes up at the same position.
		case "click":
			Press(Target(args));
			Release();
			break;
		case "press": Press(Target(args)); break;
		case "move":
			Input.mousePosition = Target(args);
			Frames(1);
			break;
		case "release": Release(); break;
		case "key": Hold(string.Join(" ", args), 1); break;
		// The last word is the duration and the rest is the key name: hold up 0.5 holds up for 25
		// frames.
		case "hold": Hold(string.Join(" ", args.Take(args.Length - 1)), Seconds(Arg(args, args.Length - 1))); break;
		// Runs no frame; the value stays in the axes until it is set again.
		case "axis": Input.axes[Arg(args, 0)] = Number(Arg(args, 1)); break;
		case "touch": {
			// Every three words X Y PHASE make one touch, and leftover words are dropped: touch 10
			// 20 Began 30 40 Moved gives two touches. Fewer than three words fail with missing
			// argument.
			Touch[] touches = new Touch[Math.Max(1, args.Length / 3)];
			for (int i = 0; i < touches.Length; i++) {
				TouchPhase phase;
				if (!Enum.TryParse(Arg(args, 3 * i + 2), out phase)) throw new CommandError("no touch phase " + args[3 * i + 2]);
				touches[i] = new Touch { position = new Vector2(Number(args[3 * i]), Number(args[3 * i + 1])), phase = phase };
			}
			Input.touches = touches;
			Frames(1);
			break;
		}
		case "enter": {
			GameObject a = Find(Arg(args, 0)), b = Find(Arg(args, 1));
			a.SendMessage("OnTriggerEnter", b.GetComponent(typeof(Collider)), SendMessageOptions.DontRequireReceiver);
			Frames(1);
			break;
		}
		case "hit": {
			GameObject a = Find(Arg(args, 0)), b = Find(Arg(args, 1));
			Collision c = new Collision();
			c.gameObject = b;
			c.collider = (Collider)b.GetComponent(typeof(Collider));
			// Points from b to a at the given speed: a at (0, 0, 10), b at the origin and speed 5
			// give (0, 0, 5).
			c.relativeVelocity = (a.transform.position - b.transform.position).normalized * Number(Arg(args, 2));
			c.contacts = new[] { new ContactPoint { point = b.transform.position } };
			a.SendMessage("OnCollisionEnter", c, SendMessageOptions.DontRequireReceiver);
			Frames(1);
			break;
		}
		case "show": Show(Find(string.Join(" ", args))); break;
		case "print": PrintStatic(Arg(args, 0)); break;
		case "gui": foreach (string label in GUI.lastLabels) Console.WriteLine("label: " + label); break;
		case "prefs": foreach (KeyValuePair<string, object> p in PlayerPrefs.saved) Console.WriteLine(p.Key + " = " + p.Value); break;
		case "scene": Engine.LoadScene(Arg(args, 0)); break;
		default: throw new CommandError("unknown command " + command);
		}
	}

	static string Arg (string[] args, int index) {
		if (index < 0 || index >= args.Length) throw new CommandError("missing argument");
		return args[index];
	}

	static float Number (string text) {
		float value;
		if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) throw new CommandError("not a number: " + text);
		return value;
	}

	/// <summary>
	/// At 0.02 s a frame, seconds times 50: wait 1.5 runs 75 frames. Math.Round goes to even, so
	/// 0.25 gives 12, and a negative duration runs no frame.
	/// </summary>
	static int Seconds (string text) { return (int)Math.Round(Number(text) * 50); }

	/// Runs frames; input that lasts one frame (presses, releases, keys down, touches) ends with
	/// the first.
	static void Frames (int count) {
		// Down, up, keys down and touches end after each frame; mouseHeld, keysHeld, axes and
		// mousePosition carry on.
		for (int i = 0; i < count; i++) {
			Engine.Frame();
			Input.mouseDown = Input.mouseUp = false;
			Input.keysDown.Clear();
			Input.touches = new Touch[0];
		}
	}

	static void Press (Vector3 point) {
		Input.mousePosition = point;
		Input.mouseHeld = Input.mouseDown = true;
		Frames(1);
	}

	static void Release () {
		Input.mouseHeld = false;
		Input.mouseUp = true;
		Frames(1);
	}

	static void Hold (string key, int frames) {
		// Only up and down map to key codes for GetKey; any other name is held as KeyCode.None and
		// is seen by name through GetKeyDown.
		KeyCode code = key == "up" ? KeyCode.UpArrow : key == "down" ? KeyCode.DownArrow : KeyCode.None;
		Input.keysDown.Add(key);
		Input.keysHeld.Add(code);
		// At least one frame runs; keysDown empties after the first frame, the key code stays
		// until the end, and then every held key is cleared, not only this one.
		Frames(Math.Max(frames, 1));
		Input.keysHeld.Clear();
	}

	/// The object of that name, active ones first.
	static GameObject Find (string name) {
		// The scan of Engine.Objects can find objects that GameObject.Find does not; objects given
		// to Resources.Add have been removed from that list.
		GameObject g = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
		if (g == null) throw new CommandError("no object " + name);
		return g;
	}

	/// X Y in screen pixels, or the centre of a named object's GUITexture, else the point where
	/// the main camera sees it.
	static Vector3 Target (string[] args) {
		float x, y;
		// Exactly two numeric words are a screen point; otherwise the first word alone names the
		// object, so a name with spaces cannot be a target.
		if (args.Length == 2 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return new Vector3(x, y, 0);
		GameObject g = Find(Arg(args, 0));
		if (g.guiTexture != null) return g.guiTexture.GetScreenRect().center;
		BoxCollider box = g.GetComponent<BoxCollider>();
		Vector3 p = g.transform.position + (box != null ? box.center : Vector3.zero);
		if (Camera.main == null) throw new CommandError("no camera");
		p = Camera.main.WorldToScreenPoint(p);
		return new Vector3(p.x, p.y, 0);
	}

	static void Show (GameObject g) {
		Transform t = g.transform;
		Console.WriteLine(g.name + ": active " + g.activeInHierarchy + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
		foreach (Component c in g.GetComponents()) {
			if (c is Transform) continue;
			List<string> parts = new List<string>();
			GUITexture tex = c as GUITexture;
			if (tex != null) parts.Add("rect=" + tex.GetScreenRect() + " alpha=" + Format(tex.color.a));
			// From the component's own class up to the engine base classes, DeclaredOnly lists
			// each member once, at the class that declares it, so a subclass shows its own members
			// before its base class's.
			for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType) {
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					parts.Add(f.Name + "=" + Format(f.GetValue(c)));
				foreach (PropertyInfo p in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (p.GetIndexParameters().Length == 0) parts.Add(p.Name + "=" + Format(p.GetValue(c)));
			}
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", parts));
		}
	}

	/// <summary>
	/// Checked in order before ToString: floats keep up to two decimals (3.14159 is 3.14, 2 is 2),
	/// engine objects show their name, and arrays, colours and wheel data are formatted part by
	/// part.
	/// </summary>
	static string Format (object value) {
		if (value == null) return "null";
		if (value is float) return ((float)value).ToString("0.##", CultureInfo.InvariantCulture);
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		if (value is Array) return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Format)) + "]";
		if (value is Color) { Color c = (Color)value; return "rgba(" + Format(c.r) + ", " + Format(c.g) + ", " + Format(c.b) + ", " + Format(c.a) + ")"; }
		if (value is JCar.WheelData) { JCar.WheelData w = (JCar.WheelData)value; return (w.front ? "front " : "back ") + Format(w.col); }
		return value.ToString();
	}

	static void PrintStatic (string path) {
		// Splits at the last dot: mute.mute1 gives type mute and member mute1.
		int dot = path.LastIndexOf('.');
		if (dot < 0) throw new CommandError("print takes TYPE.MEMBER");
		string typeName = path.Substring(0, dot), member = path.Substring(dot + 1);
		// The first type with that simple name wins, searching the game's assembly before the
		// engine's.
		Type type = new[] { typeof(JCar).Assembly, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(k => k.Name == typeName);
		if (type == null) throw new CommandError("no type " + typeName);
		const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		FieldInfo field = type.GetField(member, flags);
		PropertyInfo property = type.GetProperty(member, flags);
		if (field == null && property == null) throw new CommandError("no static " + path);
		Console.WriteLine(path + " = " + Format(field != null ? field.GetValue(null) : property.GetValue(null)));
	}
}
