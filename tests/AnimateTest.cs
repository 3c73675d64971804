/*
 * Each test builds a small scene of boxes carrying animations, sounds or particle emitters,
 * attaches one tap script, wires its public fields and runs a frame before the first tap. It then
 * taps and checks what plays, in which direction and how far along. The Tappable and Emitter
 * helpers build the shared pieces, and MainCamera must come first so taps have a camera to hit.
 * Most clips last one second. Run(1.1f) lets a clip finish, and a time above 0.5 right after a
 * reverse tap shows playback began at the clip's end.
 */
using UnityEngine;
using Xunit;

/// <summary>A tap plays an object's animations, each script by its own rule.</summary>
public class AnimateTest : Book
{
	/// <summary>A box with a one-second animation as the script's anm.</summary>
	static T Tappable<T>(string name, float x, out Animation a) where T : ClickAndPlayAnimation
	{
		GameObject g = Box(name, x, 0);
		a = Animated(g, name);
		var script = g.AddComponent<T>();
		// Only this one animation is registered; tests that need more clips replace the array
		// afterwards, as the men and stairs tests do.
		script.anm = new[] { a };
		return script;
	}

	static ParticleEmitter Emitter(string name)
	{
		var p = new GameObject(name).AddComponent<ParticleEmitter>();
		// Emitters start with emit off, so a later check that emit is true shows the script under
		// test switched it on.
		p.emit = false;
		return p;
	}

	[Fact]
	public void ReverseTapsAlternateDirectionAndSoundBackOnlyWhereAsked()
	{
		MainCamera();
		var quiet = Tappable<ClickAndPlayAnimation>("door", -2, out Animation door);
		var loud = Tappable<ClickAndPlayAnimation>("lid", 2, out Animation lid);
		AudioSource doorSound = Sound(door.gameObject, "creak", 0.5f), lidSound = Sound(lid.gameObject, "creak", 0.5f);
		// Both scripts get reverse, audio and play-once. Only the lid also sounds on the way back,
		// and that difference is what the checks after the second tap tell apart.
		foreach (var s in new[] { quiet, loud }) s.HasReverse = s.HasAudio = s.PlayOnce = true;
		loud.PlaySoundOnReverse = true;
		Player.Frame(Frame);

		Tap(door.gameObject);
		Tap(lid.gameObject);
		Assert.True(door.isPlaying && doorSound.isPlaying);
		// Waiting 1.1 seconds lets the one-second clips end, so the next taps find them stopped
		// rather than mid-play.
		Run(1.1f);
		Tap(door.gameObject);
		Tap(lid.gameObject);
		Assert.True(door.isPlaying);
		// Speed -1 together with a time past 0.5 just after the tap shows the clip was started
		// from its end and runs backward.
		Assert.Equal(-1, door["door"].speed);
		Assert.True(door["door"].time > 0.5f);
		// The door's reverse is silent while the lid's is heard, because only the lid has
		// PlaySoundOnReverse.
		Assert.False(doorSound.isPlaying);
		Assert.True(lidSound.isPlaying);
		Run(1.1f);
		Assert.False(door.isPlaying);
		// With HasReverse set, PlayOnce does not block later taps: the third tap plays forward
		// again at speed 1, with sound.
		Tap(door.gameObject);
		Assert.Equal(1, door["door"].speed);
		Assert.True(door.isPlaying && doorSound.isPlaying);
	}

	[Fact]
	public void PlayOnceTakesOneTapAndLockAllTakesNone()
	{
		MainCamera();
		var once = Tappable<ClickAndPlayAnimation>("once", -2, out Animation a);
		Tappable<ClickAndPlayAnimation>("other", 2, out Animation b);
		AudioSource hi = Sound(a.gameObject, "hi", 0.5f);
		// Only the first object gets play-once and audio. The other keeps its defaults so it can
		// show the effect of the global lock alone.
		once.HasAudio = once.PlayOnce = true;
		Player.Frame(Frame);

		Tap(a.gameObject);
		Assert.True(a.isPlaying && hi.isPlaying);
		Run(1.1f);
		// After the clip has ended, a second tap starts neither the animation nor its sound.
		Tap(a.gameObject);
		Assert.False(a.isPlaying || hi.isPlaying);

		ClickAndPlayAnimation.isLockedAll = true;
		Tap(b.gameObject);
		Assert.False(b.isPlaying);
		// Clearing the static lock lets the same tap through, and leaves no lock behind for other
		// tests.
		ClickAndPlayAnimation.isLockedAll = false;
		Tap(b.gameObject);
		Assert.True(b.isPlaying);
	}

	[Fact]
	public void ExcavatorSmokesFromTheTapUntilItsDelayedAnimationEnds()
	{
		MainCamera();
		var digger = Tappable<L24_ClickOnExcavator>("dig", 0, out Animation dig);
		// The delay postpones the animation but not the smoke: right after the tap emit is on
		// while the clip is still idle.
		digger.delay = 0.5f;
		digger.Smoke = Emitter("smoke");
		Player.Frame(Frame);

		Tap(dig.gameObject);
		Assert.True(digger.Smoke.emit);
		Assert.False(dig.isPlaying);
		// At 0.6 seconds the 0.5 delay has passed, so the clip runs with the smoke still on. One
		// more second carries it past its end, and the smoke stops with it.
		Run(0.6f);
		Assert.True(dig.isPlaying && digger.Smoke.emit);
		Run(1);
		Assert.False(dig.isPlaying || digger.Smoke.emit);
	}

	[Fact]
	public void OpenCloseScriptsPlayForwardThenBackward()
	{
		MainCamera();
		GameObject box = Box("box", -3, 0), wardrobe = Box("wardrobe", 0, 0), window = Box("window", 3, 0);
		Animation[] anims = { Animated(box, "lid"), Animated(wardrobe, "doors"), Animated(window, "sash") };
		var chest = box.AddComponent<ClickOnObject>();
		chest.anm = new[] { anims[0] };
		chest.backAnim = true;
		var doors = wardrobe.AddComponent<L2_Click_Sound>();
		doors.anm = new[] { anims[1] };
		doors.backAnim = true;
		window.AddComponent<L6_ClickOnWindow>().anm = new[] { anims[2] };
		Player.Frame(Frame);

		// The speeds 1, -1, 1 mean all three scripts must alternate forward and backward in step.
		// A time below 0.5 going forward, or above 0.5 going back, shows where each play began.
		foreach (float speed in new float[] { 1, -1, 1 })
		{
			foreach (Animation a in anims) Tap(a.gameObject);
			foreach (Animation a in anims)
			{
				AnimationState state = a[a.clip.name];
				Assert.True(a.isPlaying);
				Assert.Equal(speed, state.speed);
				Assert.True(speed > 0 ? state.time < 0.5f : state.time > 0.5f);
			}
			// Each round waits for the clips to end so the next round's taps start a new play.
			Run(1.1f);
		}
	}

	[Fact]
	public void CarDrivesOutWithFiremenAndBackInReverseOrder()
	{
		MainCamera();
		GameObject car = Box("car", 0, 0);
		Animation drive = Animated(car, "drive"), men = Animated(new GameObject("firemen"), "jump");
		AudioSource horn = car.AddComponent<AudioSource>();
		var script = car.AddComponent<L5_ClickOnCar>();
		script.carAnimation = drive;
		script.firemenAnimation = men;
		// Clip 0 is expected on the car's AudioSource for driving out, clip 1 for driving back.
		script.audioClipArray = new[] { Player.MakeAudioClip("out", 1), Player.MakeAudioClip("back", 1) };
		Player.Frame(Frame);

		Tap(car);
		Assert.True(drive.isPlaying && men.isPlaying);
		Assert.Same(script.audioClipArray[0], horn.clip);
		Run(1.1f);
		// On the way back only the firemen reverse at first; the car waits.
		Tap(car);
		Assert.Same(script.audioClipArray[1], horn.clip);
		Assert.True(horn.isPlaying && men.isPlaying);
		Assert.Equal(-1, men["jump"].speed);
		Assert.False(drive.isPlaying);
		// Once the firemen's one-second clip has run backward, the car reverses, undoing the
		// outward order.
		Run(1.1f);
		Assert.False(men.isPlaying);
		Assert.True(drive.isPlaying);
		Assert.Equal(-1, drive["drive"].speed);
		Run(1.1f);
		Assert.False(drive.isPlaying);
		// After both have returned, a tap drives out again with the firemen going forward.
		Tap(car);
		Assert.True(drive.isPlaying && men.isPlaying);
		Assert.Equal(1, men["jump"].speed);
	}

	[Fact]
	public void MenSwapToTheOtherClipPairAfterEachPlay()
	{
		MainCamera();
		var men = Tappable<L3_ClickOnMen>("sit", 0, out Animation a);
		Animation b = Animated(new GameObject("chair"), "down");
		men.anm = new[] { a, b };
		// The clips form two pairs. Entries 0 and 2 are the clips already on a and b; entries 1
		// and 3 are new. The new ones are added to the Animation components so they can be looked
		// up by name.
		men.AnimationClips = new[] { a.clip, Player.MakeAnimationClip("stand", 1), b.clip, Player.MakeAnimationClip("up", 1) };
		a.AddClip(men.AnimationClips[1], "stand");
		b.AddClip(men.AnimationClips[3], "up");
		Player.Frame(Frame);

		// Expected pairs sit/down, stand/up, sit/down: each play switches to the other pair.
		foreach (string[] pair in new[] { new[] { "sit", "down" }, new[] { "stand", "up" }, new[] { "sit", "down" } })
		{
			Tap(a.gameObject);
			Assert.True(a[pair[0]].enabled && b[pair[1]].enabled);
			Run(1.1f);
		}
	}

	[Fact]
	public void StartClickPlaysTheSecondClipThenTheFirst()
	{
		MainCamera();
		GameObject g = Box("start", 0, 0);
		Animation a = Animated(g, "idle");
		var script = g.AddComponent<L28_StartClick>();
		script.first = a.clip;
		script.second = Player.MakeAnimationClip("go", 1);
		a.AddClip(script.second, "go");
		Player.Frame(Frame);

		Tap(g);
		// The tap plays second ("go"), not first.
		Assert.True(a["go"].enabled);
		Assert.False(a["idle"].enabled);
		Run(1.1f);
		// After "go" ends the Animation is still playing something other than "go", so the first
		// clip follows on its own. A later tap starts "go" again.
		Assert.True(a.isPlaying && !a["go"].enabled);
		Tap(g);
		Assert.True(a["go"].enabled);
	}

	[Fact]
	public void DayLightSwitchGoesDuskNightAndBack()
	{
		MainCamera();
		GameObject lamp = Box("lamp", 0, 0);
		Animation dusk = Animated(lamp, "dusk"), night = Animated(new GameObject("sky"), "night");
		var script = lamp.AddComponent<DayLightSwitch>();
		script.first = dusk;
		script.second = night;
		Player.Frame(Frame);

		Tap(lamp);
		// A second tap while dusk is still running starts nothing more; only dusk plays.
		Tap(lamp);
		Assert.True(dusk.isPlaying);
		Assert.False(night.isPlaying);
		Run(1.1f);
		// Once dusk has ended, a tap plays night forward and dusk backward from its end, at the
		// same time.
		Tap(lamp);
		Assert.True(night.isPlaying && dusk.isPlaying);
		Assert.Equal(1, night["night"].speed);
		Assert.Equal(-1, dusk["dusk"].speed);
		Assert.True(dusk["dusk"].time > 0.5f);
		Run(1.1f);
		// The next tap reverses night from its end and leaves dusk stopped.
		Tap(lamp);
		Assert.False(dusk.isPlaying);
		Assert.True(night.isPlaying);
		Assert.Equal(-1, night["night"].speed);
		Assert.True(night["night"].time > 0.5f);
	}

	[Fact]
	public void AnimatorTapSetsState2ForEitherGame2FlagAndDrivesTheOtherObject()
	{
		MainCamera();
		GameObject plain = Box("plain", -3, 0), scaled = Box("scaled", 0, 0), game2 = Box("game2", 3, 0);
		Animator own = plain.AddComponent<Animator>(), big = scaled.AddComponent<Animator>(), actor = new GameObject("actor").AddComponent<Animator>();
		plain.AddComponent<AnimatorController>();
		// Three controllers: one with defaults, one with Game2Anim, and one with Game2 whose go
		// points at a separate actor with its own Animator.
		scaled.AddComponent<AnimatorController>().Game2Anim = true;
		var script = game2.AddComponent<AnimatorController>();
		script.Game2 = true;
		script.go = actor.gameObject;
		Player.Frame(Frame);

		Tap(plain);
		Tap(scaled);
		Tap(game2);
		// The default controller sets only state1. Either flag sets only state2, and with Game2
		// the actor's Animator gets state2 as well.
		Assert.True(own.GetBool("state1"));
		Assert.False(own.GetBool("state2"));
		Assert.True(big.GetBool("state2") && actor.GetBool("state2"));
		Assert.False(big.GetBool("state1") || actor.GetBool("state1"));
	}

	[Fact]
	public void DoorOpensThenMomSpeaksInHerBubbleAndTheNextTapCloses()
	{
		MainCamera();
		GameObject door = Box("door", 0, 0), bubble = new GameObject("bubble");
		Animation swing = Animated(door, "CB_02");
		// The door's AudioSource has no clip of its own; the Same checks below show the script
		// puts doorOpen or doorClose on it.
		AudioSource creak = door.AddComponent<AudioSource>(), voice = Sound(new GameObject("mom"), "hello", 2);
		var script = door.AddComponent<L2_ClickOnDoor>();
		script.anm = new[] { swing };
		script.backAnim = true;
		script.mommy = voice.gameObject;
		script.MomBubble = bubble;
		script.doorOpen = Player.MakeAudioClip("open", 0.5f);
		script.doorClose = Player.MakeAudioClip("close", 0.5f);
		Player.Frame(Frame);
		Assert.False(bubble.active);

		Tap(door);
		Assert.True(swing.isPlaying && creak.isPlaying);
		Assert.Same(script.doorOpen, creak.clip);
		// Mom's voice and bubble wait until the opening animation has ended.
		Assert.False(voice.isPlaying || bubble.active);
		Run(1.1f);
		Assert.True(voice.isPlaying && bubble.active);
		Tap(door);
		// The closing tap reverses the swing from its end and switches the creak to doorClose.
		Assert.True(swing.isPlaying && creak.isPlaying && swing["CB_02"].time > 0.5f);
		Assert.Equal(-1, swing["CB_02"].speed);
		Assert.Same(script.doorClose, creak.clip);
		Run(2);
		Assert.False(bubble.active);
	}

	[Fact]
	public void AnimalsSetFiresAfterTheirDelayAndSparksStopWithTheAnimation()
	{
		MainCamera();
		var animals = Tappable<L8_ClickOnAnimals>("run", 0, out Animation run);
		var fire = new GameObject("fire").AddComponent<L8_FireAnimations>();
		Animation flames = Animated(fire.gameObject, "flames", 2);
		fire.animations = new[] { flames };
		fire.delay = 0.5f;
		animals.animations = new[] { fire };
		animals.particles = Emitter("sparks");
		AudioSource roar = Sound(new GameObject("roar"), "roar", 3);
		animals.FireSound = roar.gameObject;
		Player.Frame(Frame);

		Tap(run.gameObject);
		Assert.True(run.isPlaying && roar.isPlaying && animals.particles.emit);
		// At 0.3 seconds the fire's 0.5 delay has not passed, so the flames are not yet running.
		Run(0.3f);
		Assert.False(flames.isPlaying);
		Run(0.3f);
		Assert.True(flames.isPlaying && animals.particles.emit);
		// By 1.1 seconds the one-second run clip has ended, and the sparks stop with it.
		Run(0.5f);
		Assert.False(run.isPlaying || animals.particles.emit);
	}

	[Fact]
	public void BoyTapsTurnTheWaterAndItsSoundOnAndOff()
	{
		MainCamera();
		var boy = Tappable<L8_ClickOnBoy>("boy", 0, out Animation a);
		AudioSource splash = Sound(a.gameObject, "splash", 5);
		boy.water = Emitter("water");
		Player.Frame(Frame);

		Tap(a.gameObject);
		Assert.True(boy.water.emit && splash.isPlaying);
		Tap(a.gameObject);
		// The second tap turns the water and its splash off, although the five-second splash would
		// still be playing.
		Assert.False(boy.water.emit || splash.isPlaying);
	}

	[Fact]
	public void StoveShowsItsFireWhileTheAnimationPlaysAndOnlyOnce()
	{
		MainCamera();
		GameObject stove = Box("stove", 0, 0), on = new GameObject("on"), off = new GameObject("off");
		var script = stove.AddComponent<L22_ClickAndPlayAnimation>();
		script.anm = new[] { Animated(stove, "burn") };
		ParticleEmitter fire = Emitter("fire");
		script.parts = fire.gameObject;
		script.propOn = on;
		script.propOff = off;
		script.PlayOnce = true;
		Player.Frame(Frame);
		// Before any tap only propOff is active.
		Assert.True(off.active && !on.active);

		Tap(stove);
		Assert.True(fire.emit && on.active && !off.active);
		Run(1.1f);
		// When the one-second clip ends the fire stops and the props swap back.
		Assert.True(!fire.emit && !on.active && off.active);
		Tap(stove);
		// With PlayOnce, a second tap neither relights the fire nor replays the clip.
		Assert.False(fire.emit || script.anm[0].isPlaying);
	}

	[Fact]
	public void SwitchPausesAfterItsFirstPartAndTheNextTapPlaysTheRest()
	{
		MainCamera();
		GameObject tap = Box("tap", 0, 0);
		Animation flow = Animated(tap, "flow", 2);
		AudioSource squeak = Sound(tap, "squeak"), water = Sound(new GameObject("water"), "water");
		var script = tap.AddComponent<L3_ClickAnimateSwitch>();
		script.animations = new[] { flow };
		script.sound = water.gameObject;
		Player.Frame(Frame);

		Tap(tap);
		Assert.True(flow.isPlaying && squeak.isPlaying && water.isPlaying);
		// The two-second clip is held near its one-second mark and still counts as playing; this
		// is where the switch pauses.
		Run(1.5f);
		Assert.True(flow.isPlaying);
		Assert.InRange(flow["flow"].time, 0.9f, 1.05f);
		Tap(tap);
		Run(0.5f);
		// The next tap resumes from the pause: half a second later the time lies between 1.3 and
		// 1.6, and 0.7 seconds more ends the clip.
		Assert.InRange(flow["flow"].time, 1.3f, 1.6f);
		Run(0.7f);
		Assert.False(flow.isPlaying);
	}

	[Fact]
	public void PramStopsPastHalfAndTheNextTapRollsItOn()
	{
		MainCamera();
		GameObject pram = Box("pram", 0, 0);
		Animation roll = Animated(pram, "CB_02");
		AudioSource squeak = Sound(pram, "squeak", 0.2f);
		pram.AddComponent<ClickOnKolyask>().anm = new[] { roll };
		Player.Frame(Frame);

		Tap(pram);
		Assert.True(roll.isPlaying && squeak.isPlaying);
		Run(1);
		Assert.True(roll.isPlaying);
		// After one second of a one-second clip, normalizedTime sits between 0.53 and 0.6 and the
		// clip is still playing, so the pram stopped just past half.
		Assert.InRange(roll["CB_02"].normalizedTime, 0.53f, 0.6f);
		Tap(pram);
		Assert.True(squeak.isPlaying);
		// The resumed rest ends within 0.6 seconds, and a third tap starts a new roll.
		Run(0.6f);
		Assert.False(roll.isPlaying);
		Tap(pram);
		Assert.True(roll.isPlaying);
	}

	[Fact]
	public void ReversibleL29PlaysBackwardAtTheNextTap()
	{
		MainCamera();
		GameObject g = Box("hatch", 0, 0);
		var script = g.AddComponent<L29_ClickAndPlayAnimation>();
		script.anm = new[] { Animated(g, "hatch") };
		script.HasReverse = script.PlayOnce = true;
		Player.Frame(Frame);
		Tap(g);
		Run(1.1f);
		Tap(g);
		// The second tap after the clip has ended plays it backward, as the reverse flags on
		// ClickAndPlayAnimation do.
		Assert.True(script.anm[0].isPlaying);
		Assert.Equal(-1, script.anm[0]["hatch"].speed);
	}

	[Fact]
	public void LampSwapsItsPropsAndSparksOnlyWhileItsFirstAnimationPlays()
	{
		MainCamera();
		var s = Box("lamp", 0, 0).AddComponent<L17_ClickAndPlayAnimation>();
		s.anm = new[] { Animated(s.gameObject, "swing") };
		ParticleEmitter sparks = Emitter("sparks");
		s.parts = sparks.gameObject;
		s.propOn = new GameObject("on");
		s.propOff = new GameObject("off");
		s.PlayOnce = true;
		Player.Frame(Frame);
		Assert.False(s.propOn.active);

		Tap(s.gameObject);
		Assert.True(s.anm[0].isPlaying && sparks.emit && s.propOn.active);
		Assert.False(s.propOff.active);
		Run(1.1f);
		// When the clip ends the props swap back and the sparks stop. With PlayOnce, the next tap
		// starts nothing.
		Assert.True(s.propOff.active);
		Assert.False(sparks.emit || s.propOn.active);
		Tap(s.gameObject);
		Assert.False(s.anm[0].isPlaying);
	}

	[Fact]
	public void StairsPlayEverythingAtTheFirstTapThenOnlyTheBoy()
	{
		MainCamera();
		var stairs = Tappable<L5_ClickOnStairs>("stairs", 0, out Animation steps);
		Animation boy = Animated(new GameObject("boy"), "climb");
		// Entry 0 is the stairs' own clip and entry 1 the boy's. The first tap plays both, and
		// later taps play only the boy.
		stairs.anm = new[] { steps, boy };
		Player.Frame(Frame);

		Tap(stairs.gameObject);
		Assert.True(steps.isPlaying && boy.isPlaying);
		Run(1.1f);
		Tap(stairs.gameObject);
		Assert.True(boy.isPlaying);
		Assert.False(steps.isPlaying);
	}
}
