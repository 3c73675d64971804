/*
 * Taps on a wall carrying BloorMaker spawn paint blobs from a registered prefab, and the tests
 * check the blobs' positions, draw order, the cap on how many are kept, and the sponge that wipes
 * them. The Wall helper builds the whole scene and must run before any tap, because taps only land
 * where its wall is. Blobs are read back through paint.Bloors, oldest first, and compared by their
 * material renderQueue.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PaintTest : Touching
{
	/// <summary>
	/// The orthographic camera at z = -10 looks straight at a 20 × 20 wall, so every screen point
	/// built from a world position in that range hits the wall. The blob is registered by name, and
	/// its spawned copies are later counted as "blob(Clone)".
	/// </summary>
	static BloorMaker Wall(params AudioClip[] clips)
	{
		Camera cam = MainCamera();
		cam.orthographic = true;
		cam.transform.position = new Vector3(0, 0, -10);
		GameObject wall = Box("wall", 0, 0, 0);
		wall.transform.localScale = new Vector3(20, 20, 1);
		wall.AddComponent<AudioSource>();
		var blob = new GameObject("blob");
		blob.AddComponent<Renderer>();
		Player.Register("blob", blob);
		var paint = wall.AddComponent<BloorMaker>();
		paint.prefab = blob;
		paint.audioClips = clips;
		Player.Frame(Frame);
		return paint;
	}

	static int Queue(GameObject g)
	{
		return g.GetComponent<Renderer>().material.renderQueue;
	}

	[Fact]
	public void EachTouchDropsABlobWithASoundTheNewestOnTop()
	{
		AudioClip[] clips = { Player.MakeAudioClip("splash", 1), Player.MakeAudioClip("splat", 1) };
		BloorMaker paint = Wall(clips);
		Tap(ScreenPoint(new Vector3(1, 2, 0)));
		Tap(ScreenPoint(new Vector3(-1, 0, 0)));
		Assert.Equal(2, paint.Bloors.Count);
		At(1, 2, paint.Bloors[0]);
		Assert.True(Queue(paint.Bloors[1]) > Queue(paint.Bloors[0]));
		AudioSource sound = paint.GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		Assert.Contains(sound.clip, clips);
	}

	[Fact]
	public void TheTwelfthBlobReplacesTheOldestAndTheQueuesAreRenumbered()
	{
		BloorMaker paint = Wall(Player.MakeAudioClip("splash", 1));
		// The taps fall at x = -3, -2.5 … 2.5. Only 11 blobs are kept, so the first one at -3 is
		// dropped and the oldest left is at -2.5. The 11 queues are expected to run from 3100 to
		// 3110.
		for (int i = 0; i < 12; i++) Tap(ScreenPoint(new Vector3(i * 0.5f - 3, 0, 0)));
		Assert.Equal(11, Player.Objects().Count(g => g.name == "blob(Clone)"));
		Assert.Equal(11, paint.Bloors.Count);
		At(-2.5f, 0, paint.Bloors[0]);
		Assert.Equal(Enumerable.Range(3100, 11), paint.Bloors.Select(Queue));
	}

	[Fact]
	public void TheHeldSpongeWipesTheBlobsItPassesUntilItsMoveIsOver()
	{
		BloorMaker paint = Wall(Player.MakeAudioClip("splash", 1));
		GameObject sponge = Box("sponge", -2, 0, -1.6f);
		sponge.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		Sound(sponge, "rub");
		Animated(sponge, "dr").AddClip(Player.MakeAnimationClip("move", 0.5f), "move");
		var wipe = sponge.AddComponent<L23_AnimateWhileTouchDown>();
		wipe.bm = paint;
		wipe.AnimateSecond = true;
		var drag = sponge.AddComponent<L23_TouchAndDrag>();
		drag.MaxLeft = drag.MaxHeight = 5;
		drag.MaxRight = drag.MinHeight = -5;
		Tap(ScreenPoint(new Vector3(0, 0, 0)));
		Tap(ScreenPoint(new Vector3(0, 2, 0)));
		GameObject passed = paint.Bloors[0], aside = paint.Bloors[1];
		// The sponge is dragged from x = -2 to x = 1 in steps of 0.2 along y = 0. It crosses the
		// blob at (0, 0) but misses the one at (0, 2).
		Drag(Enumerable.Range(0, 16).Select(i => new Vector3(i * 0.2f - 2, 0, -1.6f)).ToArray());
		Lift();
		// The test compares with == against null, so it passes once Unity has destroyed the wiped
		// blob.
		Assert.True(passed == null);
		Run(1);
		// Running for 1 s first lets the sponge's 0.5 s move end. After that the sponge no longer
		// wipes, so this new blob stays, and the untouched blob is now the oldest.
		Tap(ScreenPoint(new Vector3(1.2f, 0, 0)));
		Run(0.5f);
		Assert.Equal(2, paint.Bloors.Count);
		Assert.Same(aside, paint.Bloors[0]);
	}
}
