/*
 * Click handler that plays a set of animations, optionally with the object's AudioSource, and can
 * alternate forward and backward playback on successive clicks. Click picks the direction and
 * audio, then starts playback directly or through the delayed coroutine, which also reports the
 * end to an optional callback. Update keeps the inherited isPlaying flag in step with the
 * animations. The static isLockedAll blocks clicks on every instance.
 */
using UnityEngine;

public class ClickAndPlayAnimation : Privibex.ClickEventMobile {

	public bool HasAudio;
	public bool PlayOnce;
	public bool HasReverse;
	public bool PlaySoundOnReverse;
	public float delay = 0f;

	public Animation[] anm;

	private float _speed = 1f;

	public static bool isLockedAll = false;
	private System.Action callback_action = null;
	private bool run_callback_once = false;
	private bool _has_carrier = true;

	private void Start () {

		if (HasReverse) {
			// turn off the playing once property
			// because the animation can be played multiple(two) times
			PlayOnce = false;

		}

		foreach(Animation a in anm)
		a.wrapMode = WrapMode.Once;
	}



	// event click
	public override void Click (GameObject myGO){

		if (isLockedAll)
			return;

		// With HasReverse, _speed alternates. The first click sets speed 1 and time 0, plays
		// forward and stores -1. The next click sets speed -1 and time 1, so the clips run
		// backward from their end.
		if(HasReverse) {
			SetSpeed(_speed);

			if(_speed == 1) {
				SetTime(0);
				if(HasAudio) {
					GetComponent<AudioSource>().Play();
				}
			}
			else {
				SetTime(1);
				if(HasAudio && PlaySoundOnReverse) {
					GetComponent<AudioSource>().Play();
				}
			}

			_speed = _speed * -1;
		}
		else {
			if(HasAudio) {
				GetComponent<AudioSource>().Play();
			}
		}

		// The coroutine path is taken whenever there is a delay or a callback, because only it
		// waits for the longest clip to finish before calling back.
		if (delay != 0 || callback_action != null) {
			PlayWithDelay();
		}
		else {
			foreach(Animation anim in anm) {
				// The loop stops at the first animation already playing, so neither it nor the
				// ones after it are restarted.
				if(anim.isPlaying) {
					break;
				}
				anim.Play();
			}
		}

		if(_has_carrier)
		RemoveSignCarrier();
	}

	public void SetCallback (System.Action action, bool run_once = false) {
		callback_action = action;
		run_callback_once = run_once;
	}

	private void PlayWithDelay (System.Action action = null) {
		StartCoroutine(AnimationExtensions.PlayWithDelay(anm, delay, ExternalCallback));
	}

	public void Update () {
		base.Update();

		// Without PlayOnce the flag is recomputed every frame; with PlayOnce it stays true once
		// any animation has played.
		if (!PlayOnce)
			isPlaying = false;

		foreach(Animation a in anm) {
			if(a.isPlaying) {
				isPlaying = true;
				break;
			}
		}
	}

	/// <summary>
	/// Sets the animations's speed, [-1, 1]
	/// </summary>
	/// <param name="speed">Speed.</param>
	private void SetSpeed(float speed) {
		if(speed > 1)
			speed = 1;
		else if (speed < -1)
			speed = -1;

		foreach(Animation a in anm) {
			foreach(AnimationState s in a) {
				s.speed = speed;
			}
		}
	}

	/// <summary>
	/// set animation time, this works for reversed animations [0, 1]
	/// </summary>
	/// <param name="time">Time.</param>
	private void SetTime(float time) {
		if(time > 1)
			time = 1;
		else if (time < 0)
			time =0;

		foreach(Animation a in anm) {
			foreach(AnimationState s in a) {
				s.normalizedTime = time;
			}
		}
	}
	
	private void RemoveSignCarrier () {
		
		if (!PlayOnce) 
			return;
		
		var carrier = GetComponent<_SignCarrier>();
		if (carrier != null)
			Destroy(carrier);

		_has_carrier = false;
	}

	private void ExternalCallback() {

		if (callback_action == null)
			return;

		callback_action();
		
		if (run_callback_once) 
			callback_action = null;		
	}

}
