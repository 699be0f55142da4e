// A plain stand-in for the Unity engine: the device, clock, level loading and saved preferences.
// The host sets the input and screen; loads, web pages and quitting are only recorded.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		/// <summary>Screen pixels, y up from the bottom.</summary>
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> keysDown = new HashSet<string>();

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public class AsyncOperation
	{
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string openedURL;
		public static bool quitRequested;
		internal static bool loading;

		public static bool isPlaying { get { return true; } }

		/// <summary>Records the level; the scene is dropped at the end of the frame for the host to build it.</summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loading = true;
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return new AsyncOperation();
		}

		public static void OpenURL(string url) { openedURL = url; }

		public static void Quit() { quitRequested = true; }
	}

	/// <summary>Whole-number preferences, read on first use from a key=value file and written by Save.</summary>
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt"; // in the working folder
		static Dictionary<string, int> values;

		/// <summary>The file; setting it drops what was read, so the next call reads the new file.</summary>
		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, int> Values
		{
			get
			{
				if(values == null)
				{
					values = new Dictionary<string, int>();
					if(File.Exists(file))
					{
						foreach(string line in File.ReadAllLines(file))
						{
							string[] pair = line.Split('=');
							if(pair.Length == 2 && int.TryParse(pair[1], out int value)) values[pair[0]] = value;
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value)); }
	}
}
