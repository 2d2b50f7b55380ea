// What a player does, as typed commands: taps, keys, the pointer, time passing, contacts, the saved game.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>
	/// The PlayerPrefs keys that only a purchase may turn on. Tap puts back any of them that a tap
	/// switched from off (0 or absent) to on, and Pref refuses to write them at all.
	/// </summary>
	static readonly string[] PurchaseKeys = { "RemoveAds", "AdRemove", "noAdd", "UNLOCKALL", "AllCar", "doubleReward", "specialOffer", "Spacial", "UnlockAll", "UnlockAllArrival", "UnlockAllCheckpoint" };
	/// <summary>
	/// Invariant culture, so "0.5" parses and prints the same on any machine. It is used by F, Arg
	/// and Pref and by every formatted output line.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	/// <summary>
	/// A purely numeric argument loads by build index and anything else loads by scene name: "1"
	/// loads index 1, while "Home" loads by name. One frame then runs, so the new scene is live
	/// before the first command is read.
	/// </summary>
	public static void Start(string scene)
	{
		if (int.TryParse(scene, out int index)) SceneManager.LoadScene(index);
		else SceneManager.LoadScene(scene);
		EngineLoop.Frame();
	}

	/// <summary>
	/// Returns false only for "quit", or when a command that runs frames leaves EngineLoop asking
	/// to quit. Blank lines and lines starting with # are skipped. A missing argument throws
	/// IndexOutOfRangeException, and the caller prints it with the line.
	/// </summary>
	public static bool Run(string line)
	{
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		// The text after the command word, with the spacing of the original line, for arguments
		// that may contain spaces.
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "quit": return false;
			// The second word is the target. Everything after it is passed whole as the single
			// argument, so "tap X.Set 0.5" passes "0.5". With no further words the argument is
			// null and a parameterless method is chosen.
			case "tap": Tap(words[1], words.Length > 2 ? rest.Substring(words[1].Length).Trim() : null); break;
			case "key": EngineLoop.PressKey(Enum.Parse<KeyCode>(words[1])); break;
			case "mouse":
				// "mouse x y click" clicks at the point; "mouse x y" alone only moves the pointer.
				if (words.Length > 3 && words[3] == "click") EngineLoop.Click(F(words[1]), F(words[2]));
				else EngineLoop.MouseTo(F(words[1]), F(words[2]));
				break;
			case "frames": EngineLoop.Frames(int.Parse(words[1])); return !EngineLoop.QuitRequested;
			// Seconds become frames of 0.02 s each, rounded up. The 0.001 keeps float error from
			// adding a frame: 1 s gives 50 frames and 0.05 s gives 2.5, which rounds up to 3.
			case "wait": EngineLoop.Frames((int)Math.Ceiling(F(words[1]) / 0.02f - 0.001f)); return !EngineLoop.QuitRequested;
			// The fourth word "exit" sends a trigger exit; anything else, or no fourth word, sends
			// an enter.
			case "trigger": EngineLoop.Trigger(Find(words[1]), Find(words[2]), words.Length > 3 && words[3] == "exit"); break;
			case "collide": EngineLoop.Collide(Find(words[1]), Find(words[2])); break;
			case "move":
				int n = words.Length;
				// The last three words are x, y and z, and the words between the command and them
				// form the object name. So "move Player Car 1 2 3" moves "Player Car" to (1, 2,
				// 3).
				Find(string.Join(" ", words, 1, n - 4)).transform.position = new Vector3(F(words[n - 3]), F(words[n - 2]), F(words[n - 1]));
				break;
			case "show": Show(rest); return true;
			case "prefs":
				// An empty rest lists every pref; otherwise only the exact key is listed. Entries
				// are sorted by key.
				foreach (var p in EngineLoop.Prefs().Where(p => rest == "" || p.Key == rest).OrderBy(p => p.Key))
					Console.WriteLine(p.Key + " = " + Convert.ToString(p.Value, Inv));
				return true;
			case "pref": Pref(words[1], rest.Substring(words[1].Length).Trim()); return true;
			case "answer": UniAndroidPermission.Answer = words[1]; return true;
			default: Console.WriteLine("unknown command: " + words[0]); return true;
		}
		// Reached by tap, key, mouse, trigger, collide and move. One frame lets the change take
		// effect before the next line is read.
		EngineLoop.Frame();
		return !EngineLoop.QuitRequested;
	}

	static float F(string s) => float.Parse(s, Inv);

	/// <summary>
	/// Throws instead of returning null, so a misspelt name is reported as "no object named …" for
	/// that line.
	/// </summary>
	static GameObject Find(string name)
	{
		var go = EngineLoop.Find(name);
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	/// <summary>
	/// Searches the game's, RCC's, the engine's and the UI assemblies, in that order, for a
	/// Component type with that short name. The first match wins, and if there is none First
	/// throws.
	/// </summary>
	static Type ComponentType(string name) =>
		new[] { typeof(MainMenu).Assembly, typeof(RCC).Assembly, typeof(GameObject).Assembly, typeof(Button).Assembly }
			.SelectMany(a => a.GetTypes()).First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

	static void Tap(string target, string arg)
	{
		// The last '/' before the last '.' splits the object path from "Type.Method". For
		// "Menu/Panel/MainMenu.OnPlay" this gives objName "Menu/Panel" and cm ["MainMenu",
		// "OnPlay"]. With no '/', objName is null and the type is looked up across all objects.
		// For a Button, the part after the dot is not used.
		int slash = target.LastIndexOf('/', target.LastIndexOf('.'));
		string objName = slash < 0 ? null : target.Substring(0, slash);
		string[] cm = target.Substring(slash + 1).Split('.');
		var type = ComponentType(cm[0]);
		// OrderBy is stable, so active objects come first and each group keeps EngineLoop's order.
		Component comp = objName != null ? Find(objName).GetComponent(type)
			: EngineLoop.AllObjects.OrderBy(go => go.activeInHierarchy ? 0 : 1).Select(go => go.GetComponent(type)).FirstOrDefault(c => c != null);
		if (comp == null) throw new ArgumentException("no " + target);
		// Nothing is invoked for a Button that is inactive or not interactable. Run still advances
		// one frame afterwards.
		if (comp is Button button && !(button.gameObject.activeInHierarchy && button.interactable)) { Console.WriteLine("tap: " + target + " cannot be pressed now"); return; }
		// An absent key is recorded as null, so it can be deleted again instead of being left at
		// 0.
		var before = PurchaseKeys.ToDictionary(k => k, k => PlayerPrefs.HasKey(k) ? PlayerPrefs.GetInt(k) : (int?)null);
		if (comp is Button b) b.onClick.Invoke();
		else
		{
			// Private methods are included. The method is chosen by name and by parameter count (0
			// without an argument, 1 with one), and the first such overload is used. An exception
			// thrown inside is printed, and the purchase check below still runs.
			var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.First(m => m.Name == cm[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
			object[] args = arg == null ? new object[0] : new[] { Arg(arg, method.GetParameters()[0].ParameterType) };
			try { method.Invoke(comp, args); }
			catch (TargetInvocationException e) { Console.WriteLine("Exception in " + type.Name + "." + method.Name + ": " + e.InnerException); }
		}
		// Only a purchase turns a purchase key on: a tap that does so is undone (moving it on from 1 stays allowed).
		foreach (var k in PurchaseKeys.Where(k => (before[k] ?? 0) == 0 && PlayerPrefs.GetInt(k) != 0))
		{
			// For example, a handler that sets RemoveAds from 0 to 1 has it set back to 0. A key
			// that was absent before is removed again.
			if (before[k] == null) PlayerPrefs.DeleteKey(k);
			else PlayerPrefs.SetInt(k, 0);
			Console.WriteLine("tap: " + k + " is written only by a purchase");
		}
	}

	// A component argument (a slider handed to its handler, as the inspector wires it) is named by its object.
	static object Arg(string s, Type t) => typeof(Component).IsAssignableFrom(t) ? Find(s).GetComponent(t)
		: t.IsEnum ? Enum.Parse(t, s) : Convert.ChangeType(s, t, Inv);

	/// <summary>
	/// Prints the object's state and position, then one line for each recognised component on it or
	/// on any child, including inactive ones.
	/// </summary>
	static void Show(string name)
	{
		var go = Find(name);
		var p = go.transform.position;
		Console.WriteLine(string.Format(Inv, "{0} active={1} at ({2:0.##}, {3:0.##}, {4:0.##})", name, go.activeInHierarchy ? "true" : "false", p.x, p.y, p.z));
		foreach (var c in go.GetComponentsInChildren<Component>(true))
		{
			// The first matching arm wins, so each component gives at most one line. Component
			// types not listed give null and are skipped.
			string what = c switch
			{
				Text t => "text \"" + t.text + "\"",
				Image i => "sprite " + (i.sprite != null ? i.sprite.name : "none") + string.Format(Inv, " fill {0:0.##}", i.fillAmount),
				UILabel l => "text \"" + l.text + "\"",
				UISprite s => "sprite " + s.spriteName + string.Format(Inv, " fill {0:0.##}", s.fillAmount),
				Animator a => "flags " + string.Join(" ", EngineLoop.Flags(a)),
				AudioSource s => (s.isPlaying ? "plays" : "silent") + (s.mute ? ", muted" : "") + (s.enabled ? "" : ", disabled"),
				Renderer r when r.material != null => string.Format(Inv, "colour ({0:0.##}, {1:0.##}, {2:0.##})", r.material.color.r, r.material.color.g, r.material.color.b),
				_ => null
			};
			if (what != null) Console.WriteLine("  " + c.gameObject.name + (c.gameObject.activeInHierarchy ? "" : " (inactive)") + ": " + what);
		}
	}

	/// <summary>
	/// An integer is stored as an int, a value containing '.' that parses as a float is stored as a
	/// float, and anything else is stored as a string. So "3" becomes an int, "0.5" a float, and
	/// both "1e3" and "abc" strings.
	/// </summary>
	static void Pref(string key, string value)
	{
		if (PurchaseKeys.Contains(key)) { Console.WriteLine("pref: " + key + " is written only by a purchase"); return; }
		if (int.TryParse(value, NumberStyles.Integer, Inv, out int i)) PlayerPrefs.SetInt(key, i);
		else if (value.Contains('.') && float.TryParse(value, NumberStyles.Float, Inv, out float f)) PlayerPrefs.SetFloat(key, f);
		else PlayerPrefs.SetString(key, value);
	}
}
