// Stand-in for Unity's static services: Time, Input, Screen, Resources (blank placeholder assets),
// PlayerPrefs (kept in a file), Debug (standard output) and Application (no browser, quit stops
// the host).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Time
	{
		const float Step = 1f / 60;

		public static float timeScale { get; set; } = 1;

		public static float deltaTime { get { return Step * timeScale; } }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	/// <summary>
	/// The host sets the pointer (screen pixels, origin bottom-left), whether it is pressed, and the
	/// keys released, before a frame.
	/// </summary>
	public class Input
	{
		static Vector3 pointer;
		static bool held, wasHeld, down, up;
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode> (), releasing = new HashSet<KeyCode> ();

		public static Vector3 mousePosition { get { return pointer; } }

		public static bool GetMouseButton (int button) { return button == 0 && held; }

		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }

		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }

		public static bool GetKeyUp (KeyCode key) { return releasing.Contains (key); }

		public static void SetPointer (Vector3 screenPosition, bool pressed)
		{
			pointer = screenPosition;
			held = pressed;
		}

		public static void ReleaseKey (KeyCode key) { released.Add (key); }

		internal static void BeginFrame ()
		{
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
			releasing.Clear ();
			releasing.UnionWith (released);
			released.Clear ();
		}

		internal static void Clear ()
		{
			held = wasHeld = false;
			released.Clear ();
			BeginFrame ();
		}
	}

	public class Screen
	{
		internal const int width = 480;
		internal const int height = 800;

		public static int sleepTimeout { get; set; }
	}

	public class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>
	/// Every path gives a blank placeholder of the asked type, named after the path's last part, the
	/// same object for the same path and type.
	/// </summary>
	public class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object> ();

		/// <summary>
		/// Without a type, what the game keeps in that folder: controllers under Animator/, sprites
		/// elsewhere.
		/// </summary>
		public static Object Load (string path)
		{
			return Load (path, path.StartsWith ("Animator/") ? typeof(RuntimeAnimatorController) : typeof(Sprite));
		}

		public static Object Load (string path, Type systemTypeInstance)
		{
			if (loaded.TryGetValue ((path, systemTypeInstance), out Object asset))
				return asset;
			string name = path.Substring (path.LastIndexOf ('/') + 1);
			if (systemTypeInstance == typeof(GameObject)) {
				GameObject prefab = new GameObject (name, false);
				prefab.components.Add (new SpriteRenderer { gameObject = prefab, sprite = Load<Sprite> (path) });
				prefab.components.Add (new ParticleSystem { gameObject = prefab });
				asset = prefab;
			} else {
				asset = (Object)Activator.CreateInstance (systemTypeInstance, true);
				asset.name = name;
			}
			return loaded [(path, systemTypeInstance)] = asset;
		}

		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof(T)); }

		public static T GetBuiltinResource<T> (string path) where T : Object { return Load<T> (path); }
	}

	/// <summary>
	/// Kept in a text file, one value a line, written at every change.
	/// </summary>
	public class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;

		internal static void Open (string path)
		{
			file = path;
			values.Clear ();
			if (!File.Exists (path))
				return;
			foreach (string line in File.ReadAllLines (path)) {
				string[] parts = line.Split ('\t');
				if (parts.Length == 3)
					values [Unescape (parts [1])] = parts [0] == "int" ? int.Parse (parts [2], CultureInfo.InvariantCulture) : (object)Unescape (parts [2]);
			}
		}

		static void Save ()
		{
			StringBuilder text = new StringBuilder ();
			foreach (var pair in values)
				text.Append (pair.Value is int i ? "int\t" + Escape (pair.Key) + "\t" + i.ToString (CultureInfo.InvariantCulture) : "string\t" + Escape (pair.Key) + "\t" + Escape ((string)pair.Value)).Append ('\n');
			File.WriteAllText (file, text.ToString ());
		}

		static string Escape (string s) { return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n"); }

		static string Unescape (string s)
		{
			StringBuilder text = new StringBuilder ();
			for (int i = 0; i < s.Length; i++)
				if (s [i] == '\\' && i + 1 < s.Length) {
					char c = s [++i];
					text.Append (c == 't' ? '\t' : c == 'n' ? '\n' : c);
				} else {
					text.Append (s [i]);
				}
			return text.ToString ();
		}

		public static int GetInt (string key, int defaultValue) { return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }

		public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string s ? s : ""; }

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			Save ();
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
			Save ();
		}

		public static void DeleteAll ()
		{
			values.Clear ();
			Save ();
		}
	}

	public class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class Application
	{
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		public static void Quit () { Engine.quit = true; }
	}
}
