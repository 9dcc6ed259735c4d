// Plain stand-in for the Unity engine (4.x API): values, time, input, scenes and the player's settings,
// with only the members that the scripts and the start call. Nothing is drawn, sounded or animated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	// Seeded alike at every start, so that the same commands play the same round.
	public static class Random
	{
		/// <summary>
		/// The seed is fixed, unlike Unity, which gives a different sequence each run unless
		/// Random.seed is set.
		/// </summary>
		static readonly System.Random _random = new System.Random(1);
		// The float range includes max.
		public static float Range(float min, float max) => min + (max - min) * (float)(_random.Next(16777217) / 16777216.0);
		public static int Range(int min, int max) => _random.Next(min, max);
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 640 x 960, unlike Unity, which reports the real display's size.
		/// </summary>
		public static int width => 640;
		public static int height => 960;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName => loadedLevel < 0 ? "" : Engine.scenes[loadedLevel].name;
		// Takes effect at the start of the next frame.
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.scenes.Count)
				Debug.Log("No scene " + index);
			else
				Engine.next = index;
		}
		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.name == name);
			if (index < 0)
				Debug.Log("No scene " + name);
			else
				LoadLevel(index);
		}
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.prefabs.TryGetValue(path, out Prefab prefab) ? prefab : null;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Settings are kept as tab-separated lines in this file and written only by Save, unlike
		/// Unity, which also saves them when the application quits.
		/// </summary>
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, string> _values;
		static Dictionary<string, string> Values
		{
			get
			{
				if (_values == null)
					_values = File.Exists(FILE) ? File.ReadAllLines(FILE).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return _values;
			}
		}
		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value.ToString();
		public static void SetString(string key, string value) => Values[key] = value;
		public static void Save() => File.WriteAllLines(FILE, Values.Select(p => p.Key + "\t" + p.Value));
	}
}
