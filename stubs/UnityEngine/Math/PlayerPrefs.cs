// Stands in for UnityEngine.PlayerPrefs: key/value settings kept in "PlayerPrefs.txt" under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// One entry a line: type letter (i, f, s), key and value, tab-separated; key and text are URI-escaped.
		static Dictionary<string, object> prefs;
		static bool dirty;

		/// <summary>
		/// Settings are kept in one text file here, whereas Unity keeps them by platform: in the
		/// registry on Windows and in a plist file on macOS.
		/// </summary>
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Uri.UnescapeDataString(p[1]);
						switch (p[0])
						{
							case "i": prefs[key] = int.Parse(p[2], CultureInfo.InvariantCulture); break;
							case "f": prefs[key] = float.Parse(p[2], CultureInfo.InvariantCulture); break;
							case "s": prefs[key] = Uri.UnescapeDataString(p[2]); break;
						}
					}
				}
				// The player writes unsaved changes when it quits.
				AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (dirty) Save(); };
				return prefs;
			}
		}

		static void Set(string key, object value) { Prefs[key] = value; dirty = true; }
		static T Get<T>(string key, T defaultValue) => Prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public static int GetInt(string key) => Get(key, 0);
		public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
		public static float GetFloat(string key) => Get(key, 0f);
		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public static string GetString(string key) => Get(key, "");
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) dirty = true; }
		public static void DeleteAll() { Prefs.Clear(); dirty = true; }

		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Prefs)
			{
				string key = Uri.EscapeDataString(kv.Key);
				if (kv.Value is int i) sb.Append("i\t").Append(key).Append('\t').Append(i.ToString(CultureInfo.InvariantCulture));
				else if (kv.Value is float f) sb.Append("f\t").Append(key).Append('\t').Append(f.ToString("R", CultureInfo.InvariantCulture));
				else sb.Append("s\t").Append(key).Append('\t').Append(Uri.EscapeDataString((string)kv.Value));
				sb.Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, sb.ToString());
			dirty = false;
		}
	}
}
