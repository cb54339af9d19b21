// Stand-in for the Unity engine: time, screen, input, immediate-mode GUI, scene loading, saved
// preferences and logging, as the game's scripts call them. The host sets the input and reads
// what the GUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime => 0.02f;

		/// <summary>Seconds since the game started, across scene loads.</summary>
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width => 1024;
		public static int height => 768;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken = true;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>For the host: keys that go down and touches made in the next frame; the mouse as it is held.</summary>
		public static readonly HashSet<string> keysDown = new HashSet<string>();
		public static Touch[] touches = new Touch[0];
		public static bool mouseButton0;
		public static float mouseX;

		public static bool GetKeyDown(string name) => keysDown.Contains(name);

		public static bool GetMouseButton(int button) => button == 0 && mouseButton0;

		public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : 0;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;

		/// <summary>For the host: each control drawn in the last frame, window contents offset by their window.</summary>
		public static readonly List<(string kind, string text, Rect rect)> controls = new List<(string, string, Rect)>();

		/// <summary>For the host: the text of the button pressed in the next frame, and whether one was drawn.</summary>
		public static string click;
		public static bool clicked;
		private static Rect window;

		private static void Draw(string kind, string text, Rect position) =>
			controls.Add((kind, text, new Rect(position.x + window.x, position.y + window.y, position.width, position.height)));

		public static void Label(Rect position, string text) => Draw("Label", text, position);

		public static void Label(Rect position, Texture image) => Draw("Label", image?.name, position);

		public static void Box(Rect position, string text) => Draw("Box", text, position);

		public static void DrawTexture(Rect position, Texture image) => Draw("Texture", image?.name, position);

		public static bool Button(Rect position, string text)
		{
			Draw("Button", text, position);
			clicked |= text == click;
			return text == click;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw("Window", text, clientRect);
			window = clientRect;
			func(id);
			window = default;
			return clientRect;
		}
	}

	public static class Application
	{
		/// <summary>The scene is swapped at the end of the current frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Report("quit");
		}
	}

	public static class PlayerPrefs
	{
		private static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "playerprefs.txt");
		private static Dictionary<string, int> values;

		/// <summary>For the host: the file that keeps the preferences, one key=value a line.</summary>
		public static string path
		{
			get => file;
			set
			{
				file = value;
				values = null;
			}
		}

		private static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var value) ? value : defaultValue;

		public static void SetInt(string key, int value) => Values[key] = value;

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Report(message?.ToString());
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
	}
}
