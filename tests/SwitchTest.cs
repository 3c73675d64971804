/*
 * Tests tap switches that change a renderer's texture, turn parts on and off, trigger particle
 * drops in order, or fade foam. Each test taps a box, then checks material textures, colour alpha,
 * active flags or sound state, sometimes after running time forward. Timed switches are sampled
 * just before and just after their deadline.
 */
using UnityEngine;
using Xunit;

public class SwitchTest : Book
{
	[Fact]
	public void TapShowsTheNextTextureWrappingAroundWithItsSound()
	{
		MainCamera();
		GameObject sign = Box("sign", 0, 0);
		Renderer look = sign.AddComponent<Renderer>();
		AudioSource click = Sound(sign, "click");
		Texture2D day = Player.MakeTexture("day"), night = Player.MakeTexture("night");
		var s = sign.AddComponent<Click_Switch_Texture>();
		s.tx = new Texture[] { day, night };
		s.HasAudio = true;
		Run(0.1f);
		// Before any tap the first texture in the list is already shown.
		Assert.Same(day, look.material.mainTexture);

		Tap(sign);
		Assert.Same(night, look.material.mainTexture);
		Assert.True(click.isPlaying);

		Tap(sign);
		Assert.Same(day, look.material.mainTexture);
	}

	[Fact]
	public void SwitchTogglesPartsOrShowsThemForItsTimeLock()
	{
		MainCamera();
		GameObject lamp = Box("lamp", -2, 0), bell = Box("bell", 2, 0);
		GameObject light = new GameObject("light"), ring = new GameObject("ring");
		lamp.AddComponent<ClickSwitchOnOff>().go = new[] { light };
		var s = bell.AddComponent<ClickSwitchOnOff>();
		s.go = new[] { ring };
		s.HasTimeLock = true;
		s.DeltaTime = 1;
		Run(0.1f);
		Assert.False(light.active);
		Assert.False(ring.active);

		Tap(lamp);
		Assert.True(light.active);
		Tap(lamp);
		Assert.False(light.active);

		// With the time lock, one tap shows the ring for DeltaTime (1 s) and then hides it, rather
		// than toggling it.
		Tap(bell);
		Run(0.9f);
		Assert.True(ring.active);
		Run(0.2f);
		Assert.False(ring.active);
	}

	[Fact]
	public void ChangedTextureStaysForTheAnimationsLengthThenComesBack()
	{
		MainCamera();
		GameObject stove = Box("stove", 0, 0), pot = new GameObject("pot");
		Renderer look = pot.AddComponent<Renderer>();
		Texture2D cold = Player.MakeTexture("cold"), hot = Player.MakeTexture("hot");
		var s = stove.AddComponent<ClickSwitchOnOffTexture>();
		s.txCurrent = cold;
		s.txChanged = hot;
		s.GO = pot;
		s.DeltaTime = 0.5f;
		s.Anm = Animated(stove, "boil", 2);
		Run(0.1f);
		Assert.Same(cold, look.material.mainTexture);

		Tap(stove);
		// The hot texture stays until between 2.0 s and 2.2 s. That is the 2 s boil animation's
		// length, not the DeltaTime of 0.5 s.
		Run(1.9f);
		Assert.Same(hot, look.material.mainTexture);
		Run(0.2f);
		Assert.Same(cold, look.material.mainTexture);
	}

	[Fact]
	public void MommyDropsTheFirstThenTheSecondThenNoMore()
	{
		MainCamera();
		GameObject mom = Box("mom", 0, 0);
		var k = new GameObject[4];
		for (int i = 0; i < 4; i++) k[i] = new GameObject("k" + i);
		k[0].AddComponent<ParticleAnimator>();
		k[2].AddComponent<ParticleAnimator>();
		var s = mom.AddComponent<MommyController>();
		s.kPart1 = k[0];
		s.kPart11 = k[1];
		s.kPart2 = k[2];
		s.kPart22 = k[3];
		Run(0.1f);
		Assert.False(k[0].active || k[2].active);

		// Each tap turns on the next particle part and marks it to autodestruct. The parts without
		// a ParticleAnimator are never turned on.
		Tap(mom);
		Assert.True(k[0].active && k[0].GetComponent<ParticleAnimator>().autodestruct);
		Assert.False(k[1].active || k[2].active);

		Tap(mom);
		Assert.True(k[2].active && k[2].GetComponent<ParticleAnimator>().autodestruct);
		Assert.False(k[3].active);

		// Once the second drop is inactive, a third tap starts nothing more.
		k[2].active = false; // the drop is over
		Tap(mom);
		Assert.False(k[2].active);
	}

	[Fact]
	public void FoamVanishesOnATapAndFadesBackInOverASecondIgnoringTapsMeanwhile()
	{
		MainCamera();
		GameObject foam = Box("foam", 0, 0);
		Renderer look = foam.AddComponent<Renderer>();
		Animated(foam, "wobble");
		foam.AddComponent<L9_ClickOnFoam>();
		Run(0.1f);
		Tap(foam);
		Assert.True(look.material.color.a < 0.1f);
		Run(0.5f);
		Tap(foam);
		// The tap at 0.5 s falls during the fade and is ignored, so alpha is still partway up. By
		// 0.9 s after the first tap the foam is fully opaque.
		Assert.InRange(look.material.color.a, 0.5f, 0.8f);
		Run(0.4f);
		Assert.True(look.material.color.a >= 1);
	}
}
