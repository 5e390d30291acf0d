// Stand-in for Unity's value types and static services (Vector2/3, Quaternion, Color, Rect, Ray, Mathf, Random,
// Time, Input, Screen, Application, PlayerPrefs, Debug, attributes). Plain values; no rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		/// <summary>
		/// Exact comparison here, whereas Unity's Vector2 == treats vectors closer than about 1e-5
		/// as equal, as Vector3 does below.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector2 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { var m = magnitude; return m > 1e-5f ? this / m : zero; } }
		/// <summary>
		/// Any index other than 0 or 1 reads and writes z here, whereas Unity throws
		/// IndexOutOfRangeException for an index beyond 2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		Vector3 euler;
		/// <summary>
		/// x, y, z and w never leave their identity values; the rotation lives only in the stored
		/// Euler angles, and eulerAngles returns them exactly as set instead of Unity's values
		/// normalized to 0..360.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
		public static Quaternion Euler(Vector3 e) { return new Quaternion { w = 1, euler = e }; }
		public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
		public Vector3 eulerAngles { get { return euler; } set { euler = value; } }
		/// <summary>Rotates v as Unity's Euler angles do: around z, then x, then y.</summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float r = Mathf.Deg2Rad, cz = Mathf.Cos(q.euler.z * r), sz = Mathf.Sin(q.euler.z * r), cx = Mathf.Cos(q.euler.x * r), sx = Mathf.Sin(q.euler.x * r), cy = Mathf.Cos(q.euler.y * r), sy = Mathf.Sin(q.euler.y * r);
			v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
			v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
			return new Vector3(v.x * cy + v.z * sy, v.y, -v.x * sy + v.z * cy);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color Lerp(Color a, Color b, float t) { t = Mathf.Clamp01(t); return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t); }
		public static Color operator *(Color c, float d) { return new Color(c.r * d, c.g * d, c.b * d, c.a * d); }
		public static Color operator *(Color c, Color d) { return new Color(c.r * d.r, c.g * d.g, c.b * d.b, c.a * d.a); }
		public static Color operator +(Color c, Color d) { return new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a); }
		public static Color operator -(Color c, Color d) { return new Color(c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a); }
		public static bool operator ==(Color c, Color d) { return c.r == d.r && c.g == d.g && c.b == d.b && c.a == d.a; }
		public static bool operator !=(Color c, Color d) { return !(c == d); }
		public override bool Equals(object o) { return o is Color c && c == this; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() << 2 ^ b.GetHashCode() >> 2 ^ a.GetHashCode() >> 1; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color32(Color c) { return new Color32((byte)Mathf.Round(Mathf.Clamp01(c.r) * 255), (byte)Mathf.Round(Mathf.Clamp01(c.g) * 255), (byte)Mathf.Round(Mathf.Clamp01(c.b) * 255), (byte)Mathf.Round(Mathf.Clamp01(c.a) * 255)); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public bool Contains(Vector3 p) { return Contains(new Vector2(p.x, p.y)); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int f) { return Math.Abs(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Clamp(float v, float a, float b) { return v < a ? a : v > b ? b : v; }
		public static int Clamp(int v, int a, int b) { return v < a ? a : v > b ? b : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float LerpAngle(float a, float b, float t)
		{
			float d = Repeat(b - a, 360);
			if (d > 180) d -= 360;
			return a + d * Clamp01(t);
		}
		public static float Repeat(float t, float length) { return Clamp(t - Floor(t / length) * length, 0, length); }
		public static float PingPong(float t, float length) { t = Repeat(t, length * 2); return length - Math.Abs(t - length); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// Never returns max, since NextDouble is below 1, while Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime, time, unscaledTime;
		public static float timeScale = 1f;
		public static int frameCount;
		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
			unscaledTime += dt;
		}
	}

	public enum KeyCode { None, Escape, LeftAlt, LeftControl, RightControl }

	/// <summary>Input: the start sets the mouse and the held buttons/keys; Down/Up are the changes of a frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<int> buttonsHeld = new HashSet<int>();
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static HashSet<int> buttonsBefore = new HashSet<int>();
		static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		static HashSet<int> buttonsNow = new HashSet<int>();
		static HashSet<KeyCode> keysNow = new HashSet<KeyCode>();
		internal static void BeginFrame() { buttonsNow = new HashSet<int>(buttonsHeld); keysNow = new HashSet<KeyCode>(keysHeld); }
		internal static void EndFrame() { buttonsBefore = buttonsNow; keysBefore = keysNow; }
		/// <summary>Runs a UI event as the event system sends it: over the UI, in the frame the mouse button comes up.</summary>
		public static void Released(int b, Action uiEvent)
		{
			var (before, now, overUI) = (buttonsBefore, buttonsNow, EventSystems.EventSystem.pointerOverUI);
			buttonsBefore = new HashSet<int>(now) { b };
			buttonsNow = new HashSet<int>(now.Where(x => x != b));
			EventSystems.EventSystem.pointerOverUI = true;
			try { uiEvent(); }
			finally { buttonsBefore = before; buttonsNow = now; EventSystems.EventSystem.pointerOverUI = overUI; }
		}
		public static bool GetMouseButton(int b) { return buttonsNow.Contains(b); }
		public static bool GetMouseButtonUp(int b) { return !buttonsNow.Contains(b) && buttonsBefore.Contains(b); }
		public static bool GetKey(KeyCode k) { return keysNow.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return keysNow.Contains(k) && !keysBefore.Contains(k); }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool fullScreen = true;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		public static Resolution[] resolutions = new[] { new Resolution { width = 1280, height = 720, refreshRate = 60 }, new Resolution { width = 1600, height = 900, refreshRate = 60 }, new Resolution { width = 1920, height = 1080, refreshRate = 60 } };
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}


	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>The folder of the shipped data (the program's folder).</summary>
		public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
		static string saveDir;
		/// <summary>A writable folder: the environment variable GAME_SAVE_FOLDER or the start's option sets it.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (saveDir == null) saveDir = Environment.GetEnvironmentVariable("GAME_SAVE_FOLDER") ?? Path.Combine(dataPath, "save");
				Directory.CreateDirectory(saveDir);
				return saveDir;
			}
			set { saveDir = value; }
		}
		public static void LoadLevel(string name) { Engine.LoadScene(name); }
		/// <summary>
		/// The index is ignored and the current scene reloads, whereas Unity loads the scene at
		/// that build index.
		/// </summary>
		public static void LoadLevel(int i) { Engine.LoadScene(Engine.loadedScene); }
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>PlayerPrefs kept in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (var l in File.ReadAllLines(FilePath)) { int i = l.IndexOf('\t'); if (i > 0) values[l.Substring(0, i)] = l.Substring(i + 1); }
			return values;
		}
		public static void Reload() { values = null; }
		/// <summary>
		/// Each set writes the file at once, whereas Unity keeps changes in memory until Save or
		/// quit.
		/// </summary>
		static void Set(string k, string v) { Values()[k] = v; Save(); }
		public static void Save() { File.WriteAllLines(FilePath, Values().Select(kv => kv.Key + "\t" + kv.Value)); }
		public static bool HasKey(string k) { return Values().ContainsKey(k); }
		public static void SetInt(string k, int v) { Set(k, v.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static int GetInt(string k, int d) { return Values().TryGetValue(k, out var v) && int.TryParse(v, out var i) ? i : d; }
	}

	public static class Debug
	{
		public static void Log(object m) { Console.Error.WriteLine(m); }
		public static void LogError(object m) { Console.Error.WriteLine("Error: " + m); }
	}

	public static class RenderSettings
	{
		public static Color fogColor;
	}

}
