/*
 * Tests a page where tapping Mom drives an L10_animation handler and two AudioSpeech speeches. The
 * handler runs a main talk animation plus a blink that starts 0.5 s later and hides the face while
 * it runs. Page must be called first, because the tests read its fields afterwards. Speech builds
 * each multilingual clip by reflection with RU and EN variants, so the clip that plays follows
 * LevelLoader.LanguageString.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SpeechTest : Book
{
	GameObject mom;
	Animation talk, blink;
	Renderer face;
	AudioSource first, second;

	/// <summary>Mom with a 1 s animation, a face hidden while its blink runs from 0.5 s, and two speeches.</summary>
	void Page(float speech)
	{
		LevelLoader.LanguageString = "en";
		MainCamera();
		mom = Box("mom", 0, 0);
		var eyes = new GameObject("eyes");
		talk = Animated(mom, "talk");
		blink = Animated(eyes, "blink");
		face = eyes.AddComponent<Renderer>();
		var handler = new GameObject("handler").AddComponent<L10_animation>();
		handler.MainAnimation = new L10_animation.DelayedAnimation { animations = new[] { talk } };
		handler.Animations = new[] { new L10_animation.DelayedAnimation { delay = 0.5f, face = eyes, animations = new[] { blink } } };
		first = Speech("first", speech);
		second = Speech("second", speech);
		var click = mom.AddComponent<L10_ClickOnMom>();
		click.anm = new Animation[0];
		click.Animation_handler = handler.gameObject;
		click.Speech_handler = first.gameObject;
		click.Speech_handler2 = second.gameObject;
		Run(0.1f);
	}

	static AudioSource Speech(string name, float length)
	{
		var g = new GameObject(name);
		// The clip is created through its first non-public instance constructor, which takes a
		// single argument, passed here as null.
		var clip = (MultiligualAudioClip)typeof(MultiligualAudioClip).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0].Invoke(new object[] { null });
		clip.ClipRU = Player.MakeAudioClip(name + "RU", length);
		clip.ClipEN = Player.MakeAudioClip(name + "EN", length);
		AudioSource source = g.AddComponent<AudioSource>();
		g.AddComponent<AudioSpeech>().clips = new[] { clip };
		return source;
	}

	[Fact]
	public void TapOnMomAnimatesHidesTheFaceAndSpeaksInTheReadersLanguageInTurn()
	{
		Page(1);
		Tap(mom);
		Run(0.1f);
		Assert.True(talk.isPlaying);
		// The first tap starts Speech_handler2, not Speech_handler, in English. Later taps
		// alternate between the two speeches.
		Assert.True(second.isPlaying);
		Assert.Equal("secondEN", second.clip.name);
		Assert.True(face.enabled);
		Run(0.5f);
		Assert.False(face.enabled);
		Run(1);
		Assert.True(face.enabled);

		Tap(mom);
		Run(0.1f);
		Assert.True(first.isPlaying && !second.isPlaying);
		Run(1.1f);
		Tap(mom);
		Run(0.1f);
		Assert.True(second.isPlaying && !first.isPlaying);
	}

	[Fact]
	public void APlayFromTheCallbackCallsBackItsOwnCallerAndAClipPlaysOnTheSpeechSource()
	{
		Page(1);
		var speech = first.GetComponent<AudioSpeech>();
		var handler = GameObject.Find("handler").GetComponent<L10_animation>();
		int calls = 0;
		// Each outer callback starts a nested play whose callback counts. With one chain on the
		// speech and one on the handler, 2 calls show that every nested play calls back its own
		// callback.
		speech.Play(() => speech.Play(() => calls++));
		handler.PlayAll(() => handler.PlayAll(() => calls++));
		Run(2.5f);
		Assert.Equal(2, calls);
		speech.clips[0].play();
		Assert.True(first.isPlaying);
	}

	[Fact]
	public void MomWaitsForHerAnimationAndARunningSpeechIsNotRestarted()
	{
		Page(3);
		Tap(mom);
		Run(0.3f);
		// This tap 0.3 s in comes while the 1 s talk is still running. It is ignored, so the first
		// speech does not start.
		Tap(mom);
		Run(0.1f);
		Assert.False(first.isPlaying);

		Run(1);
		Tap(mom);
		Run(1.3f);
		Tap(mom);
		Run(0.5f);
		// The second speech is 3 s long and started at the first tap, so it ended near 3 s. If the
		// tap at about 2.7 s had restarted it, it would still be playing at about 3.2 s.
		Assert.False(second.isPlaying);
	}
}
