// Stand-in for Unity's global services: Time (frames of simulated time), Input (fed by the start),
// Application (scene loading; OpenURL and CaptureScreenshot are device stand-ins that only log),
// Debug (one line a message on standard output), PlayerPrefs (kept in the file that the GAME_PREFS
// setting names), Screen, GUI (rendering: draws nothing), RenderSettings and the attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete, UpArrow, DownArrow, RightArrow, LeftArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		LeftShift, RightShift, LeftControl, RightControl, Menu, Mouse0, Mouse1
	}

	public static class Time
	{
		internal static double s_Time, s_Unscaled;
		internal static bool s_InFixed;
		static float s_Delta, s_UnscaledDelta;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_Delta; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDelta; } }
		public static float time { get { return (float)s_Time; } }
		public static float unscaledTime { get { return (float)s_Unscaled; } }
		/// <summary>
		/// Counts simulated unscaled frame time, the sum of the dt passed to BeginFrame, not the
		/// wall clock that Unity measures.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }
		/// <summary>
		/// Always equal to time here, because both read the same counter; in Unity this restarts
		/// from zero when a level is loaded.
		/// </summary>
		public static float timeSinceLevelLoad { get { return (float)s_Time; } }
		public static int frameCount { get; private set; }
		internal static void BeginFrame(float dt)
		{
			frameCount++;
			s_UnscaledDelta = dt;
			s_Delta = dt * timeScale;
			s_Time += s_Delta;
			s_Unscaled += dt;
		}
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
		static readonly List<KeyCode> s_Pressed = new List<KeyCode>(), s_Released = new List<KeyCode>();
		public static bool multiTouchEnabled { get; set; }
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		/// <summary>
		/// Every axis reads 0 here, and PressKey does not feed axes; Unity derives axes from the
		/// input settings and devices.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }

		/// <summary>The start's `key`: down on the next frame, up on the frame after.</summary>
		public static void PressKey(KeyCode key) { s_Pressed.Add(key); }
		internal static void BeginFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			foreach (KeyCode k in s_Released) { s_Held.Remove(k); s_Up.Add(k); }
			s_Released.Clear();
			foreach (KeyCode k in s_Pressed) { s_Held.Add(k); s_Down.Add(k); s_Released.Add(k); }
			s_Pressed.Clear();
		}
	}

	public static class Application
	{
		/// <summary>
		/// Fixed to Android, so platform checks always take their Android branch, whatever system
		/// this runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.LoadedScene; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.RequestLoadAsync(levelName); }
		public static void Quit() { Engine.RequestQuit(); }
		// Device stand-ins: no browser and no screen here, so these only log what was asked.
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL(" + url + ")"); }
		public static void CaptureScreenshot(string filename) { Debug.Log("Application.CaptureScreenshot(" + filename + ")"); }
	}

	public static class Debug
	{
		public static TextWriter s_Out = Console.Out;
		public static void Log(object message) { s_Out.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Engine.LogException(exception); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	/// <summary>Kept in the file that the GAME_PREFS setting names (default playerprefs.txt),
	/// one "type key value" line each; read on first use, written on Save and on quit.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;
		static string PathName { get { return Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt"; } }
		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, object>();
				if (File.Exists(PathName))
					foreach (string line in File.ReadAllLines(PathName))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Unescape(p[1]), v = Unescape(p[2]);
						if (p[0] == "int") s_Values[key] = int.Parse(v, CultureInfo.InvariantCulture);
						else if (p[0] == "float") s_Values[key] = float.Parse(v, CultureInfo.InvariantCulture);
						else s_Values[key] = v;
					}
				return s_Values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; b.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else b.Append(s[i]);
			}
			return b.ToString();
		}
		public static void Save()
		{
			var b = new StringBuilder();
			foreach (var kv in Values)
			{
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(PathName, b.ToString());
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here; Unity reports the real window or screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	// Rendering stand-in: immediate-mode GUI draws nothing here.
	public static class GUI
	{
		public static void Box(Rect position, string text) { }
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
