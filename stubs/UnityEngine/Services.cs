// Stand-in for the Unity engine: not Unity. Application, input, time, screen, prefs, physics queries, GUI and logs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName;
		internal static string pending;
		internal static bool quitting;

		//A fine frame
		public static void LoadLevel(string name) { pending = name; }
		public static void Quit() { quitting = true; }
	}

	public enum KeyCode { Escape, Q }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	//Lo stato lo mette l'host prima di ogni frame
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static bool mouseWasHeld, mouseDown, mouseUp;
		static HashSet<KeyCode> keysWereHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		/// <summary>
		/// Only button 0 ever reports a press, whereas Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void NextFrame()
		{
			mouseDown = mouseHeld && !mouseWasHeld;
			mouseUp = !mouseHeld && mouseWasHeld;
			mouseWasHeld = mouseHeld;
			keysDown = new HashSet<KeyCode>(keysHeld.Except(keysWereHeld));
			keysWereHeld = new HashSet<KeyCode>(keysHeld);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	//Key=value in PlayerPrefs.txt, nella cartella di lavoro
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				return prefs ??= File.Exists(path)
					? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>();
			}
		}

		public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return Prefs.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		/// <summary>
		/// Only this call writes the file, whereas Unity also writes preferences to disk when the
		/// application quits.
		/// </summary>
		public static void Save() { File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value)); }
		public static void DeleteAll() { prefs = new Dictionary<string, string>(); }
	}

	public static class Physics
	{
		//Il box più vicino colpito dal raggio
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float nearest = maxDistance;
			foreach (Collider c in Engine.Components().OfType<Collider>().Where(c => c.enabled))
			{
				float d = c.Hit(ray);
				if (d <= nearest && d < float.PositiveInfinity) { nearest = d; hit.collider = c; }
			}
			return hit.collider != null;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;

		//Coordinate GUI: y dall'alto dello schermo
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			bool inside = x >= Math.Min(position.x, position.x + position.width) && x <= Math.Max(position.x, position.x + position.width)
				&& y >= Math.Min(position.y, position.y + position.height) && y <= Math.Max(position.y, position.y + position.height);
			if (!Input.mouseHeld || !inside) return value;
			return leftValue + (rightValue - leftValue) * Mathf.Clamp01((x - position.x) / position.width);
		}
	}

	public class HideInInspector : Attribute { }

	//Disegno dell'editor: qui non fa nulla
	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
