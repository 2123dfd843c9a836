// Replacement for the anti-cheat prefs: keeps the values by key, as plain values in memory.
using System.Collections.Generic;

namespace CodeStage.AntiCheat.ObscuredTypes {
	public static class ObscuredPrefs {
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.GetValueOrDefault(key) is int value ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.GetValueOrDefault(key) is float value ? value : 0; }
		public static void SetFloat(string key, float value) { values[key] = value; }
	}
}
