/*
 * Tests sound scripts started by taps, by timers or on start. They check which clip an AudioSource
 * holds and whether it plays. Several scripts ignore taps while their clip is still running, so
 * the tests time their taps around clip ends, using Run to move time forward. The language tests
 * set LevelLoader.LanguageString first, because the clip that is picked depends on it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SoundTest : Book
{
	[Fact]
	public void TapPlaysItsClipAndIgnoresTapsTillItEnds()
	{
		MainCamera();
		GameObject cat = Box("cat", 0, 0);
		AudioSource voice = cat.AddComponent<AudioSource>();
		AudioClip meow = Player.MakeAudioClip("meow", 1);
		cat.AddComponent<ClickAndPlayAudio>().audioClips = new[] { meow };
		Run(0.1f);
		Tap(cat);
		Assert.Same(meow, voice.clip);
		Assert.True(voice.isPlaying);

		// A tap 0.5 s into the 1 s meow does not restart it, so the sound has ended 0.5 s later.
		// The tap after that plays it again.
		Run(0.5f);
		Tap(cat);
		Run(0.5f);
		Assert.False(voice.isPlaying);
		Tap(cat);
		Assert.True(voice.isPlaying);
	}

	[Fact]
	public void CraneTapsAlternateUpAndDownAfterItsFirstSoundIgnoringTapsWhileItPlays()
	{
		MainCamera();
		GameObject crane = Box("crane", 0, 0);
		AudioSource source = Sound(crane, "start");
		var s = crane.AddComponent<L19_ClickAndPlayAudioSwitch>();
		s.craneUP = Player.MakeAudioClip("up", 1);
		s.craneDOWN = Player.MakeAudioClip("down", 1);
		Run(0.1f);
		var heard = new List<string>();
		// In each round a tap is made and the clip is recorded if one started. A second tap 0.3 s
		// in must be ignored, then 0.8 s more lets the 1 s clip end. The first round plays the
		// source's own "start" clip, and the later rounds alternate between up and down.
		for (int i = 0; i < 4; i++)
		{
			Tap(crane);
			if (source.isPlaying) heard.Add(source.clip.name);
			Run(0.3f);
			Tap(crane);
			Run(0.8f);
		}
		Assert.Equal(new[] { "start", "up", "down", "up" }, heard);
	}

	[Fact]
	public void DelayedSoundStartsLateAndStopsOnATapOnlyIfAsked()
	{
		MainCamera();
		GameObject bird = Box("bird", -2, 0), frog = Box("frog", 2, 0);
		AudioSource song = Sound(bird, "song", 9), croak = Sound(frog, "croak", 9);
		bird.AddComponent<AutoPlayDelayedAudio>().StopOnClick = true;
		frog.AddComponent<AutoPlayDelayedAudio>().Delay = 2;
		// The bird uses the default delay and starts between 0.9 s and 1.1 s. The frog, with a
		// delay of 2, is silent until after 1.1 s and plays by 2.1 s.
		Run(0.9f);
		Assert.False(song.isPlaying);
		Run(0.2f);
		Assert.True(song.isPlaying);
		Assert.False(croak.isPlaying);
		Run(1);
		Assert.True(croak.isPlaying);

		// Only the bird has StopOnClick set, so tapping the frog leaves its croak playing.
		Tap(bird);
		Tap(frog);
		Assert.False(song.isPlaying);
		Assert.True(croak.isPlaying);
	}

	[Fact]
	public void TimerPlaysTheClipsInTurnFromTheFirstAfterEachWait()
	{
		var brook = new GameObject("brook");
		AudioSource source = Sound(brook, "own", 0.5f);
		var s = brook.AddComponent<PlaySoundInRandomTime>();
		s.aca = new[] { Player.MakeAudioClip("a", 0.5f), Player.MakeAudioClip("b", 0.5f) };
		// Setting both bounds to 1 makes the wait a fixed one second. Each round samples 0.1 s
		// into the second. The source's own clip is never heard, and the list starts again from
		// "a" after "b".
		s.minDelta = s.maxDelta = 1;
		var heard = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			Run(0.1f);
			if (source.isPlaying) heard.Add(source.clip.name);
			Run(0.9f);
		}
		Assert.Equal(new[] { "a", "b", "a" }, heard);
	}

	[Fact]
	public void LandingIsSilentTheFirstTimeAndSoundsAfter()
	{
		Box("floor", 0, 0);
		GameObject ball = Box("ball", 0, 3);
		ball.AddComponent<Rigidbody>();
		AudioSource thud = Sound(ball, "thud", 9);
		ball.AddComponent<L17_Collide>();
		Run(1.5f);
		Assert.True(ball.transform.position.y < 2);
		Assert.False(thud.isPlaying);

		// The ball is raised for a second fall. The first landing stayed silent, and this second
		// landing is expected to play the thud.
		ball.transform.position = new Vector3(0, 3, 10);
		Run(1.5f);
		Assert.True(thud.isPlaying);
	}

	[Fact]
	public void ForeignSoundPlaysTheReadersLanguageElseItsOwnClip()
	{
		LevelLoader.LanguageString = "en";
		var voices = new AudioSource[2];
		for (int i = 0; i < 2; i++)
		{
			voices[i] = Sound(new GameObject("v"), "own");
			var s = voices[i].gameObject.AddComponent<InitForeignSound>();
			s.SoundRU = Player.MakeAudioClip("ru", 1);
			// Only the first voice has an English clip. The second has Russian only and is
			// expected to keep its own clip under "en".
			if (i == 0) s.SoundEN = Player.MakeAudioClip("en", 1);
			s.PlayOnStart = true;
		}
		Run(0.1f);
		Assert.Equal("en", voices[0].clip.name);
		Assert.Equal("own", voices[1].clip.name);
		Assert.True(voices[0].isPlaying && voices[1].isPlaying);
	}

	[Fact]
	public void TwoClipForeignSoundStartsWithTheLanguagesFirstClipThenAlternates()
	{
		LevelLoader.LanguageString = "ru";
		AudioSource voice = Sound(new GameObject("v"), "own");
		var s = voice.gameObject.AddComponent<L10_InitForeignSound>();
		s.SoundRU = Player.MakeAudioClip("ru", 1);
		s.SoundRU2 = Player.MakeAudioClip("ru2", 1);
		s.PlayOnStart = true;
		Run(0.1f);
		Assert.Equal("ru", voice.clip.name);
		Assert.True(voice.isPlaying);
		// Calling Play again switches to the language's second clip.
		s.Play();
		Assert.Equal("ru2", voice.clip.name);
	}
}
