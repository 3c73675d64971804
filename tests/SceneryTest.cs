/*
 * Checks scenery scripts that act on their own, without taps: drifting clouds, cloud particle
 * alpha, a texture flip-book, start-up setting scripts, and a screen that needs render textures.
 * Each test builds bare GameObjects, adds the script, then runs frames and reads the resulting
 * transform, colour, texture or active state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneryTest : Book
{
	/// <summary>
	/// Places one cloud at local x under the group's transform. The group's direction is what the
	/// clouds are expected to follow.
	/// </summary>
	static CloudController Cloud(Transform group, float x)
	{
		var g = new GameObject("cloud");
		g.transform.parent = group;
		g.transform.localPosition = new Vector3(x, 0, 0);
		return g.AddComponent<CloudController>();
	}

	[Fact]
	public void CloudsDriftTheGroupsWayAndWrapAtTheLimit()
	{
		var group = new GameObject("clouds").AddComponent<CloudGroupController>();
		group.dir = -1;
		group.isRandom = false;
		// Both clouds start just inside -2 while the group drifts toward negative x. After two
		// frames both are expected to have wrapped to between 1.99 and 2, whether or not random
		// motion is on.
		CloudController first = Cloud(group.transform, -1.999f), second = Cloud(group.transform, -1.999f);
		first.hasRandomMotion = false;
		Player.Frame(Frame);
		Player.Frame(Frame);
		Assert.InRange(first.transform.localPosition.x, 1.99f, 2);
		Assert.InRange(second.transform.localPosition.x, 1.99f, 2);
	}

	[Fact]
	public void CloudParticlesAreBornFaintAfterThreeSeconds()
	{
		var mist = new GameObject("mist");
		ParticleAnimator particles = mist.AddComponent<ParticleAnimator>();
		mist.AddComponent<CloudAlphaCorrector>();
		Run(2.9f);
		// Until 3 s only the alpha of the first colour key stays at 1. After 3 s it becomes 0.04,
		// and the second key keeps its alpha of 1.
		Assert.Equal(1, particles.colorAnimation[0].a);
		Run(0.2f);
		Assert.Equal(0.04f, particles.colorAnimation[0].a);
		Assert.Equal(1, particles.colorAnimation[1].a);
	}

	[Fact]
	public void TheFlipBookShowsTheNextTextureEachBeatAndWrapsAround()
	{
		Texture[] pages = { Player.MakeTexture("0"), Player.MakeTexture("1"), Player.MakeTexture("2") };
		var book = new GameObject("flip");
		Renderer r = book.AddComponent<Renderer>();
		var flip = book.AddComponent<FrameAnimator>();
		flip.TextureList = pages;
		var shown = new List<Texture>();
		flip.FPS = 12;
		for (int i = 0; i < 8; i++)
		{
			Player.Frame(0.05f);
			shown.Add(r.material.mainTexture);
		}
		// Frames are 0.05 s long and the beat is 1/12 s, so the texture changes every second
		// frame. The first frame shows no texture yet. After that the textures go 1, 2, 0, 1,
		// wrapping from the last back to the first.
		Assert.Equal(new[] { null, pages[1], pages[1], pages[2], pages[2], pages[0], pages[0], pages[1] }, shown);
	}

	[Fact]
	public void SetUpScriptsApplyTheirSettingsAtStart()
	{
		var page = new GameObject("page");
		Animation wave = Animated(page, "wave");
		page.AddComponent<SetAnimToLoop>().wMode = WrapMode.Loop;
		Camera cam = page.AddComponent<Camera>();
		page.AddComponent<SetCamAspect>().camAspect = 1.5f;
		Renderer r = page.AddComponent<Renderer>();
		page.AddComponent<SetMaterialQueue>().RenderQueue = 3500;
		GUIText text = page.AddComponent<GUIText>();
		page.AddComponent<TextContainer>().current = "Once upon a time";
		page.AddComponent<mysetRes>();
		Player.Frame(Frame);
		wave.Play();
		Run(2);
		Assert.True(wave.isPlaying);
		Assert.Equal(1.5f, cam.aspect);
		Assert.Equal(3500, r.material.renderQueue);
		Assert.Equal("Once upon a time", text.text);
		// mysetRes is expected to have removed itself once it ran.
		Assert.Null(page.GetComponent<mysetRes>());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheScreenShowsTheCamerasViewOrHidesWithoutSupport(bool support)
	{
		SystemInfo.supportsRenderTextures = support;
		var screen = new GameObject("screen");
		Renderer r = screen.AddComponent<Renderer>();
		GameObject frame = new GameObject("frame"), knob = new GameObject("knob"), tv = new GameObject("tv");
		knob.transform.parent = frame.transform;
		tv.AddComponent<L9_DisableIfNoSupportForRT>();
		Camera cam = new GameObject("tv camera").AddComponent<Camera>();
		var rt = cam.gameObject.AddComponent<RTimeCreateRT>();
		rt.fScreen = screen;
		rt.fGo = new[] { frame };
		Player.Frame(Frame);
		// Every object, the knob child included, is active exactly when render textures are
		// supported. With support the camera renders into a texture that becomes the screen's main
		// texture.
		foreach (GameObject g in new[] { screen, frame, knob, tv }) Assert.Equal(support, g.active);
		Assert.Equal(support, cam.targetTexture != null);
		if (support) Assert.Same(cam.targetTexture, r.material.mainTexture);
	}
}
