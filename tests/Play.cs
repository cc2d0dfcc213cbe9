using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, on an empty scene and a PlayerPrefs file of its own, and
/// plays it through the host's input lines.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly string prefs = Path.GetTempFileName ();

	/// <summary>
	/// A new run of the app: the game's static events also drop the handlers of earlier tests'
	/// scenes (a dialog left open would otherwise answer this test's taps).
	/// </summary>
	protected void Start (bool ads = true)
	{
		foreach (FieldInfo f in typeof(EventManager).GetFields (BindingFlags.Static | BindingFlags.NonPublic))
			if (typeof(Delegate).IsAssignableFrom (f.FieldType))
				f.SetValue (null, null);
		Host.Start (prefs, ads);
	}

	/// <summary>
	/// Starts the game and waits for the home screen.
	/// </summary>
	protected void Home (bool ads = true)
	{
		Start (ads);
		Run ("wait 12");
	}

	protected void Run (params string[] lines)
	{
		foreach (string line in lines)
			Assert.True (Host.Execute (line, TextWriter.Null), line);
	}

	protected static string[] Screen ()
	{
		return Host.Show ().Split ('\n', StringSplitOptions.RemoveEmptyEntries).Select (l => l.Split (' ') [0]).ToArray ();
	}

	/// <summary>
	/// Puts a pooled object at (x, y) and activates it, as the game's spawners do.
	/// </summary>
	protected static GameObject Place (GameObject go, float x, float y)
	{
		go.transform.position = new Vector3 (x, y, 0);
		go.SetActive (true);
		return go;
	}

	protected static string Text (string name) { return GameObject.Find (name).GetComponent<TextMesh> ().text; }

	public void Dispose () { File.Delete (prefs); }
}
