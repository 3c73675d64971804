/*
 * Tests the tap-driven pause switches: ClickAnimateSwitch, L14 and L2 trains, the badminton pair,
 * the moon switch, the dragon and the L18 loop switch. A paused loop is read as an AnimationState
 * speed of 0 and a running one as speed 1, rather than through isPlaying. Sounds are checked with
 * isPlaying alongside the speed. Several tests put two switches in one scene to show that each
 * instance keeps its own toggle state and does not share it through static state.
 */
using UnityEngine;
using Xunit;

public class PauseTest : Book
{
	/// <summary>
	/// Reads the speed of the state that belongs to the animation's default clip. Pausing in these
	/// switches means setting this value to 0 rather than stopping the clip.
	/// </summary>
	static float Speed(Animation a)
	{
		return a[a.clip.name].speed;
	}

	[Fact]
	public void TapResumesThenPausesTheLoopAndItsSound()
	{
		MainCamera();
		GameObject mill = Box("mill", 0, 0);
		Animation turn = Animated(mill, "turn");
		AudioSource creak = Sound(mill, "creak", 9);
		var s = mill.AddComponent<ClickAnimateSwitch>();
		s.animations = new[] { turn };
		s.HasAudio = true;
		Run(0.5f);
		// After 0.5 s without a tap the loop is already held at speed 0.
		Assert.Equal(0, Speed(turn));

		Tap(mill);
		Run(2);
		Assert.True(turn.isPlaying);
		Assert.Equal(1, Speed(turn));
		Assert.True(creak.isPlaying);

		Tap(mill);
		Assert.Equal(0, Speed(turn));
		Assert.False(creak.isPlaying);
	}

	[Fact]
	public void EachSwitchKeepsItsOwnPauseState()
	{
		MainCamera();
		GameObject mill = Box("mill", -2, 0), train = Box("train", 2, 0);
		Animation turn = Animated(mill, "turn"), ride = Animated(train, "ride");
		mill.AddComponent<ClickAnimateSwitch>().animations = new[] { turn };
		// The mill and the train use two different switch types. Tapping each once must start
		// both, and a second tap on the train must leave the mill running.
		train.AddComponent<L14_ClickOnTrain>().animations = new[] { ride };
		Run(0.1f);
		Tap(mill);
		Tap(train);
		Assert.Equal(1, Speed(turn));
		Assert.Equal(1, Speed(ride));

		Tap(train);
		Assert.Equal(0, Speed(ride));
		Assert.Equal(1, Speed(turn));
	}

	[Fact]
	public void BadmintonStartsPausedAndEachTapOnTheShuttleToggles()
	{
		MainCamera();
		GameObject shuttle = Box("shuttle", 0, 0);
		shuttle.AddComponent<Bakminton>();
		var players = new GameObject("players");
		Animation swing = Animated(players, "swing");
		AudioSource hits = Sound(players, "hits", 9);
		players.AddComponent<BakmintonManager>().valanAnim = new[] { swing };
		// This stands in for the sound starting on awake. It shows that the manager silences a
		// sound that is already playing, not one that never began.
		hits.Play(); // on awake in the scene
		Run(0.1f);
		Assert.Equal(0, Speed(swing));
		Assert.False(hits.isPlaying);

		// Taps go to the shuttle, yet they toggle the swing and the sound that live on the
		// separate players object.
		Tap(shuttle);
		Assert.Equal(1, Speed(swing));
		Assert.True(hits.isPlaying);

		Tap(shuttle);
		Assert.Equal(0, Speed(swing));
		Assert.False(hits.isPlaying);
	}

	[Fact]
	public void MoonSwitchPlaysTheMoonBackAfterItsClip()
	{
		MainCamera();
		GameObject sky = Box("sky", 0, 0), moon = new GameObject("moon");
		Animation rise = Animated(moon, "rise", 1);
		var stars = new ParticleEmitter[3];
		for (int i = 0; i < 3; i++) stars[i] = new GameObject("stars").AddComponent<ParticleEmitter>();
		var s = sky.AddComponent<L27_ClickSwitchOnOff>();
		s.moon = moon;
		s.p1 = stars[0];
		s.p2 = stars[1];
		s.p3 = stars[2];
		Run(0.1f);
		Assert.False(stars[0].emit);

		// The first tap turns on emission for the third emitter. After 1 s the moon's rise clip,
		// which is 1 s long here, has finished.
		Tap(sky);
		Assert.True(stars[2].emit);
		Run(1);
		Assert.False(rise.isPlaying);

		// The second tap turns emission off and plays the rise at speed -1, so the moon goes back
		// down. Half a second later the clip is still running backwards.
		Tap(sky);
		Assert.False(stars[1].emit);
		Assert.Equal(-1, Speed(rise));
		Run(0.5f);
		Assert.True(rise.isPlaying);

		Run(0.6f);
		// The moon is tapped a third time 1.1 s after the reverse run started. Emission comes back
		// and the rise plays forward again at speed 1.
		Tap(sky);
		Assert.True(stars[0].emit);
		Assert.Equal(1, Speed(rise));
	}

	[Fact]
	public void DragonMovesForItsStartTimeAtLoadAndAfterATap()
	{
		MainCamera();
		GameObject dragon = Box("dragon", 0, 0);
		Animation fly = Animated(dragon, "fly");
		dragon.AddComponent<L18_DragonClick>().anm = new[] { fly };
		// The fly runs at speed 1 until some point between 0.9 s and 1.1 s, both at load and after
		// a tap, and is then held at 0.
		Run(0.9f);
		Assert.Equal(1, Speed(fly));
		Run(0.2f);
		Assert.Equal(0, Speed(fly));

		Tap(dragon);
		Run(0.9f);
		Assert.Equal(1, Speed(fly));
		Run(0.2f);
		Assert.Equal(0, Speed(fly));
	}

	[Fact]
	public void TrainWhistlesOffAndBringsItsFrontCarsForwardOnlyMidLoop()
	{
		MainCamera();
		GameObject train = Box("train", 0, 0);
		Animation ride = Animated(train, "ride");
		AudioSource chug = Sound(train, "chug", 9), whistle = Sound(new GameObject("whistle"), "toot");
		Renderer car = new GameObject("car").AddComponent<Renderer>(), cab = new GameObject("cab").AddComponent<Renderer>();
		var s = train.AddComponent<L2_ClickOnTrain>();
		s.animations = new[] { ride };
		s.front_objects = new[] { car.gameObject, cab.gameObject };
		s.wistleSound = whistle.gameObject;
		Run(0.5f);
		Assert.Equal(0, Speed(ride));
		// Before any tap the cab's queue is 3006.
		Assert.Equal(3006, cab.material.renderQueue);

		Tap(train);
		Assert.True(whistle.isPlaying && chug.isPlaying);
		Run(0.3f);
		// At 0.3 s into the ride the front cars are set to queues 3000 and 3001, drawing them in
		// front. By 0.7 s the cab is back at 3006.
		Assert.Equal(3000, car.material.renderQueue);
		Assert.Equal(3001, cab.material.renderQueue);
		Run(0.4f);
		Assert.Equal(3006, cab.material.renderQueue);

		Tap(train);
		Assert.Equal(0, Speed(ride));
		Assert.False(chug.isPlaying);

		GameObject other = Box("other train", 2, 0);
		Animation roll = Animated(other, "roll");
		Sound(other, "rumble");
		var t = other.AddComponent<L2_ClickOnTrain>();
		t.animations = new[] { roll };
		t.front_objects = new GameObject[0];
		// Both trains share one whistle object. The later taps check that each train still toggles
		// its own animation: the train that was paused is resumed, and the other one starts.
		t.wistleSound = whistle.gameObject;
		Run(0.1f);
		Tap(train);
		Tap(other);
		Assert.Equal(1, Speed(ride));
		Assert.Equal(1, Speed(roll));
	}

	[Fact]
	public void PausedLoopRunsToItsEndAndATapLoopsItAgainWithItsSound()
	{
		MainCamera();
		GameObject wheel = Box("wheel", 0, 0);
		Animation spin = Animated(wheel, "spin");
		AudioSource hum = Sound(wheel, "hum", 9);
		wheel.AddComponent<L18_ClickAnimateSwitch>().animations = new[] { spin };
		Run(0.5f);
		// Without StartAnimated the spin plays once. It is still playing at 0.5 s and has stopped
		// by 1.1 s.
		Assert.True(spin.isPlaying);
		Run(0.6f);
		Assert.False(spin.isPlaying);

		Tap(wheel);
		Run(2);
		Assert.True(spin.isPlaying && hum.isPlaying);

		GameObject gear = Box("gear", 2, 0);
		Animation turn = Animated(gear, "turn");
		AudioSource click = Sound(gear, "click", 9);
		var s = gear.AddComponent<L18_ClickAnimateSwitch>();
		s.animations = new[] { turn };
		s.StartAnimated = true;
		Run(0.1f);
		Tap(wheel);
		Tap(gear);
		// Tapping the wheel while it loops, and tapping the gear that began animated, pauses both.
		// Their sounds stop at once, and their clips run out within 1.1 s instead of looping
		// again.
		Assert.False(hum.isPlaying || click.isPlaying);
		Run(1.1f);
		Assert.False(spin.isPlaying || turn.isPlaying);
	}
}
