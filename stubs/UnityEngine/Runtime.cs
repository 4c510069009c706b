// Stand-in for Unity: time, input, IMGUI, screen, application, log, PlayerPrefs (not Unity's code).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static bool inFixed;
		public static float time { get; internal set; }
		public static float fixedDeltaTime => 0.02f;
		/// <summary>
		/// Outside fixed steps this always gives 1/60, whereas Unity gives the measured time of the
		/// frame.
		/// </summary>
		public static float deltaTime => inFixed ? fixedDeltaTime : 1f / 60f;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static Vector2? tap, pending;
		static int clicks, pendingClicks;
		// a touch at a screen point (GUI coordinates, top left 0,0), delivered in the next frame
		public static void Tap(float x, float y, int clickCount)
		{
			pending = new Vector2(x, y);
			pendingClicks = clickCount;
		}
		internal static Event TapEvent() => tap.HasValue
			? new Event { isMouse = true, type = EventType.MouseDown, clickCount = clicks, mousePosition = tap.Value }
			: new Event { type = EventType.Repaint };
		internal static void BeginFrame()
		{
			tap = pending;
			clicks = pendingClicks;
			pending = null;
		}
		internal static void EndFrame() => tap = null;
		public static bool GetMouseButtonDown(int button) => button == 0 && tap.HasValue;
		/// <summary>
		/// Always false here. Unity reports whether the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) => false;
	}

	public enum EventType { MouseDown = 0, Repaint = 7, [Obsolete] mouseDown = 0 }

	public class Event
	{
		public static Event current { get; internal set; }
		public bool isMouse;
		public EventType type;
		public int clickCount;
		public Vector2 mousePosition;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		// what OnGUI drew in the last frame, for the host to show
		internal static readonly List<string> drawn = new List<string>();
		public static bool Button(Rect position, string text)
		{
			drawn.Add("button \"" + text + "\"");
			Event e = Event.current;
			return e != null && e.isMouse && e.type == EventType.MouseDown && position.Contains(e.mousePosition);
		}
		public static void Label(Rect position, string text, GUIStyle style) => drawn.Add("label \"" + text + "\"");
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, where Unity gives the real size of the window or screen.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public enum SystemLanguage { English = 10, Russian = 30, ChineseSimplified = 40 }
	public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;
		public static int targetFrameRate { get; set; }
		/// <summary>
		/// Always LinuxPlayer, and the system language is read from LANG rather than from the
		/// operating system as Unity does.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		// from the setting LANG: ru -> Russian, zh -> ChineseSimplified (as a phone reports it), else English
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("ru") ? SystemLanguage.Russian : lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
			}
		}
		public static void Quit() => Environment.Exit(0);
		[Obsolete] public static void RegisterLogCallback(LogCallback handler) => logCallback = handler;
	}

	public static class Debug
	{
		public static void Log(object message) => Write(message?.ToString(), LogType.Log);
		public static void LogException(Exception e) => Write("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim(), LogType.Exception);
		/// <summary>
		/// These draw nothing, whereas Unity draws the ray or line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		static void Write(string text, LogType type)
		{
			Console.WriteLine(text);
			string stack = string.Join("\n", new System.Diagnostics.StackTrace(2).GetFrames()
				.Select(f => f.GetMethod()).Where(m => m?.DeclaringType != null && m.DeclaringType.Namespace == null)
				.Select(m => m.DeclaringType.Name + ":" + m.Name + "()"));
			Application.logCallback?.Invoke(text, stack, type);
		}
	}

	// ints and floats kept in a file (path from the setting PLAYERPREFS, default playerprefs.txt); a missing key reads 0
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		internal static Dictionary<string, object> All
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(Path))
					foreach (string line in File.ReadAllLines(Path))
					{
						string[] p = line.Split('\t');
						if (p.Length == 3) prefs[p[0]] = p[1] == "i" ? int.Parse(p[2]) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
					}
				return prefs;
			}
		}
		public static int GetInt(string key) => All.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => All.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		static void Set(string key, object value)
		{
			All[key] = value;
			File.WriteAllLines(Path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "f") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}
}
