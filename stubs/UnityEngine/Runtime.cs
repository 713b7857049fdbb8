// Stand-in for Unity's runtime services: Time, Screen, Input (keys, axes, touches), Application, Debug
// and PlayerPrefs. Part of the UnityEngine stand-in (see Object.cs): the host feeds input and sets the
// platform through Engine; PlayerPrefs are kept in a file once the host names one, so that the game
// remembers between starts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.s_Time; } }
	}

	public static class Screen
	{
		public static int width = 600;
		public static int height = 1024;
	}

	public enum KeyCode
	{
		None,
		Escape,
		Space,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
		X,
		Z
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
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
		internal static Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		internal static List<Touch> s_Touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key)
		{
			return s_Down.Contains(key);
		}

		public static bool GetKey(KeyCode key)
		{
			return s_Held.Contains(key) || s_Pressed.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return s_Axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static int touchCount
		{
			get { return s_Touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		WindowsPlayer,
		OSXPlayer,
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		internal static List<string> s_OpenedURLs = new List<string>();

		public static RuntimePlatform platform { get; internal set; }

		public static void OpenURL(string url)
		{
			s_OpenedURLs.Add(url);
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Write("Log", message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning", message);
		}

		public static void LogError(object message)
		{
			Write("Error", message);
		}

		/// <summary>Pauses the editor in Unity; there is no editor here, so it is only logged.</summary>
		public static void Break()
		{
			Write("Break", "Debug.Break");
		}

		private static void Write(string level, object message)
		{
			if (Engine.Log != null)
			{
				Engine.Log.WriteLine("[" + level + "] " + message);
			}
		}
	}

	/// <summary>Unity's saved settings: values by key, written to the host's file on Save().</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> s_Values = new Dictionary<string, string>();
		internal static string s_File;

		internal static void Load(string file)
		{
			s_File = file;
			s_Values = new Dictionary<string, string>();
			if (file != null && File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0)
					{
						s_Values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				}
			}
		}

		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			string text;
			return s_Values.TryGetValue(key, out text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			float value;
			string text;
			return s_Values.TryGetValue(key, out text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			string text;
			return s_Values.TryGetValue(key, out text) ? text : defaultValue;
		}

		public static void SetInt(string key, int value) { s_Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { s_Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { s_Values[key] = value; }

		public static void DeleteAll()
		{
			s_Values.Clear();
		}

		public static void Save()
		{
			if (s_File != null)
			{
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, string> pair in s_Values)
				{
					lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(pair.Value));
				}
				File.WriteAllLines(s_File, lines);
			}
		}
	}
}
