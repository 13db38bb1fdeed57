// Stand-in for the Unity engine: keyboard input and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Input {
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> pressed = new HashSet<string>();
		static Dictionary<string, string[]> axes = new Dictionary<string, string[]>();

		// Host: binds an axis to a negative and a positive key, as Unity's input settings do.
		public static void BindAxis (string axis, string negative, string positive) {
			axes[axis] = new string[] { negative, positive };
		}

		// Host: the keys held from the next frame on; those not held before count as pressed in that frame.
		public static void SetKeys (params string[] keys) {
			pressed = new HashSet<string>(keys);
			pressed.ExceptWith(held);
			held = new HashSet<string>(keys);
		}

		internal static void EndFrame () {
			pressed.Clear();
		}

		public static bool GetKey (string name) {
			return held.Contains(name);
		}

		public static bool GetKeyDown (string name) {
			return pressed.Contains(name);
		}

		public static bool GetKeyDown (KeyCode key) {
			return GetKeyDown(key.ToString().ToLower());
		}

		public static float GetAxis (string axisName) {
			return GetAxisRaw(axisName);
		}

		public static float GetAxisRaw (string axisName) {
			string[] keys;
			if (!axes.TryGetValue(axisName, out keys))
				throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			return (held.Contains(keys[1]) ? 1 : 0) - (keys[0] != null && held.Contains(keys[0]) ? 1 : 0);
		}
	}

	// Strings and ints kept in one file, so that they survive a restart of the game.
	public static class PlayerPrefs {
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		// Host: the file in which the values are kept.
		public static string path {
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, object> Values () {
			if (values == null) {
				values = new Dictionary<string, object>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						string[] parts = line.Split('\t');
						if (parts[0] == "int")
							values[parts[1]] = int.Parse(parts[2]);
						else
							values[parts[1]] = parts[2];
					}
				}
			}
			return values;
		}

		static void Set (string key, object value) {
			Values()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
				lines.Add((pair.Value is int ? "int" : "string") + "\t" + pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static bool HasKey (string key) {
			return Values().ContainsKey(key);
		}

		public static string GetString (string key) {
			object value;
			return Values().TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static int GetInt (string key) {
			object value;
			return Values().TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetString (string key, string value) {
			Set(key, value);
		}

		public static void SetInt (string key, int value) {
			Set(key, value);
		}

		public static void DeleteAll () {
			values = new Dictionary<string, object>();
			File.Delete(file);
		}
	}
}
