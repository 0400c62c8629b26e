// Stand-in for UnityEngine's static services: PlayerPrefs (kept in a file), Application, SystemInfo, Physics, Input,
// Time, Random, Resources. What a phone would tell (platform, language, device, tilt, pointer) is set by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dooors5-prefs");
		static Dictionary<string, string> values;

		/// <summary>The file the preferences are kept in between runs.</summary>
		public static string Path { get => path; set { path = value; values = null; } }

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (var line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return values;
		}

		public static int GetInt(string key, int defaultValue = 0) =>
			Values().TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

		/// <summary>
		/// Each call rewrites the whole file at once, whereas Unity holds the value in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Values()[key] = value.ToString(CultureInfo.InvariantCulture);
			var lines = new List<string>();
			foreach (var kv in values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Spanish = 34, Unknown = 42 }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } =
			RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
			: RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;
		public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
		/// <summary>
		/// This only logs the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Engine.Log($"OpenURL: {url}");
	}

	public static class SystemInfo
	{
		public static string deviceModel { get; set; } = Environment.MachineName;
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	public static class Input
	{
		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; set; }
		/// <summary>Button 0 held; set by the host.</summary>
		public static bool pointerHeld { get; set; }
		/// <summary>
		/// Buttons other than 0 always give false here, whereas Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && pointerHeld;
	}

	public static class Time
	{
		public static float deltaTime => Engine.FrameTime;
		public static float time => (float)Engine.clock;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float value => (float)random.NextDouble();
	}

	public static class Resources
	{
		/// <summary>The prefab's art is missing: a blank placeholder object of that name, outside the scene.</summary>
		public static Object Load(string path)
		{
			// This never gives null, whereas Unity returns null when nothing is at the path.
			var go = new GameObject(path, false);
			Engine.Build(go, Engine.Compose);
			return go;
		}
	}
}
