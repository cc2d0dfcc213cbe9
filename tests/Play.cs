using System;
using System.IO;
using System.Linq;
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

	protected void Start (bool ads = true) { Host.Start (prefs, ads); }

	/// <summary>
	/// Starts the game and waits for the home screen.
	/// </summary>
	protected void Home (bool ads = true)
	{
		Start (ads);
		Run ("wait 10");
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

	protected static string Text (string name) { return GameObject.Find (name).GetComponent<TextMesh> ().text; }

	public void Dispose () { File.Delete (prefs); }
}
