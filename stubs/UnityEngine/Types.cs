// Stand-in for Unity's value types and static services (vectors, colours, Random, Time, Input,
// Application, Screen, PlayerPrefs, Resources, Debug): only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) {
			Vector2 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return $"({x:0.00}, {y:0.00})"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color red => new Color(1, 0, 0, 1);
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public static class Random {
		static readonly System.Random rng = new System.Random();
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}

	// Each frame advances simulated time by a fixed step; timeScale 0 stops scaled time and physics.
	public static class Time {
		public static float timeScale = 1;
		public static float time;
		public static float deltaTime => Engine.FrameStep * timeScale;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static bool back, backNext;
		// The host's back key reads as Escape for one frame.
		public static void PressBack() { backNext = true; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && back; }
	}

	public static class Application {
		static string dataPath;
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath {
			get => dataPath;
			set { dataPath = value; PlayerPrefs.prefs = null; }
		}
		// The switch happens at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Engine.quit = true; Console.WriteLine("Quit"); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Screen { public static int sleepTimeout; }

	// PlayerPrefs persist in a file in Application.persistentDataPath.
	public static class PlayerPrefs {
		internal static Dictionary<string, int> prefs;
		static string Path => System.IO.Path.Combine(Application.persistentDataPath, "playerprefs.txt");
		static Dictionary<string, int> Prefs => prefs ??= File.Exists(Path)
			? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { return Prefs.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void Save() { File.WriteAllLines(Path, Prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	// Prefabs come from the host's table; sprites are blank; an unknown prefab path gives null.
	public static class Resources {
		public static T Load<T>(string path) where T : Object {
			if (typeof(T) == typeof(Sprite)) return (T)(Object)new Sprite();
			return Engine.resources.TryGetValue(path, out Func<GameObject> make) ? (T)(Object)Engine.Asset(make) : null;
		}
		public static void UnloadUnusedAssets() { }
	}
}
