// The host's part: it starts the game at the splash scene and plays the engine from typed commands
// (clicks, contacts, time). The commands are listed in README.md.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game {

	public static void Main () {
		Start ("splash");
		string line;
		// Stops at end of input or once Run reports that the game has quit.
		while ((line = Console.ReadLine ()) != null && Run (line)) {
		}
	}

	public static void Start (string scene) {
		Engine.Reset ();
		Scenes.Register ();
		Engine.Start (scene);
		Engine.Frame ();
	}

	/// <summary>
	/// Runs one command, then one frame (wait runs its own); false once the game has quit.
	/// </summary>
	public static bool Run (string line) {
		// Only the first space splits, so an argument keeps its spaces, as in "enter Stone Zone".
		string[] words = line.Trim ().Split (' ', 2);
		string arg = words.Length > 1 ? words [1].Trim () : "";
		switch (words [0]) {
		case "":
			// Blank lines and unknown commands return before the frame at the end, so they do not
			// advance time.
			return true;
		case "quit":
			return false;
		case "wait":
			if (!float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				Console.WriteLine ("wait takes seconds");
				return true;
			}
			// The frame count is rounded, so "wait 1" at a frame time of 0.02 runs 50 frames. The
			// loop also stops early once a frame quits the game.
			for (int i = 0; i < Math.Round (seconds / Engine.frameTime) && !Engine.quit; i++) {
				Engine.Frame ();
			}
			return !Engine.quit;
		case "click":
			Click (arg);
			break;
		case "enter":
			Touch (arg, "OnTriggerEnter");
			break;
		case "exit":
			Touch (arg, "OnTriggerExit");
			break;
		case "hit":
			Touch (arg, "OnCollisionEnter");
			break;
		case "look":
			if (arg == "") {
				Console.WriteLine (Engine.sceneName);
				foreach (GameObject go in Engine.roots) {
					Show (go, 1);
				}
			} else {
				Inspect (arg);
			}
			break;
		default:
			Console.WriteLine ("Unknown command: " + words [0]);
			return true;
		}
		Engine.Frame ();
		return !Engine.quit;
	}

	/// <summary>
	/// A button press: Type.method [arg] on the first active component of that type.
	/// </summary>
	static void Click (string arg) {
		string[] parts = arg.Split (' ', 2);
		string[] target = parts [0].Split ('.', 2);
		// The name is looked up in the game scripts' assembly and must be the type's full name.
		Type type = typeof(GameManager).Assembly.GetType (target [0]);
		Component component = type == null ? null : Object.FindObjectOfType (type) as Component;
		// The overload is picked by parameter count: none without an argument, one with it.
		MethodInfo method = target.Length < 2 ? null : type?.GetMethods ().FirstOrDefault (m => m.Name == target [1] && m.GetParameters ().Length == parts.Length - 1);
		if (component == null) {
			Console.WriteLine ("No active " + target [0]);
		} else if (method == null) {
			Console.WriteLine ("No public method " + parts [0] + (parts.Length > 1 ? " taking one argument" : ""));
		} else {
			try {
				// The argument text is converted with the invariant culture, so "1.5" parses the
				// same on every machine.
				method.Invoke (component, method.GetParameters ().Select (p => Convert.ChangeType (parts [1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
			} catch (FormatException e) {
				Console.WriteLine (e.Message);
			} catch (TargetInvocationException e) {
				// An error thrown inside the invoked method arrives wrapped. The inner exception
				// is the game's own.
				Console.WriteLine (e.InnerException);
			}
		}
	}

	/// <summary>
	/// The player's truck enters, leaves or hits the named object.
	/// </summary>
	static void Touch (string name, string message) {
		GameObject target = GameObject.Find (name);
		// Every truck is tagged Player but only the chosen one is active, so this finds that one.
		GameObject player = GameObject.FindWithTag ("Player");
		if (target == null || player == null) {
			Console.WriteLine ("No active " + (target == null ? "object " + name : "player"));
		} else if (!Engine.Contact (target, message, player)) {
			Console.WriteLine ("No contact: a collider is off");
		}
	}

	static void Show (GameObject go, int depth) {
		// An inactive object hides its whole subtree.
		if (!go.activeSelf) {
			return;
		}
		Text text = go.GetComponent<Text> ();
		Button button = go.GetComponent<Button> ();
		Console.WriteLine (new string (' ', 2 * depth) + go.name + (text != null ? " \"" + text.text + "\"" : "") + (button != null && !button.interactable ? " (locked)" : ""));
		for (int i = 0; i < go.transform.childCount; i++) {
			Show (go.transform.GetChild (i).gameObject, depth + 1);
		}
	}

	/// <summary>
	/// Each component of the object with its public fields and properties, as an inspector shows them.
	/// </summary>
	static void Inspect (string name) {
		GameObject go = GameObject.Find (name);
		if (go == null) {
			Console.WriteLine ("No active object " + name);
			return;
		}
		foreach (Component c in go.GetComponents<Component> ()) {
			Console.WriteLine (c.GetType ().Name);
			// Climbs the base types but stops at the engine's base classes, so only the scripts'
			// own members print. DeclaredOnly keeps each member to one line.
			for (Type t = c.GetType (); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MemberInfo m in t.GetMembers (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)) {
					if (m is FieldInfo f) {
						Console.WriteLine ("  " + f.Name + " = " + Format (f.GetValue (c)));
					} else if (m is PropertyInfo p && p.GetIndexParameters ().Length == 0) {
						Console.WriteLine ("  " + p.Name + " = " + Format (p.GetValue (c)));
					}
				}
			}
		}
	}

	static string Format (object value) {
		// Strings are left out here so they print whole rather than as characters. Nested lists
		// recurse.
		if (value is IEnumerable list && !(value is string)) {
			return "[" + string.Join (", ", list.Cast<object> ().Select (Format)) + "]";
		}
		return value == null ? "null" : Convert.ToString (value, CultureInfo.InvariantCulture);
	}
}
