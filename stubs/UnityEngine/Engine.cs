// Stand-in for Unity's engine services (UnityEngine): Application, PlayerPrefs, Resources, Time, Debug, Input, Screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "E_LA_VAI");

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Host.SceneName(loadedLevel); } }

		// Tests and the host may point it elsewhere; PlayerPrefs then read that folder's file.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; PlayerPrefs.Reload(); }
		}

		public static void LoadLevel(int index) { Host.RequestLoad(index); }
		public static void LoadLevel(string name)
		{
			int index = Host.SceneIndex(name);
			if (index < 0) Host.Error("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else Host.RequestLoad(index);
		}
		/// <summary>
		/// The load is requested at once, and the returned AsyncOperation is empty, with none of
		/// Unity's progress or isDone.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation(); }
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public class AsyncOperation { }

	// Kept in a plain key=value file in persistentDataPath, written on each set.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Only int prefs exist here; Unity's PlayerPrefs also keeps floats and strings.
		/// </summary>
		static Dictionary<string, int> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Reload() { values = null; }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
							values[line.Substring(0, line.IndexOf('='))] = int.Parse(line.Substring(line.IndexOf('=') + 1));
				}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>
	/// Unlike Unity's Resources.Load, which gives null for a path with no asset, Load here never
	/// returns null.
	/// </summary>
	public static class Resources
	{
		// A prefab the host registered under that path; anything else is art missing here: a blank texture.
		public static Object Load(string path) { return Host.Resource(path); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static bool held, down, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		// Set by the host before a frame: the pointer (y up, as Unity gives it) and the left button's state.
		public static void SetMouse(Vector3 position, bool buttonHeld)
		{
			mousePosition = position;
			down = buttonHeld && !held;
			up = !buttonHeld && held;
			held = buttonHeld;
		}

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		internal static void EndFrame() { down = up = false; keysDown.Clear(); }
		internal static void Clear() { held = false; EndFrame(); mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		public static int width = 710;
		public static int height = 400;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
