// Stand-in for Unity's runtime services that the scripts read: Time (advanced by UnityStandIn.Host),
// PlayerPrefs (kept in memory for the run), Input (the tilt is set by the host), Application, Screen.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		internal static float frameDelta;
		internal static bool inFixedStep;
		public static float time { get; internal set; }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue) {
			object value;
			return values.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }
		public static int GetInt (string key) { return Get (key, 0); }
		public static float GetFloat (string key) { return Get (key, 0f); }
		public static string GetString (string key) { return Get (key, ""); }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class Input {
		// A phone's tilt, set by the host; a phone has no keyboard axes.
		public static Vector3 acceleration { get; set; }

		public static float GetAxis (string axisName) {
			return 0;
		}
	}

	public static class Application {
		public static bool isEditor { get { return false; } }
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}
}
