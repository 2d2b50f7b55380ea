// Drives the game as the Player does: the same scene registrations and commands, with the printed lines captured.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	static bool registered;
	static StringWriter output = new StringWriter();

	public static void Reset()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (!registered) { Scenes.Register(); registered = true; }
		EngineLoop.Reset();
		PlayerPrefs.DeleteAll();
		UniAndroidPermission.ResetDevice();
		output = new StringWriter();
		Console.SetOut(output);
	}

	public static void Load(string scene) => Commands.Start(scene);

	// A fresh run: the saved game holds these values (int, float or string), the scene loads and runs its first two frames.
	public static void Start(string scene, params (string key, object value)[] prefs)
	{
		Reset();
		foreach (var (key, value) in prefs)
			if (value is float f) PlayerPrefs.SetFloat(key, f);
			else if (value is string s) PlayerPrefs.SetString(key, s);
			else PlayerPrefs.SetInt(key, (int)value);
		Load(scene);
		Run("frames 2");
	}

	public static string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (var c in commands) Commands.Run(c);
		return output.ToString().Substring(from);
	}

	public static string Output => output.ToString();

	public static GameObject Find(string name) => EngineLoop.Find(name);

	public static T Get<T>() where T : Component =>
		EngineLoop.AllObjects.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
}
