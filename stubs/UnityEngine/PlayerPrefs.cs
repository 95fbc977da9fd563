// Stand-in for Unity's PlayerPrefs (UnityEngine): ints, floats and strings by key, written by Save
// to the file that the environment variable GAME_SAVE_FILE names (default: playerprefs.txt beside
// the build), and read from it at the first use, so a second start continues the first one's game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> data;

		public static string FilePath =>
			Environment.GetEnvironmentVariable("GAME_SAVE_FILE") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

		private static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] part = line.Split('\t');
						if (part.Length != 3) continue;
						string key = Unescape(part[1]), value = Unescape(part[2]);
						data[key] = part[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
							: part[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
					}
				}
				return data;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) { Data[key] = value; }
		public static void SetFloat(string key, float value) { Data[key] = value; }
		public static void SetString(string key, string value) { Data[key] = value ?? ""; }
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteAll() { Data.Clear(); }

		/// <summary>
		/// Only this method writes the file, so values set since the last call are lost when the
		/// process ends; Unity also writes the preferences to disk by itself when the application
		/// quits.
		/// </summary>
		public static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllLines(FilePath, Data.Select(p =>
				(p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape(p.Key) + "\t" +
				Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}

		private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");

		private static string Unescape(string s)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}
}
