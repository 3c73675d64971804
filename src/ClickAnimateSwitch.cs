/*
 * Toggles a group of looping animations between running and frozen on each click by setting every
 * state's speed to 1 or 0. When HasAudio is set, it starts or stops the AudioSource at the same
 * time. Start plays everything, then freezes it at once unless StartAnimated is set.
 */
using UnityEngine;

public class ClickAnimateSwitch : Privibex.ClickEventMobile {

	/// <summary>
	/// Each switch keeps its own play/pause state.
	/// </summary>
	private float animation_state = 1;
	private int[] temp_queues;

	public bool HasAudio;
	public bool StartAnimated;

	public Animation[] animations;

	void Start() {
		foreach(Animation a in animations)
		a.wrapMode = WrapMode.Loop;

		start_animation();
		if (!StartAnimated) {
			pause_animation();
		}
	}

	void Update() {
		base.Update();	
	}

	// event click
	public override void Click (GameObject myGO){
		pause_animation();
	}

	private void start_animation() {
		foreach(Animation i in animations) {
			i.Play();

			animation_state = 1;
		}
	}

	private void pause_animation() {

		// Resuming plays the audio from its start, because pausing stops the AudioSource rather
		// than pausing it.
		if(animation_state == 0) {
			animation_state = 1;
			foreach(Animation i in animations) {
				foreach(AnimationState j in i) {
					j.speed = animation_state;
				}
			}

			if(HasAudio) {
				GetComponent<AudioSource>().Play();
			}
		}
		else {
			animation_state = 0;
			foreach(Animation i in animations) {
				foreach(AnimationState j in i) {
					j.speed = animation_state;
				}
			}

			if(HasAudio) {
				GetComponent<AudioSource>().Stop();
			}
		}
	}
}
