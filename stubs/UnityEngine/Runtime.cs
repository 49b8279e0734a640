// Stand-in for the Unity engine: time, input, screen, application, log and saved preferences.
// The host (EngineHost) steps the time and feeds the input.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, fixedNow, realNow;
		internal static float delta;

		/// <summary>Scaled time; it stands still while timeScale is 0.</summary>
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return delta; } }
		public static float realtimeSinceStartup { get { return (float)realNow; } }
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>What the host fed for this frame; a click or a touch lasts one frame.</summary>
	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<Touch> touches = new List<Touch>();
		internal static bool mouseUp, reset;
		internal static Vector3 mouse, tilt;

		public static Vector3 mousePosition { get { return mouse; } }
		public static Vector3 acceleration { get { return tilt; } }
		public static int touchCount { get { return reset ? 0 : touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp && !reset; }

		public static float GetAxis(string axisName)
		{
			float value;
			return !reset && axes.TryGetValue(axisName, out value) ? value : 0;
		}

		/// <summary>Clears the axes, the mouse release and the touches for the rest of the frame.</summary>
		public static void ResetInputAxes() { reset = true; }

		internal static void EndFrame()
		{
			reset = mouseUp = false;
			touches.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get { return 480; } }
		public static int height { get { return 320; } }
	}

	public static class Application
	{
		/// <summary>The scene changes at the end of the frame, through the builder the host registered.</summary>
		public static void LoadLevel(string name)
		{
			EngineHost.Output("LoadLevel " + name);
			EngineHost.pendingScene = name;
		}

		public static void Quit()
		{
			EngineHost.Output("Quit");
			EngineHost.QuitRequested = true;
		}

		public static void OpenURL(string url) { EngineHost.Output("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Output(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>Kept in memory, and in a key=value text file when the host names one, written on each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		internal static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (string line in File.ReadAllLines(path).Where(l => l.Contains("=")))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			Save();
		}

		static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
		}

		public static int GetInt(string key)
		{
			string text;
			int value;
			return values.TryGetValue(key, out text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void DeleteKey(string key)
		{
			values.Remove(key);
			Save();
		}
	}
}
