// A stand-in for the Unity engine: application, screen, time, random numbers, preferences, quality and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath { get { return PlayerLoop.dataFolder; } }
		public static void LoadLevel(string scene) { PlayerLoop.LoadScene(scene); }
		/// <summary>
		/// Only logs the address; Unity opens it in the system's handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Opening URL: " + url); }
		public static void Quit() { Debug.Log("Application quit"); PlayerLoop.quit = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 here; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool fullScreen { get; set; }
	}

	public static class Time
	{
		/// <summary>
		/// A constant 0.02 here; Unity measures the real frame time.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get { return PlayerLoop.frameCount * 0.02f; } }
		public static int frameCount { get { return PlayerLoop.frameCount; } }
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}

	public static class QualitySettings
	{
		/// <summary>
		/// These setters drop the value; Unity applies it.
		/// </summary>
		public static int antiAliasing { set { } }
		public static int pixelLightCount { set { } }
		public static float shadowDistance { set { } }
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.log.Add(message == null ? "Null" : message.ToString()); }
	}

	// Kept in the file PlayerPrefs.txt of the data folder, a "key=value" line each.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string FilePath { get { return Path.Combine(PlayerLoop.dataFolder, "PlayerPrefs.txt"); } }
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return prefs;
			}
		}
		internal static void Forget() { prefs = null; }
		/// <summary>
		/// Writes the file on every set; Unity holds changes until Save or quit.
		/// </summary>
		static void Set(string key, string value) { Prefs[key] = value; Save(); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static float GetFloat(string key) { return HasKey(key) && float.TryParse(Prefs[key], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f; }
		public static int GetInt(string key) { return HasKey(key) && int.TryParse(Prefs[key], out int i) ? i : 0; }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void Save()
		{
			Directory.CreateDirectory(PlayerLoop.dataFolder);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Prefs) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
