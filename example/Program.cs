// Does the engine's part for the game scripts: makes the objects a scene would hold, runs the frames
// and passes on clicks, touches and UI button calls. Reads one command a line, from the file named on
// the command line or from standard input; see the README.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program {
	static void Main (string[] args) {
		TextReader input = args.Length > 0 ? File.OpenText (args[0]) : Console.In;
		for (string line; (line = input.ReadLine ()) != null;) {
			string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith ("#")) continue;
			try {
				Do (w);
			} catch (Exception e) {
				Console.WriteLine (line + ": " + e.Message);
			}
		}
	}

	static void Do (string[] w) {
		switch (w[0]) {
		case "object":
			GameObject go = new GameObject (w[1]);
			foreach (string a in w.Skip (2)) {
				if (a.StartsWith ("parent=")) go.transform.parent = Get (a[7..]).transform;
				else if (a.StartsWith ("tag=")) go.tag = a[4..];
				else go.AddComponent (TypeOf (a));
			}
			break;
		case "set":
			object c = Get (w[1]).components.FirstOrDefault (c => c.GetType ().Name == w[2]) ?? throw new Exception ("no component " + w[2] + " on " + w[1]);
			FieldInfo f = c.GetType ().GetField (w[3]) ?? throw new Exception ("no field " + w[3] + " in " + w[2]);
			f.SetValue (c, Value (f.FieldType, string.Join (" ", w.Skip (4))));
			break;
		case "wait":
			Engine.Run (float.Parse (w[1], CultureInfo.InvariantCulture));
			break;
		case "click":
			GameObject clicked = Get (w[1]);
			if (!clicked.activeInHierarchy) throw new Exception (w[1] + " is not active");
			clicked.SendMessage ("OnMouseDown");
			break;
		case "touch":
			// A collider that is off enters no trigger.
			Collider2D other = Get (w[2]).GetComponent<Collider2D> ();
			if (other == null || !other.enabled) throw new Exception (w[2] + " has no Collider2D that is on");
			Get (w[1]).SendMessage ("OnTriggerEnter2D", other);
			Get (w[1]).SendMessage ("OnTriggerStay2D", other);
			break;
		case "call":
			Get (w[1]).SendMessage (w[2]);
			break;
		case "print":
			GameObject p = Named (w[1]);
			if (p != null)
				Console.WriteLine (p.name + (p.activeInHierarchy ? " active" : " inactive") + " tag=" + p.tag + " position=" + p.transform.localPosition + " scale=" + p.transform.localScale
					+ string.Concat (p.components.Where (c => c is not Transform).Select (c => " " + c.GetType ().Name + Fields (c, BindingFlags.Instance))));
			else Console.WriteLine (w[1] + Fields (TypeOf (w[1]), BindingFlags.Static));
			break;
		default:
			throw new Exception ("unknown command");
		}
	}

	static GameObject Named (string name) => Engine.objects.LastOrDefault (o => o.name == name);
	static GameObject Get (string name) => Named (name) ?? throw new Exception ("no object " + name);

	static Type TypeOf (string name) => new[] { "", "UnityEngine.", "UnityEngine.UI." }.Select (ns => typeof (Spa_Control).Assembly.GetType (ns + name) ?? typeof (GameObject).Assembly.GetType (ns + name)).FirstOrDefault (t => t != null)
		?? throw new Exception ("no class " + name);

	// Sets a field as Unity's Inspector does.
	static object Value (Type t, string v) {
		if (t == typeof (GameObject)) return Get (v);
		if (t == typeof (Sprite)) return new Sprite { name = v };
		if (t != typeof (Vector2) && t != typeof (Vector3)) return Convert.ChangeType (v, t, CultureInfo.InvariantCulture);
		float[] xyz = v.Split (',').Select (n => float.Parse (n, CultureInfo.InvariantCulture)).ToArray ();
		if (t == typeof (Vector2)) return new Vector2 (xyz[0], xyz[1]);
		return new Vector3 (xyz[0], xyz[1], xyz[2]);
	}

	static string Fields (object o, BindingFlags kind) {
		Type t = o as Type ?? o.GetType ();
		return "{" + string.Join (" ", t.GetFields (BindingFlags.Public | kind).Select (f => f.Name + "=" + Show (f.GetValue (o)))) + "}";
	}

	static string Show (object v) => v switch {
		null => "null",
		UnityEngine.Object u => u.name,
		Array a => "[" + string.Join (",", a.Cast<object> ().Select (Show)) + "]",
		_ => Convert.ToString (v, CultureInfo.InvariantCulture),
	};
}
