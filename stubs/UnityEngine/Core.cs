/*
 * Stand-in for Unity's Time, Random, Screen, Debug, Application, Input and Touch, the enums the
 * game names, the attributes its scripts carry, and the clipboard (TextEditor, GUIContent,
 * GUIUtility). Logs go to standard output and to Application.logMessageReceived.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, BlackBerryPlayer }
	public enum KeyCode { None, Escape, LeftControl, W }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public delegate void LogCallback(string condition, string stackTrace, LogType type);

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public class NotConvertedAttribute : Attribute { }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>
		/// Advanced only by the frame times the host passes in, unlike Unity, where it follows the
		/// real clock.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		// max excluded
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}

		// max included
		public static float Range(float min, float max)
		{
			return min + (float)(random.Next() / (double)(int.MaxValue - 1)) * (max - min);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }

		internal static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Out.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
			Application.Logged(text, type);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }

		public static event LogCallback logMessageReceived;

		internal static void Logged(string text, LogType type)
		{
			if (logMessageReceived != null)
			{
				// The stack trace passed on is always empty here; Unity passes the call stack.
				logMessageReceived(text, string.Empty, type);
			}
		}

		public static void LoadLevel(int index) { Host.RequestLoad(index); }
		public static void LoadLevel(string name) { Host.RequestLoad(name); }

		/// <summary>
		/// Only logs the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void ExternalEval(string script) { Debug.Log("ExternalEval " + script); }
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool mouseDown;
		internal static bool mouseUp;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Vector3 mousePosition { get; internal set; }

		// The host holds a key down for one frame, so it is pressed and held in that frame.
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// Only the left button (0) is ever reported; buttons 1 and 2, which Unity reports, always
		/// give false here.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Kept in memory only, unlike Unity, which reads and writes the system clipboard.
		/// </summary>
		public static string systemCopyBuffer { get; set; }
	}

	public class TextEditor
	{
		public GUIContent content = new GUIContent(string.Empty);
		protected bool selected;

		public void SelectAll() { selected = true; }

		public void Copy()
		{
			if (selected)
			{
				GUIUtility.systemCopyBuffer = content.text;
				Debug.Log("Copied to clipboard:\n" + content.text);
			}
		}
	}
}

namespace UnityEngine.UI
{
	// Unity's UI namespace, which the scripts name but don't use.
	static class UINamespace { }
}
