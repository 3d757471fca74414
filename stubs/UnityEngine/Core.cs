// Stand-in for Unity's core value types and services: vectors, colours, maths, random numbers,
// the simulated clock, logging, input, the application, the screen and saved prefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
		public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
		public static Color operator *(Color x, float d) { return new Color(x.r * d, x.g * d, x.b * d, x.a * d); }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
	}

	public static class Random
	{
		static System.Random sRandom = new System.Random();
		/// <summary>Seeds the one generator, so that a test picks a path.</summary>
		public static void InitState(int seed) { sRandom = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : sRandom.Next(min, max); }
	}

	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch sClock = System.Diagnostics.Stopwatch.StartNew();
		static double sTime;
		/// <summary>
		/// Time.time moves only when the engine calls Advance, one frame of 1/targetFrameRate
		/// seconds (1/30 when unset), and deltaTime is that fixed length, whereas in Unity both
		/// follow real elapsed time.
		/// </summary>
		public static float time { get { return (float)sTime; } }
		public static float deltaTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }
		public static float realtimeSinceStartup { get { return (float)sClock.Elapsed.TotalSeconds; } }
		internal static void Advance() { sTime += 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); }
		internal static void Reset() { sTime = 0; }
		/// <summary>Whether a moment set as Time.time + seconds has come: within half a frame counts, so float rounding costs no frame.</summary>
		internal static bool Reached(float moment) { return sTime + deltaTime / 2 >= moment; }
	}

	public static class Debug
	{
		/// <summary>Everything logged, for the start to print and tests to read.</summary>
		public static event Action<string> Logged;
		static void Write(string text) { if (Logged != null) Logged(text); else Console.WriteLine(text); }
		public static void Log(object message) { Write("" + message); }
		public static void LogWarning(object message) { Write("[warning] " + message); }
		public static void LogError(object message) { Write("[error] " + message); }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static bool sBack, sWasBack, sMouse;
		/// <summary>The phone's Back key, held for one frame; pressed again in the next frame, it is still held.</summary>
		public static void PressBack() { sBack = true; }
		/// <summary>The pointer held down (or released).</summary>
		public static void HoldPointer(bool down) { sMouse = down; }
		/// <summary>
		/// Only Escape, set by PressBack, is ever held here, and only mouse button 0 below, whereas
		/// Unity reads the real keys and buttons.
		/// </summary>
		public static bool GetKey(KeyCode key) { return key == KeyCode.Escape && sBack; }
		/// <summary>Only in the first frame that the key is held.</summary>
		public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !sWasBack; }
		public static bool GetMouseButton(int button) { return button == 0 && sMouse; }
		internal static void EndFrame() { sWasBack = sBack; sBack = false; }
		internal static void Reset() { sBack = sWasBack = sMouse = false; }
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Fixed to Android and a local network here, whereas Unity reports the real platform and
		/// connection.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		/// <summary>GAME_DATA, else a folder in the output.</summary>
		internal static string dataRoot
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("GAME_DATA");
				if (string.IsNullOrEmpty(root)) root = Path.Combine(AppContext.BaseDirectory, "gamedata");
				return root;
			}
		}

		/// <summary>Four folders deep under GAME_DATA, as on the phone, so "../../../../DCIM" lands in GAME_DATA.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(dataRoot, "Android", "data", "app", "files");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// Prints the URL instead of opening it as Unity would.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[open] " + url); }
		public static void Quit() { Console.WriteLine("[quit]"); PlayerPrefs.Save(); Engine.Quitting = true; }

		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(persistentDataPath, filename);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// The file is a blank PNG at the screen size, not a picture of the screen as Unity
			// takes.
			File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 720 by 1280 screen, whereas Unity gives the device's real size.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
	}

	/// <summary>Saved prefs, kept in GAME_DATA/playerprefs.json and written at the end of each frame that changed them.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> sData;
		static bool sDirty;
		static string FilePath { get { return Path.Combine(Application.dataRoot, "playerprefs.json"); } }

		static Dictionary<string, string> Data
		{
			get
			{
				if (sData == null)
					sData = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return sData;
			}
		}

		public static void Reload() { sData = null; sDirty = false; }
		public static int GetInt(string key, int defaultValue) { return Data.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static string GetString(string key, string defaultValue) { return Data.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void SetString(string key, string value)
		{
			if (Data.TryGetValue(key, out string old) && old == value) return;
			Data[key] = value;
			sDirty = true;
		}

		public static void Save()
		{
			if (!sDirty) return;
			Directory.CreateDirectory(Application.dataRoot);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(sData));
			sDirty = false;
		}
	}
}
