/*
 * Taps the home screen's rate, more-games and share buttons and checks the store links or share
 * text the game prints, caught by swapping standard output while the taps run.
 */
using System;
using System.IO;
using Xunit;

public class HomeButtonsTests : Play
{
	/// <summary>
	/// What the game prints while the lines run (OpenURL and Debug.Log go to standard output).
	/// </summary>
	static string Printed (params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		// The finally puts the real console back even when a tap's assertion fails, so later tests
		// print normally.
		try {
			foreach (string line in lines)
				Assert.True (Host.Execute (line, TextWriter.Null), line);
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	[Fact]
	public void RateAndMoreGamesOpenTheStorePages ()
	{
		Home ();
		Assert.StartsWith ("OpenURL market://details?id=", Printed ("tap -2.7 -2.12"));
		Assert.Contains ("OpenURL " + Constants.MORE_GAMES_URL_ANDROID, Printed ("tap 1.8 -2.12"));
	}

	[Fact]
	public void ShareLogsTheGamesText ()
	{
		Home ();
		Assert.Contains ("The fate of your planet lies in your hands.", Printed ("tap 0.6 -2.12"));
	}
}
