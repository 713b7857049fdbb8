// The UnityEngine stand-in's own API for the host (example/ and the tests), in place of the Unity player:
// it steps frames (Start before the first Update of each active behaviour, then Update, LateUpdate, then the
// coroutines that are due), feeds input for the next frame, sets the platform and the PlayerPrefs file.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static double s_Time;

		/// <summary>Where Debug writes; null keeps it quiet.</summary>
		public static TextWriter Log = System.Console.Error;

		/// <summary>Set by Application.Quit().</summary>
		public static bool QuitRequested;

		public static int FrameCount { get; private set; }

		/// <summary>Every live object of the scene, in the order it was made.</summary>
		public static IList<GameObject> Objects
		{
			get { return s_Objects.AsReadOnly(); }
		}

		/// <summary>Every address handed to Application.OpenURL, in order.</summary>
		public static IList<string> OpenedURLs
		{
			get { return Application.s_OpenedURLs.AsReadOnly(); }
		}

		/// <summary>
		/// Takes an object (and its children) out of the scene to serve as a prefab, as a Unity asset is:
		/// nothing finds or updates it, and Instantiate copies it into the scene.
		/// </summary>
		public static GameObject MakePrefab(GameObject gameObject)
		{
			gameObject.LeaveScene(false);
			return gameObject;
		}

		/// <summary>The direct children of an object, in order.</summary>
		public static List<GameObject> ChildrenOf(GameObject gameObject)
		{
			return gameObject.transform.m_Children.ConvertAll(child => child.gameObject);
		}

		public static void SetPlatform(RuntimePlatform platform)
		{
			Application.platform = platform;
		}

		/// <summary>Keeps PlayerPrefs in this file (read now, written on Save); null keeps them in memory only.</summary>
		public static void UsePlayerPrefsFile(string file)
		{
			PlayerPrefs.Load(file);
		}

		/// <summary>The key goes down in the next frame and is held for that frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.s_Down.Add(key);
			Input.s_Pressed.Add(key);
		}

		/// <summary>Holds a key from the next frame on (down in the first of them), or lets it go.</summary>
		public static void HoldKey(KeyCode key, bool held)
		{
			if (held && !Input.s_Held.Contains(key))
			{
				Input.s_Down.Add(key);
			}
			if (held)
			{
				Input.s_Held.Add(key);
			}
			else
			{
				Input.s_Held.Remove(key);
			}
		}

		public static void SetAxis(string axisName, float value)
		{
			Input.s_Axes[axisName] = value;
		}

		/// <summary>A touch seen in the next frame, at a screen position (origin bottom left).</summary>
		public static void AddTouch(Vector2 position, TouchPhase phase)
		{
			Touch touch = new Touch();
			touch.position = position;
			touch.phase = phase;
			Input.s_Touches.Add(touch);
		}

		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Step(float dt)
		{
			FrameCount++;
			s_Time += dt;
			Time.deltaTime = dt;
			MonoBehaviour[] behaviours = s_Behaviours.ToArray();

			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.m_Started && behaviour.isActiveAndEnabled)
				{
					behaviour.m_Started = true;
					behaviour.Call("Start");
				}
			}
			Call(behaviours, "Update");
			Call(behaviours, "LateUpdate");

			foreach (Coroutine coroutine in s_Coroutines.ToArray())
			{
				if (coroutine.IsOwnerGone)
				{
					s_Coroutines.Remove(coroutine);
				}
				else if (coroutine.IsDue)
				{
					coroutine.Advance();
				}
			}

			s_Behaviours.RemoveAll(behaviour => behaviour.m_Destroyed);
			Input.s_Down.Clear();
			Input.s_Pressed.Clear();
			Input.s_Touches.Clear();
		}

		private static void Call(MonoBehaviour[] behaviours, string methodName)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.m_Started && behaviour.isActiveAndEnabled)
				{
					behaviour.Call(methodName);
				}
			}
		}
	}
}
