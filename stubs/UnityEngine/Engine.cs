// Stand-in for the Unity engine's services: Time, Input, Screen, Application and scene loading,
// Debug, PlayerPrefs (kept in a file), Resources (blank placeholder assets, as the art and music
// are missing), the device's movie player (Handheld, which only logs), Camera and audio.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Each frame is a fixed tenth of a second of game time.</summary>
		public static float deltaTime { get { return 0.1f; } }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>A fixed 16:9 window.</summary>
	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static int sleepTimeout { get; set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>Loads the scene at the end of the current frame.</summary>
		public static void LoadLevel(string name) { World.pendingScene = name; }

		public static void Quit()
		{
			World.QuitRequested = true;
			World.Print("quit");
		}

		public static void OpenURL(string url) { World.Print("url: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { World.Print(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>Ints, floats and strings kept in a file (PLAYERPREFS_FILE, default playerprefs.json in the working directory), read at first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string[]> values;
		static string path;

		internal static void Open(string file, bool read)
		{
			path = file;
			values = new Dictionary<string, string[]>();
			if (read && File.Exists(path))
				values = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path));
		}

		static Dictionary<string, string[]> Values
		{
			get
			{
				if (values == null) Open(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json", true);
				return values;
			}
		}

		static string Get(string key, string kind)
		{
			return Values.TryGetValue(key, out string[] v) && v[0] == kind ? v[1] : null;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			string v = Get(key, "int");
			return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key)
		{
			string v = Get(key, "float");
			return v == null ? 0f : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key) { return Get(key, "string") ?? string.Empty; }

		public static void SetInt(string key, int value) { Values[key] = new[] { "int", value.ToString(CultureInfo.InvariantCulture) }; }

		public static void SetFloat(string key, float value) { Values[key] = new[] { "float", value.ToString("R", CultureInfo.InvariantCulture) }; }

		public static void SetString(string key, string value) { Values[key] = new[] { "string", value }; }

		public static void Save()
		{
			string json = JsonSerializer.Serialize(Values);
			File.WriteAllText(path, json);
		}
	}

	public static class Resources
	{
		/// <summary>A blank placeholder asset of that type, named after the path.</summary>
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
			asset.name = path;
			return asset;
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	/// <summary>The device's movie player: it logs the file name and returns.</summary>
	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			World.Print("movie: " + path);
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene of that build index at the end of the current frame.</summary>
		public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(World.SceneName(sceneBuildIndex)); }
	}
}

namespace SMovieTexture
{
	// The movie texture plug-in's namespace, imported by LabMain and otherwise unused.
	internal static class Namespace { }
}
