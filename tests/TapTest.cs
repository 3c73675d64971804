/*
 * Checks that a tap plays the animation and its sound together. When the 1 s animation ends, the 2
 * s sound keeps playing, so the sound is not stopped with the clip.
 */
using UnityEngine;
using Xunit;

public class TapTest : Book
{
	[Fact]
	public void TapPlaysTheAnimationAndItsSoundUntilTheClipEnds()
	{
		MainCamera();
		GameObject ball = Box("ball", 0, 0);
		Animation animation = Animated(ball, "bounce", 1);
		AudioSource sound = Sound(ball, "boing", 2);
		var script = ball.AddComponent<ClickAndPlayAnimation>();
		script.anm = new[] { animation };
		script.HasAudio = true;
		Player.Frame(Frame);
		Assert.False(animation.isPlaying);

		Tap(ball);
		Assert.True(animation.isPlaying);
		Assert.True(sound.isPlaying);

		Run(1);
		Assert.False(animation.isPlaying);
		Assert.True(sound.isPlaying);
	}
}
