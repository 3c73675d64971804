using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the main scene and runs it in frames of 1/30 s, reading the reader's input
/// from standard input, one command a line: tap NAME, tap X Y, drag X1 Y1 X2 Y2, wait SECONDS, quit.
/// After each command it prints what would be drawn and what plays.
/// </summary>
public static class Program
{
	const float Frame = 1 / 30f;

	public static void Main()
	{
		MainScene.Build();
		Player.Frame(Frame);
		Show("start");
		string line;
		while (!Player.Quitting && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "quit") break;
			bool done;
			try { done = Run(w); } catch (FormatException) { done = false; }
			if (!done) Console.WriteLine("unknown command: " + line);
			else Show(line);
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static bool Run(string[] w)
	{
		string name = string.Join(" ", w.Skip(1));
		if (w[0] == "wait" && w.Length == 2)
			for (int i = (int)Math.Round(Number(w[1]) / Frame); i > 0 && !Player.Quitting; i--) Player.Frame(Frame);
		else if (w[0] == "tap" && (w.Length == 2 || GameObject.Find(name) != null))
		{
			GameObject g = GameObject.Find(name);
			if (g == null) Console.WriteLine("no object " + name);
			else Drag(MainScene.ScreenPoint(g), MainScene.ScreenPoint(g));
		}
		else if (w[0] == "tap" && w.Length == 3) Drag(new Vector2(Number(w[1]), Number(w[2])), new Vector2(Number(w[1]), Number(w[2])));
		else if (w[0] == "drag" && w.Length == 5) Drag(new Vector2(Number(w[1]), Number(w[2])), new Vector2(Number(w[3]), Number(w[4])));
		else return false;
		return true;
	}

	/// <summary>Press, move there over a few frames, release.</summary>
	public static void Drag(Vector2 from, Vector2 to)
	{
		Player.Press(from.x, from.y);
		Player.Frame(Frame);
		if (from != to)
			for (int i = 1; i <= 5; i++)
			{
				Vector2 at = from + (to - from) * (i / 5f);
				Player.Move(at.x, at.y);
				Player.Frame(Frame);
			}
		Player.Release();
		Player.Frame(Frame);
	}

	static bool Shown(GameObject g)
	{
		for (Transform t = g.transform; t != null; t = t.parent)
			if (!t.gameObject.active) return false;
		return true;
	}

	static void Show(string command)
	{
		Console.WriteLine("> " + command + string.Format(CultureInfo.InvariantCulture, "  (t = {0:0.00} s)", Time.time));
		foreach (GameObject g in Player.Objects().Where(Shown))
		{
			var r = g.GetComponent<Renderer>();
			if (r != null && r.enabled)
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  draws {0}: {1}, alpha {2:0.00}", g.name,
					r.material.mainTexture != null ? r.material.mainTexture.name : "-", r.material.color.a));
		}
		foreach (var (texture, alpha) in Player.Drawn)
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  draws on the GUI: {0}, alpha {1:0.00}", texture.name, alpha));
		foreach (GameObject g in Player.Objects().Where(Shown))
		{
			var s = g.GetComponent<AudioSource>();
			if (s != null && s.isPlaying) Console.WriteLine("  plays " + g.name + ": " + s.clip.name);
		}
	}
}
