// Stand-in for the Unity engine's services (Time, Input, PlayerPrefs, Resources, Application, Debug,
// GUI, coroutine waits, script attributes) and for Social, the sign-in and leaderboard service: only
// the members the game's scripts call, kept as plain state that Host.cs drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get { return Host.time - Host.levelTime; } }
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool fire;
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		/// <summary>
		/// Only Fire1 is known and reads the fire flag; any other name returns false, where Unity
		/// throws for a button it has not set up.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return fire && buttonName == "Fire1"; }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder: read at first use, written by Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static readonly string path = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
							values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { int value; Values.TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value)); }
		public static void DeleteAll() { Values.Clear(); }
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object found;
			return Host.resources.TryGetValue(path, out found) && systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		internal int level;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static int loadedLevel { get { return Host.loadedLevel; } }
		public static string loadedLevelName { get { return Host.SceneName(Host.loadedLevel); } }

		public static void LoadLevel(int index) { Host.pendingLevel = index; }
		public static void LoadLevel(string name) { Host.pendingLevel = Host.SceneIndex(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Host.pendingAsync = new AsyncOperation { level = index }; }
		/// <summary>
		/// Only logs the address; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("open url: " + url); }
	}

	public static class Debug
	{
		/// <summary>
		/// Always false here; Unity gives true in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public class GUIStyle { }

	public static class GUI
	{
		/// <summary>
		/// Records the text for the host and ignores position and style; Unity draws the label.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Host.labels.Add(text); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class ExecuteInEditMode : Attribute { }
	public class SerializeField : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

	/// <summary>The signed-in local player.</summary>
	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("social: signed in");
			callback(true);
		}
	}

	/// <summary>Keeps the best score per leaderboard and the progress per achievement.</summary>
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.ContainsKey(board) || scores[board] < score) scores[board] = score;
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Social.progress[achievementID] = progress;
			callback(true);
		}

		public static void ShowLeaderboardUI() { Debug.Log("leaderboards:" + string.Concat(scores.Select(p => " " + p.Key + "=" + p.Value))); }
		public static void ShowAchievementsUI() { Debug.Log("achievements:" + string.Concat(progress.Select(p => " " + p.Key + "=" + p.Value + "%"))); }
	}
}
