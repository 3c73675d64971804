using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in keeps one scene for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, the scripts' statics as at launch and no saved settings;
/// it fails if a script threw, unless the test took the errors itself.
/// </summary>
public abstract class Book : IDisposable
{
	protected const float Frame = 1 / 30f;

	protected Book()
	{
		Relaunch();
		File.Delete("PlayerPrefs.txt");
	}

	/// <summary>The scripts' statics as they are at launch.</summary>
	static readonly (FieldInfo field, object value)[] launch = typeof(LevelLoader).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	/// <summary>An empty scene and the scripts' statics as at launch; saved settings stay.</summary>
	protected static void Relaunch()
	{
		Player.Clear();
		foreach (var (field, value) in launch) field.SetValue(null, value);
	}

	public void Dispose()
	{
		Assert.Empty(Player.Errors);
	}

	protected static Camera MainCamera()
	{
		return new GameObject("Main Camera").AddComponent<Camera>();
	}

	/// <summary>An object with a box collider.</summary>
	protected static GameObject Box(string name, float x, float y, float z = 10)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.AddComponent<Collider>();
		return g;
	}

	protected static AudioSource Sound(GameObject g, string clip, float length = 1)
	{
		var source = g.AddComponent<AudioSource>();
		source.clip = Player.MakeAudioClip(clip, length);
		return source;
	}

	protected static Animation Animated(GameObject g, string clip, float length = 1)
	{
		var animation = g.AddComponent<Animation>();
		animation.clip = Player.MakeAnimationClip(clip, length);
		return animation;
	}

	protected static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Player.Frame(Frame);
	}

	/// <summary>Where the main camera shows the point.</summary>
	protected static Vector2 ScreenPoint(Vector3 world)
	{
		return MainScene.ScreenPoint(Camera.main, world);
	}

	protected static void Tap(Vector2 at)
	{
		Program.Drag(at, at);
	}

	protected static void Tap(GameObject g)
	{
		Tap(MainScene.ScreenPoint(g));
	}

	protected static void Tap(string name)
	{
		Tap(GameObject.Find(name));
	}

	/// <summary>The main scene, started on the given page, after the splash.</summary>
	protected static LevelLoader Open(int page = 0)
	{
		MainScene.Build();
		LevelLoader loader = GameObject.Find("LevelLoader").GetComponent<LevelLoader>();
		loader.StartupLevelID = page;
		Run(8.5f);
		return loader;
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
}
