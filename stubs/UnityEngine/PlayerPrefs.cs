// Stand-in for the game engine's PlayerPrefs: kept in a file the host names, else in memory.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Stored ints, floats and strings by key.
	/// </summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// In this stub each change is written to the file at once, unlike Unity, which writes to
		/// disk only on Save or when the application quits.
		/// </summary>
		internal static Dictionary<string, string> values = new Dictionary<string, string>();
		internal static string file;

		internal static void Open (string path)
		{
			file = path;
			values = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		static void Set (string key, string value)
		{
			values[key] = value;
			Save();
		}

		static string Get (string key, char kind)
		{
			string v;
			return values.TryGetValue(key, out v) && v[0] == kind ? v.Substring(2) : null;
		}

		public static void SetInt (string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set(key, "s:" + value); }

		public static int GetInt (string key, int defaultValue = 0)
		{
			string v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			string v = Get(key, 'f');
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Get(key, 's') ?? defaultValue;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteKey (string key)
		{
			values.Remove(key);
			Save();
		}

		public static void DeleteAll ()
		{
			values.Clear();
			Save();
		}

		public static void Save ()
		{
			if (file != null) {
				File.WriteAllText(file, JsonSerializer.Serialize(values));
			}
		}
	}
}
