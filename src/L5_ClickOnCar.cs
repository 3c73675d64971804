/*
 * Plays the car and firemen animations forward on one click and backward on the next. Forward
 * plays both from the start together and uses the first audio clip. Backward uses the second clip:
 * it runs the firemen in reverse, then the car in reverse from a callback. Update sets isPlaying
 * from whether either animation is running, so clicks are ignored mid-sequence.
 */
using UnityEngine;

public class L5_ClickOnCar : Privibex.ClickEventMobile {
		
	public Animation carAnimation;
	public Animation firemenAnimation;
	//play 1 and 2 and -2 - 1
	public AudioClip[] audioClipArray;
	public bool backAnim = false;
	
	public override void Click (GameObject myGO) {
		if (isPlaying) return;
		
		if (backAnim == true)
		{
			GetComponent<AudioSource>().clip = audioClipArray[1];
			GetComponent<AudioSource>().Play();
			PlayReverse();
		}
		else
		{
			GetComponent<AudioSource>().clip = audioClipArray[0];
			GetComponent<AudioSource>().Play();
			Play();
		}
		
		// The direction flips on every click that gets past the isPlaying check.
		backAnim = !backAnim;	
	}
	
	void Play() {
		if ((carAnimation == null ) || (firemenAnimation == null)) {
			Debug.LogError("missing animation(s)");
			return;		
		}
		if (carAnimation.isPlaying || firemenAnimation.isPlaying) return;
		
		GetComponent<AudioSource>().clip = audioClipArray[0];
		
		foreach (AnimationState a in firemenAnimation)  {
			// Rewinding to the start at forward speed keeps any earlier reverse play from carrying
			// over.
			a.normalizedTime=0;
			a.speed = 1;
		}
			
		foreach (AnimationState a in carAnimation)  {
			a.normalizedTime=0;
			a.speed=1;
		}
		
		carAnimation.Play();
		firemenAnimation.Play();
	}
	
	void PlayReverse() {
		//if pressed other way and is still playing ignore it
		if (isPlaying) return;
		if (carAnimation.isPlaying || firemenAnimation.isPlaying) return;
		foreach (AnimationState a in firemenAnimation)  {
			// Each state is placed at its end, so the reverse playback runs from the end back
			// toward the start.
			a.normalizedTime = 1f;		
		}
		StartCoroutine(AnimationExtensions.PlayWithCallBack(firemenAnimation, PlaySecondAnimation, -1f));
	}
	
	void PlaySecondAnimation() {
		foreach (AnimationState a in carAnimation)  {
			a.normalizedTime = 1f;		
		}
		StartCoroutine(AnimationExtensions.PlayWithCallBack(carAnimation, null, -1f));
	}
	
	// Update is called once per frame
	public void Update () {
		// The base input check runs before isPlaying is recomputed, so it sees last frame's value.
		base.Update();
		isPlaying = false;
		if ( (firemenAnimation != null && firemenAnimation.isPlaying )  || ( carAnimation != null && carAnimation.isPlaying ) ) {
			isPlaying = true;		
		}
	}
}
