// Stand-in for the Unity engine's static services (prefs, log, time, input, random, resources,
// screen, immediate GUI, scene loading). Prefs live in memory; the log goes to stderr.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			ints.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine ("Error: " + message);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}

		public static bool GetKeyDown (string name)
		{
			return GetKeyDown (Enum.Parse<KeyCode> (name, true));
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return up.Contains (key);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		// The max is excluded.
		public static int Range (int min, int max)
		{
			return max <= min ? min : random.Next (min, max);
		}
	}

	public static class Resources
	{
		// A Resources/<path>.prefab file beside the program gives a GameObject asset, kept out of the
		// scene; no file gives null.
		public static Object Load (string path, Type systemTypeInstance)
		{
			if (!File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".prefab")))
				return null;
			GameObject asset = new GameObject (Path.GetFileName (path));
			EngineStandIn.objects.Remove (asset);
			return asset;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
	}

	public class GUIStyle
	{
		public int fontSize;

		public GUIStyle ()
		{
		}

		public GUIStyle (GUIStyle other)
		{
			fontSize = other.fontSize;
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle ();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();

		// The text is kept in EngineStandIn.Labels for the host to read.
		public static void Label (Rect position, string text, GUIStyle style)
		{
			EngineStandIn.Labels.Add (text);
		}
	}

	public static class Application
	{
		public static void LoadLevel (string name)
		{
			SceneManagement.SceneManager.LoadScene (name);
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	// The load takes effect at the end of the step; scenes are not written, so it empties the scene.
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			EngineStandIn.sceneToLoad = sceneName;
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { name = EngineStandIn.activeScene };
		}
	}
}
