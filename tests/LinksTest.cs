/*
 * Checks tap scripts whose effect leaves the book, each recorded by Player: opened addresses in
 * OpenedURLs and a quit in Quitting. It also checks the console output of a debug coroutine.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LinksTest : Book
{
	[Fact]
	public void LinksOpenTheirAddressAndTheQuitObjectQuits()
	{
		MainCamera();
		GameObject store = Box("store", -2, 0), studio = Box("studio", 0, 0), exit = Box("exit", 2, 0);
		var link = store.AddComponent<URLNavigate>();
		link.androidURL = "market://book";
		link.iphoneURL = "itms://book";
		studio.AddComponent<CyclopesClick>();
		exit.AddComponent<TerminateApp>();
		Player.Frame(Frame);
		Tap(store);
		Tap(studio);
		// With the default platform the store opens its androidURL. After switching
		// Player.Platform to iPhone, it opens iphoneURL.
		Assert.Equal(new[] { "market://book", "http://studio.example" }, Player.OpenedURLs);
		Assert.False(Player.Quitting);
		Tap(exit);
		Assert.True(Player.Quitting);

		Player.Platform = RuntimePlatform.IPhonePlayer;
		Tap(store);
		Assert.Equal("itms://book", Player.OpenedURLs.Last());
	}

	[Fact]
	public void TheDebugButtonPrintsElevenTimedSteps()
	{
		new GameObject("debug").AddComponent<coroutineTest>();
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Player.Frame(Frame);
			// Taps 20 pixels in from the top-left corner, in screen coordinates where y grows
			// upward.
			Tap(new Vector2(20, Screen.height - 20));
			Run(1);
		}
		finally
		{
			// The console is restored in finally, so a failing step does not leave later output
			// captured.
			Console.SetOut(console);
		}
		string[] lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(new[] { "TTTTTT", "START", "COROUTINE START WITH STEP 0.5" }, lines.Take(3));
		Assert.Equal("COROUTINE CALL'S NEXT STEP", lines[4]);
		// Each "step " line carries a time. There must be eleven of them, each later than the one
		// before.
		float[] times = lines.Where(l => l.StartsWith("step ")).Select(l => float.Parse(l.Substring(5))).ToArray();
		Assert.Equal(11, times.Length);
		Assert.True(times.Zip(times.Skip(1), (a, b) => a < b).All(later => later));
		Assert.Equal("COROUTINE DONE", lines.Last());
	}
}
