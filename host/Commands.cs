// The start's typed commands: one line in, one answer out (never an exception).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Commands {

	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	/// <summary>
	/// Splits the line on spaces and tabs and drops empty words, so "  show  a  " reaches Run as
	/// ["show", "a"]. Any exception from parsing or from a command becomes an "error: " answer and
	/// never escapes to the caller.
	/// </summary>
	public static string Execute (string line) {
		// This is the count of recorded script errors before the command runs, so only the errors
		// raised while this command ran are reported.
		int errors = EngineHost.Errors.Count;
		string answer;
		try {
			answer = Run (line.Trim ().Split (new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
		}
		catch (Exception e) {
			answer = "error: " + e.Message;
		}
		// Exceptions the scripts threw meanwhile (the stand-in printed them) are counted in the answer.
		int thrown = EngineHost.Errors.Count - errors;
		// An answer that already reports an error gets no count. For example, two new errors after
		// "ok" give "ok (2 script exceptions)", and one gives "ok (1 script exception)".
		if (thrown > 0 && !answer.StartsWith ("error: "))
			answer += " (" + thrown + " script exception" + (thrown > 1 ? "s" : "") + ")";
		return answer;
	}

	static string Run (string[] t) {
		// An empty or blank line answers "", which the caller does not print.
		if (t.Length == 0)
			return "";
		switch (t[0]) {
		case "click":
			return Click (t);
		case "trigger":
			// The command needs its kind plus at least one word for each of the two object paths,
			// and the paths start at word 2.
			if (t.Length < 4 || (t[1] != "enter" && t[1] != "stay" && t[1] != "exit"))
				return "usage: trigger enter|stay|exit <object> <other>";
			return Contact (t[1], t, 2);
		case "collide":
			return t.Length < 3 ? "usage: collide <object> <other>" : Contact ("collide", t, 1);
		case "slip":
			// The value is the last word, and every word between the command and the value is the
			// wheel's path. For example, "slip AI_Car_1/FL 0.5" sets sidewaysSlip to 0.5.
			return t.Length < 3 ? "usage: slip <wheel object path> <value>" : Answer<WheelCollider> (t, 1, w => w.sidewaysSlip = Number (t[t.Length - 1]));
		case "velocity":
			// The last three words are x, y and z, and the path is everything before them. For
			// example, "velocity Bullet 0 0 10" sets (0, 0, 10).
			return t.Length < 5 ? "usage: velocity <object path> <x> <y> <z>" : Answer<Rigidbody> (t, 3, r => r.velocity = new Vector3 (Number (t[t.Length - 3]), Number (t[t.Length - 2]), Number (t[t.Length - 1])));
		case "key":
			if (t.Length != 3 || (t[1] != "down" && t[1] != "up"))
				return "usage: key down|up <name>";
			EngineHost.Key (t[2], t[1] == "down");
			return "ok";
		case "touch":
			if (t.Length != 3)
				return "usage: touch <dx> <dy>";
			EngineHost.Touch (new Vector2 (Number (t[1]), Number (t[2])));
			// Unlike key and joy, touch also calls EngineHost.Step before it answers.
			EngineHost.Step ();
			return "ok";
		case "joy":
			if (t.Length == 2 && t[1] == "off") {
				// The axis and its flag are static and keep their values until another joy command
				// changes them, so "joy off" must clear both.
				CNAbstractController.touch1 = false;
				CNAbstractController.Axis = new Vector2 (0, 0);
				return "ok";
			}
			if (t.Length != 3)
				return "usage: joy <x> <y> | joy off";
			CNAbstractController.Axis = new Vector2 (Number (t[1]), Number (t[2]));
			CNAbstractController.touch1 = true;
			return "ok";
		case "wait":
			if (t.Length != 2)
				return "usage: wait <seconds>";
			EngineHost.Run (Number (t[1]));
			return "ok";
		case "show":
			return Show (t);
		case "pref":
			return t.Length != 2 ? "usage: pref <key>" : PlayerPrefs.GetInt (t[1]).ToString ();
		case "scene":
			return Scene ();
		case "quit":
			return "bye";
		}
		// Any first word not matched above ends up here, along with the list of known commands.
		return "unknown command: " + t[0] + " (click, trigger, collide, slip, velocity, key, touch, joy, wait, show, pref, scene, quit)";
	}

	static float Number (string s) {
		// The invariant culture makes "0.5" parse the same way on every system locale. A malformed
		// number throws, and Execute turns that into an "error: " answer.
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static string Join (string[] t, int from, int to) {
		// The end index is exclusive. For example, Join(["show", "a", "b", "Text"], 1, 3) gives "a
		// b".
		return string.Join (" ", t, from, to - from);
	}

	/// <summary>click &lt;path&gt; &lt;Component&gt;.&lt;method&gt; [int]</summary>
	static string Click (string[] t) {
		int last = t.Length - 1;
		int arg;
		// A trailing int counts as an argument only with four or more words, when the last word
		// parses as an int and the word before it holds a dot. In "click menu Menu.Play 3", spec
		// is 2 and the path is "menu". In "click level 3 X.Go", spec is the last word.
		bool hasArg = last >= 3 && int.TryParse (t[last], out arg) && t[last - 1].Contains (".");
		int spec = hasArg ? last - 1 : last;
		// spec below 2 means no word is left for the object path.
		if (spec < 2 || !t[spec].Contains ("."))
			return "usage: click <object path> <Component>.<method> [int]";
		string path = Join (t, 1, spec);
		GameObject go = EngineHost.FindAny (path);
		if (go == null)
			return "no object " + path;
		// Only the first dot splits, so "A.b.c" gives component "A" and method "b.c".
		string[] cm = t[spec].Split (new char[] { '.' }, 2);
		Component c = go.GetComponent (cm[0]);
		if (c == null)
			return "no component " + cm[0] + " on " + path;
		MethodInfo m = null;
		// Only public instance methods with exactly the wanted parameter count qualify. When
		// several overloads match, the last one listed wins.
		foreach (MethodInfo each in c.GetType ().GetMethods (BindingFlags.Public | BindingFlags.Instance))
			if (each.Name == cm[1] && each.GetParameters ().Length == (hasArg ? 1 : 0))
				m = each;
		if (m == null)
			return "no public method " + cm[0] + "." + cm[1] + (hasArg ? " taking one argument" : " without arguments");
		object[] args = new object[0];
		if (hasArg)
			args = new object[] { Convert.ChangeType (t[last], m.GetParameters ()[0].ParameterType, CultureInfo.InvariantCulture) };
		string error = EngineHost.Invoke (c, cm[1], args);
		return error == null ? "ok" : "error: " + error;
	}

	/// <summary>The two objects' paths may hold spaces: the first split that names two objects wins.</summary>
	static string Contact (string kind, string[] t, int from) {
		// Every split is tried in turn, each giving both objects at least one word. "a b c" is
		// tried as "a" | "b c", then as "a b" | "c".
		for (int split = from + 1; split < t.Length; split++) {
			GameObject a = EngineHost.FindAny (Join (t, from, split));
			GameObject b = EngineHost.FindAny (Join (t, split, t.Length));
			if (a != null && b != null)
				return EngineHost.Contact (kind, a, b) ? "ok" : "no contact (an object is inactive or its collider is missing or disabled)";
		}
		return "no such objects: " + Join (t, from, t.Length);
	}

	/// <summary>What physics would answer: sets a member of the component on the object whose path comes before the last count words.</summary>
	static string Answer<T> (string[] t, int count, Action<T> set) where T : Component {
		// With count 3 (velocity), "velocity Car 0 0 1" gives the path "Car".
		string path = Join (t, 1, t.Length - count);
		GameObject go = EngineHost.FindAny (path);
		if (go == null)
			return "no object " + path;
		T c = go.GetComponent<T> ();
		if (c == null)
			return "no component " + typeof(T).Name + " on " + path;
		// The setter runs only after both the object and the component have been found.
		set (c);
		return "ok";
	}

	/// <summary>show &lt;path&gt; [&lt;Component&gt;[.&lt;member&gt;]]</summary>
	static string Show (string[] t) {
		if (t.Length < 2)
			return "usage: show <object path> [<Component>.<member>]";
		// The whole rest of the line is tried as a path first. Only if no object has that path is
		// the last word read as Component[.member].
		GameObject go = EngineHost.FindAny (Join (t, 1, t.Length));
		if (go != null)
			return go.activeInHierarchy ? "active" : "inactive";
		if (t.Length < 3)
			return "no object " + t[1];
		string path = Join (t, 1, t.Length - 1);
		go = EngineHost.FindAny (path);
		if (go == null)
			return "no object " + path;
		string[] cm = t[t.Length - 1].Split (new char[] { '.' }, 2);
		// "GameObject" means the object itself, which GetComponent cannot return, and "Transform"
		// is taken straight from go.transform.
		object target = cm[0] == "GameObject" ? (object)go : cm[0] == "Transform" ? go.transform : go.GetComponent (cm[0]);
		if (target == null)
			return "no component " + cm[0] + " on " + path;
		if (cm.Length == 1)
			return Describe (target);
		Type type = target.GetType ();
		// Fields are looked up before properties, so a field wins over a property with the same
		// name.
		FieldInfo f = type.GetField (cm[1], Members);
		if (f != null)
			return Describe (f.GetValue (target));
		PropertyInfo p = type.GetProperty (cm[1], Members);
		// Indexed properties are skipped because reading them needs arguments.
		if (p != null && p.GetIndexParameters ().Length == 0)
			return Describe (p.GetValue (target, null));
		return "no member " + cm[0] + "." + cm[1];
	}

	static string Describe (object v) {
		// Destroyed Unity objects compare equal to null through Unity's overloaded ==, so they
		// also print "null". The specific UI types below are tested before Graphic, Behaviour and
		// Component so that they are reached first.
		if (v == null || (v is UnityEngine.Object && (UnityEngine.Object)v == null))
			return "null";
		if (v is string)
			return "\"" + v + "\"";
		if (v is float)
			return ((float)v).ToString (CultureInfo.InvariantCulture);
		if (v is double)
			return ((double)v).ToString (CultureInfo.InvariantCulture);
		if (v is GameObject)
			return ((GameObject)v).name + (((GameObject)v).activeInHierarchy ? " active" : " inactive");
		if (v is Text)
			return "enabled=" + ((Text)v).enabled + " text=\"" + ((Text)v).text + "\"";
		if (v is Image)
			return "enabled=" + ((Image)v).enabled + " fillAmount=" + Describe (((Image)v).fillAmount);
		if (v is Button)
			return "enabled=" + ((Button)v).enabled + " interactable=" + ((Button)v).interactable;
		if (v is Scrollbar)
			return "enabled=" + ((Scrollbar)v).enabled + " size=" + Describe (((Scrollbar)v).size);
		if (v is Graphic || v is Canvas)
			return "enabled=" + ((Behaviour)v).enabled;
		if (v is Transform)
			return "position=" + ((Transform)v).position + " eulerAngles=" + ((Transform)v).eulerAngles;
		if (v is Behaviour)
			return v.GetType ().Name + " on " + ((Component)v).gameObject.name + " enabled=" + ((Behaviour)v).enabled;
		if (v is Collider)
			return v.GetType ().Name + " on " + ((Component)v).gameObject.name + " enabled=" + ((Collider)v).enabled;
		if (v is Component)
			return v.GetType ().Name + " on " + ((Component)v).gameObject.name;
		// Strings were handled earlier, so they are never listed char by char. Items are described
		// recursively, so a float array prints as "[1, 0.5]". The test sb.Length > 1 means
		// something already follows "[".
		if (v is IEnumerable) {
			StringBuilder sb = new StringBuilder ("[");
			foreach (object item in (IEnumerable)v)
				sb.Append (sb.Length > 1 ? ", " : "").Append (Describe (item));
			return sb.Append ("]").ToString ();
		}
		return Convert.ToString (v, CultureInfo.InvariantCulture);
	}

	static string Scene () {
		List<string> names = new List<string> ();
		// The Unity bool test skips null and destroyed roots, and activeSelf marks the inactive
		// ones. The answer reads like "main: UI, level_objects (inactive)".
		foreach (GameObject go in EngineHost.Roots)
			if (go)
				names.Add (go.activeSelf ? go.name : go.name + " (inactive)");
		return EngineHost.LoadedScene + ": " + string.Join (", ", names.ToArray ());
	}
}
