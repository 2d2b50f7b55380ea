// Stand-in for UniAndroidPermission: no Android device; the device's answer to each request is set by the host.
// The permission is taken as System.Enum since the game's AndroidPermission enum lives in the game's assembly, which
// this one cannot see; permissions are told apart by their names.
using System;
using System.Collections.Generic;

public static class UniAndroidPermission
{
	public static string Answer = "allow"; // "allow", "deny" or "never" (deny and never ask again)
	static readonly HashSet<string> held = new HashSet<string>();

	public static void ResetDevice() { Answer = "allow"; held.Clear(); }

	public static bool IsPermitted(Enum permission) { return held.Contains(permission.ToString()); }

	public static void RequestPermission(Enum permission, Action onAllow, Action onDeny, Action onDenyAndNeverAskAgain)
	{
		if (Answer == "allow") { held.Add(permission.ToString()); onAllow?.Invoke(); }
		else if (Answer == "deny") onDeny?.Invoke();
		else onDenyAndNeverAskAgain?.Invoke();
	}
}
