// Stand-in for the Unity engine's player loop, levels, time, prefs and log: not the engine, only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	//The host's side: levels, frames and clicks
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(string name, Action build)> levels = new List<(string, Action)> ();
		static readonly List<Routine> routines = new List<Routine> ();
		internal static string pending;//Level loaded at the end of the frame
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float resume;
		}

		public static void Reset ()
		{
			objects.Clear ();
			levels.Clear ();
			routines.Clear ();
			pending = null;
		}

		public static void AddLevel (string name, Action build)
		{
			levels.Add ((name, build));
		}

		internal static int LevelIndex (string name)
		{
			return levels.FindIndex (l => l.name == name);
		}

		//The next OnGUI's first control under this screen point is clicked
		public static void Click (float x, float y)
		{
			GUI.click = new Vector3 (x, y, 0);
		}

		//Start, Update, coroutines, OnGUI, then the level load
		public static void Frame ()
		{
			Time.time += Time.deltaTime;
			frame++;
			var live = objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var b in live)
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (var b in live)
				Call (b, "Update");
			foreach (var r in routines.ToList ())
				if (r.frame < frame && Time.time >= r.resume)
					Step (r);
			GUI.drawn.Clear ();
			foreach (var b in live)
				Call (b, "OnGUI");
			GUI.click = null;
			if (pending != null)
				Load ();
		}

		static void Load ()
		{
			var level = levels[LevelIndex (pending)];
			pending = null;
			objects.RemoveAll (g => !g.kept);
			routines.RemoveAll (r => !objects.Contains (r.owner.gameObject));
			Application.loadedLevelName = level.name;
			level.build ();
		}

		//Calls a method found by name, as the engine does; one that returns IEnumerator runs as a coroutine
		internal static bool Call (Component target, string method)
		{
			if (!target.gameObject.activeSelf)
				return false;
			var m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null)
				return false;
			if (m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator steps)
				StartCoroutine ((MonoBehaviour)target, steps);
			return true;
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			if (!r.steps.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			r.frame = frame;
			r.resume = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name)
		{
			if (Engine.LevelIndex (name) < 0)
				Debug.Log ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pending = name;
		}

		public static void LoadLevel (int index)
		{
			LoadLevel (Engine.levels[index].name);
		}

		public static float GetStreamProgressForLevel (string name)
		{
			return Engine.LevelIndex (name) < 0 ? 0 : 1;
		}
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed at one sixtieth of a second in this stub, unlike Unity, where it is
		/// the measured length of the last frame.
		/// </summary>
		public static readonly float deltaTime = 1f / 60;
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is always 1024 by 768 in this stub, while Unity reports the real size of the
		/// window or device screen.
		/// </summary>
		public const int width = 1024;
		public const int height = 768;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public enum AndroidActivityIndicatorStyle { Small }

	//No device here: the activity indicator is not shown
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
		}

		/// <summary>
		/// Does nothing in this stub, whereas Unity shows the native spinner on Android and iOS
		/// devices.
		/// </summary>
		public static void StartActivityIndicator ()
		{
		}
	}

	//Kept in a text file, one "key=value" a line; PLAYERPREFS_FILE names it
	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity keeps prefs in a platform store, such as the registry or a plist, not in this text
		/// file.
		/// </summary>
		static string path => Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Read ()
		{
			var prefs = new Dictionary<string, string> ();
			if (File.Exists (path))
				foreach (var line in File.ReadAllLines (path)) {
					int i = line.IndexOf ('=');
					if (i > 0)
						prefs[line.Substring (0, i).Trim ()] = line.Substring (i + 1).Trim ();
				}
			return prefs;
		}

		static void Set (string key, IFormattable value)
		{
			var prefs = Read ();
			prefs[key] = value.ToString (null, CultureInfo.InvariantCulture);
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static bool HasKey (string key)
		{
			return Read ().ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			return int.TryParse (Read ().GetValueOrDefault (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
		}

		public static float GetFloat (string key)
		{
			return float.TryParse (Read ().GetValueOrDefault (key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value);
		}

		public static void SetFloat (string key, float value)
		{
			Set (key, value);
		}
	}
}
