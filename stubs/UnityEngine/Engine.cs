// Stand-in for the Unity engine (not Unity's code): input, time, screen, application, settings,
// resources, the console and the attributes, as far as the scripts in src/ use them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	/// <summary>One pointer that is both mouse button 0 and the first touch.</summary>
	public static class Input
	{
		static bool held, down, up;
		static Vector2 pointer;
		static TouchPhase phase;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static Vector3 mousePosition { get { return pointer; } }
		public static int touchCount { get { return touches.Length; } }

		/// <summary>The touch is still listed on the frame of its release.</summary>
		public static Touch[] touches
		{
			get { return held || up ? new[] { new Touch { position = pointer, phase = phase } } : new Touch[0]; }
		}

		internal static void Press(Vector2 at) { held = down = true; pointer = at; phase = TouchPhase.Began; }

		internal static void Move(Vector2 to)
		{
			pointer = to;
			if (held && !down) phase = TouchPhase.Moved;
		}

		internal static void Release() { held = false; up = true; phase = TouchPhase.Ended; }

		internal static void EndFrame()
		{
			down = up = false;
			phase = TouchPhase.Stationary;
		}

		internal static void Reset()
		{
			EndFrame();
			held = false;
			pointer = Vector2.zero;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>A player, not the editor.</summary>
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return Player.Platform; } }

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			Player.OpenedURLs.Add(url);
		}

		public static void Quit() { Player.Quitting = true; }
	}

	public static class SystemInfo
	{
		/// <summary>Settable so that the branch without support can run.</summary>
		public static bool supportsRenderTextures { get; set; } = true;
	}

	/// <summary>Kept in a file in the working folder, so that a second run reads what the first saved.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";

		static Dictionary<string, string> Read()
		{
			var prefs = new Dictionary<string, string>();
			if (System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return prefs;
		}

		public static string GetString(string key)
		{
			return Read().TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			var prefs = Read();
			prefs[key] = value;
			System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>The asset the host registered under the path, else null.</summary>
		public static Object Load(string path)
		{
			return Player.resources.TryGetValue(path, out Object asset) ? asset : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class HideInInspector : Attribute { }

	public sealed class ExecuteInEditMode : Attribute { }
}
