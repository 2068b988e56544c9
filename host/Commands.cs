// The start's command language: what the player does (taps, keys, sticks, app pause) and what the
// tester reads (show). Frames of 1/30 s run only while a command asks for them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Each command that acts on the game (tap, send, key, stick, resume, spawn) steps one or two
/// frames after acting, so its effect is in place for the next line. wait only steps frames. pause,
/// quit and show step none. A line is split on any run of whitespace. A blank line leaves no words,
/// and reading the first word then throws IndexOutOfRangeException.
/// </summary>
public static class Commands
{
	/// <summary>Per-type setup for `spawn TYPE`: the children, tags and links the behaviour looks up.</summary>
	public static readonly Dictionary<string, Action<GameObject>> SpawnSetups = new Dictionary<string, Action<GameObject>>();

	/// <summary>
	/// Invariant culture reads "0.5" as a half on any host locale. Text that is not a number throws
	/// FormatException.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Stops early once Engine.HasQuit is set. A count of zero or less steps nothing.
	/// </summary>
	public static void Frames(int n) { for (int i = 0; i < n && !Engine.HasQuit; i++) Engine.Step(); }

	public static void Run(string line)
	{
		string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Engine.RunStarts is called first only for the commands that reach into behaviours by
		// name or by stick.
		if (a[0] == "tap" || a[0] == "send" || a[0] == "stick") Engine.RunStarts();
		switch (a[0])
		{
			// The frame count is the seconds divided by Engine.FrameTime, rounded. At 1/30 s a
			// frame, "wait 0.5" runs 15 frames and "wait 0.01" rounds to 0 and runs none.
			case "wait": Frames((int)Math.Round(F(a[1]) / Engine.FrameTime)); break;
			case "tap": Tap(a[1]); Frames(1); break;
			// Words after the method name are joined back with single spaces into one argument.
			// "send T M 1 2" passes "1 2", and a line with no third word passes null.
			case "send": Send(a[1], a[2], a.Length > 3 ? string.Join(" ", a, 3, a.Length - 3) : null); Frames(1); break;
			// Key names match KeyCode ignoring case, so "space" works. An unknown name throws.
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Frames(2); break;
			case "stick": Stick(a[1], F(a[2]), F(a[3])); Frames(1); break;
			case "pause": Engine.SendToAll("OnApplicationPause", true); break;
			case "resume": Engine.SendToAll("OnApplicationPause", false); Frames(1); break;
			// The position is used only with all three coordinates. "spawn T 1 2" has too few
			// words and places the object at the origin.
			case "spawn": Spawn(a[1], a.Length > 4 ? new Vector3(F(a[2]), F(a[3]), F(a[4])) : Vector3.zero); Frames(1); break;
			// The remaining words are joined into one name, so object names with spaces can be
			// shown.
			case "show": if (a.Length > 1) ShowObject(string.Join(" ", a, 1, a.Length - 1)); else Show(); break;
			case "quit": Engine.Quit(); break;
			default: Console.WriteLine("! unknown command: " + a[0]); break;
		}
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so a hidden button or stick is reported as missing.
	/// </summary>
	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("! no active object " + name);
		return go;
	}

	static void Tap(string name)
	{
		GameObject go = Active(name);
		if (go == null) return;
		// When Tap returns false, the button is reported as locked rather than tapped.
		tk2dUIItem item = go.GetComponent<tk2dUIItem>();
		if (item == null) Console.WriteLine("! " + name + " is not a button");
		else if (!item.Tap()) Console.WriteLine("(" + name + " is locked)");
	}

	static void Send(string type, string method, string arg)
	{
		Component target = null;
		foreach (GameObject go in Engine.Objects())
		{
			if (!go.activeInHierarchy) continue;
			// The break only leaves the component loop. The check after it stops the object loop,
			// so the first matching component, by simple type name, on the first active object
			// wins.
			foreach (Component c in go.GetComponents<Component>()) if (c.GetType().Name == type) { target = c; break; }
			if (target != null) break;
		}
		if (target == null) { Console.WriteLine("! no active " + type); return; }
		// Only billing's answer reaches the purchase path: InAppHandler and the handlers of its events.
		foreach (Component c in target.GetComponents<Component>())
			if (c is InAppHandler || c is TopBarScript && (method == "AdStatus" || method == "OnCashGemsBought"))
			{ Console.WriteLine("! " + c.GetType().Name + "." + method + " is the purchase path: refused"); return; }
		// With no argument, value stays null and SendMessage gets null.
		object value = null;
		if (arg != null)
		{
			// The raw string is kept as the argument when no method of that name takes exactly one
			// parameter.
			value = arg;
			string[] parts = arg.Split(' ');
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name != method) continue;
				// The whole argument, spaces included, converts to the one parameter's type. The
				// scan goes on, so a later overload with the same name overwrites value and the
				// last one wins.
				if (ps.Length == 1) value = Arg(arg, ps[0].ParameterType);
				else if (ps.Length == parts.Length)
				{
					// No message carries several arguments: the call is made as the code would make it.
					var args = new object[ps.Length];
					// Each word converts by its own parameter's type. For a (float, Vector3)
					// method, "2 1,0,3" gives 2f and (1,0,3).
					for (int i = 0; i < ps.Length; i++) args[i] = Arg(parts[i], ps[i].ParameterType);
					// Invoke wraps the method's exception, and only the inner one is logged. A
					// failure in Arg's conversion is not caught here.
					try { m.Invoke(target, args); } catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
					return;
				}
			}
		}
		// Unity's SendMessage calls the method on every script on the target's object, not only on
		// the matched component.
		target.SendMessage(method, value);
	}

	/// <summary>An argument as typed: a number or word, a Vector3 as x,y,z, an object by its name.</summary>
	static object Arg(string s, Type p)
	{
		// Written with no spaces, e.g. "1,0,-2". Fewer than three parts throws.
		if (p == typeof(Vector3)) { string[] v = s.Split(','); return new Vector3(F(v[0]), F(v[1]), F(v[2])); }
		if (p.IsEnum) return Enum.Parse(p, s);
		// Numbers, bools and text go through Convert.ChangeType with invariant culture.
		if (!typeof(UnityEngine.Object).IsAssignableFrom(p)) return Convert.ChangeType(s, p, CultureInfo.InvariantCulture);
		GameObject go = Active(s);
		// A missing object gives null. A GameObject parameter gets the object itself; any other
		// engine type gets the object's component of that type, which may be null.
		return go == null || p == typeof(GameObject) ? (object)go : go.GetComponent(p);
	}

	/// <summary>
	/// Only x and y both exactly zero lift the stick. Any other pair holds it at that offset.
	/// </summary>
	static void Stick(string name, float x, float y)
	{
		GameObject go = Active(name);
		if (go == null) return;
		CNAbstractController c = go.GetComponent<CNAbstractController>();
		if (c == null) Console.WriteLine("! " + name + " is not a stick");
		else if (x == 0 && y == 0) c.Lift();
		else c.HoldAt(x, y);
	}

	/// <summary>Places a new object with the behaviour, linked and set up as the scene's objects are.</summary>
	public static GameObject Spawn(string type, Vector3 position)
	{
		// Looked up by full name in Program's assembly, so a namespaced type needs its namespace.
		Type t = typeof(Program).Assembly.GetType(type);
		if (t == null || !typeof(Component).IsAssignableFrom(t)) { Console.WriteLine("! no behaviour " + type); return null; }
		var go = new GameObject(type);
		// Kept inactive until its setup and links are in place, then switched on last.
		go.SetActive(false);
		go.transform.position = position;
		Action<GameObject> setup;
		if (SpawnSetups.TryGetValue(type, out setup)) setup(go);
		// A setup may already have added the behaviour. Only when it has not is one added here.
		if (go.GetComponent(t) == null) go.AddComponent(t);
		// Covers the new object and everything below it, filling the fields the setup left empty.
		Linker.Link(new List<GameObject>(Linker.Tree(go)));
		go.SetActive(true);
		return go;
	}

	static void Show()
	{
		var b = new StringBuilder();
		b.Append("scene: ").Append(Engine.LoadedScene).Append('\n');
		b.Append("Current_Scene: ").Append(Constants.Current_Scene).Append('\n');
		b.Append("cash: ").Append(PreferenceManager.getPlayerCash()).Append(", gems: ").Append(PreferenceManager.getPlayerCoins());
		b.Append(", level: ").Append(PreferenceManager.getLevelNumber());
		// With a live EnergyHandler, energy is its percent times MAX_ENERGY. Otherwise it is the
		// saved value.
		float energy = EnergyHandler.Instance != null ? EnergyHandler.Instance.getEnergyInPercent() * EnergyHandler.MAX_ENERGY : PreferenceManager.getEnergy();
		// "0.##" keeps at most two decimals and drops trailing zeros: 8.50 prints as 8.5.
		b.Append(", energy: ").Append(energy.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');
		foreach (GameObject go in Engine.Objects())
		{
			if (!go.activeInHierarchy) continue;
			TextMesh t = go.GetComponent<TextMesh>();
			if (t != null) b.Append("  ").Append(go.name).Append(": ").Append(t.text).Append('\n');
		}
		Console.Write(b.ToString());
	}

	static void ShowObject(string name)
	{
		GameObject go = null;
		// Inactive objects count here, unlike Active. Among objects with the same name the first
		// is kept, replaced only by an active one while the kept one is inactive. So the first
		// active one wins, and if none is active, the first one.
		foreach (GameObject g in Engine.Objects()) if (g.name == name && (go == null || g.activeInHierarchy && !go.activeInHierarchy)) go = g;
		if (go == null) { Console.WriteLine("! no object " + name); return; }
		Vector3 p = go.transform.position, r = go.transform.eulerAngles;
		// The self note appears only when the object is set active but sits under an inactive
		// parent.
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: position ({1:0.##}, {2:0.##}, {3:0.##}) rotation ({4:0.#}, {5:0.#}, {6:0.#}) active {7}{8}",
			name, p.x, p.y, p.z, r.x, r.y, r.z, go.activeInHierarchy, go.activeSelf == go.activeInHierarchy ? "" : " (self " + go.activeSelf + ")"));
		Vector3 k = go.transform.localScale;
		if (k != Vector3.one) Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  scale ({0:0.##}, {1:0.##}, {2:0.##})", k.x, k.y, k.z));
		var names = new List<string>();
		foreach (Component c in go.GetComponents<Component>())
		{
			string s = c.GetType().Name;
			// && binds tighter than ||, so each type test pairs with its own enabled check.
			if (c is Behaviour && !((Behaviour)c).enabled || c is Collider && !((Collider)c).enabled || c is Renderer && !((Renderer)c).enabled) s += " (disabled)";
			if (c is TextMesh) s += " \"" + ((TextMesh)c).text + "\"";
			if (c is Animation && ((Animation)c).isPlaying) s += " " + ((Animation)c).clip.name;
			// Only perspective cameras add their field of view.
			if (c is Camera && !((Camera)c).orthographic) s += " fov " + ((Camera)c).fieldOfView.ToString(CultureInfo.InvariantCulture);
			names.Add(s);
		}
		Console.WriteLine("  components: " + string.Join(", ", names));
	}
}
