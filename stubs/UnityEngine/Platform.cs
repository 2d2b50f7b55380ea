// Stand-in for the Unity engine's platform services: PlayerPrefs in memory, Input driven by the host, Android Java calls (no Java VM), Social with no platform signed in.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process, whereas Unity writes
		/// PlayerPrefs to persistent storage.
		/// </summary>
		internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		static T Get<T>(string key, T def) => store.TryGetValue(key, out object v) && v is T t ? t : def;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => store[key] = value;
		public static void SetFloat(string key, float value) => store[key] = value;
		public static void SetString(string key, string value) => store[key] = value;
		public static bool HasKey(string key) => store.ContainsKey(key);
		public static void DeleteKey(string key) => store.Remove(key);
		public static void DeleteAll() => store.Clear();
	}

	public enum KeyCode { Escape, F12 }

	public enum RuntimePlatform { Android, LinuxPlayer }

	// Presses and pointer moves queued by the host act during the next frame only.
	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		static bool button, nextButton;
		static Vector3 nextPosition, move;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// Gives the same answer as GetKeyDown, so a key queued for a frame counts as both pressed
		/// and released in it; Unity reports a release only on the frame the key goes up.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// Only button 0 is modelled and any other index gives false, whereas Unity also reports
		/// the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int b) => b == 0 && button;
		public static float GetAxis(string axis) => axis == "Mouse X" ? move.x * 0.1f : axis == "Mouse Y" ? move.y * 0.1f : 0;

		internal static void Press(KeyCode key) => nextKeys.Add(key);
		internal static void MoveTo(float x, float y, bool click) { nextPosition = new Vector3(x, y, 0); nextButton |= click; }

		internal static void NewFrame()
		{
			(keys, nextKeys) = (nextKeys, keys);
			nextKeys.Clear();
			button = nextButton;
			nextButton = false;
			move = nextPosition - mousePosition;
			mousePosition = nextPosition;
		}

		internal static void Clear()
		{
			keys.Clear(); nextKeys.Clear();
			button = nextButton = false;
			nextPosition = move = mousePosition = Vector3.zero;
		}
	}

	public static partial class EngineLoop
	{
		public static void PressKey(KeyCode k) => Input.Press(k);
		public static void MouseTo(float x, float y) => Input.MoveTo(x, y, false);
		public static void Click(float x, float y) => Input.MoveTo(x, y, true);
		public static IEnumerable<KeyValuePair<string, object>> Prefs() => PlayerPrefs.store;
		public static IEnumerable<string> Flags(Animator a) => a.bools.Where(b => b.Value).Select(b => b.Key);
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) => throw new Exception(GetType().Name + ": no Java VM");
		public T Call<T>(string methodName, params object[] args) => throw new Exception("AndroidJavaObject: no Java VM");
		public T CallStatic<T>(string methodName, params object[] args) => throw new Exception("AndroidJavaObject: no Java VM");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new NoPlatform();
		public static ILocalUser localUser => Active.localUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();

		// Before a platform is activated nobody is signed in and nothing succeeds.
		class NoPlatform : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser => this;
			public bool authenticated => false;
			public string userName => "";
			public void Authenticate(Action<bool> callback) => callback(false);
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
			public void ShowAchievementsUI() { }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}
}
