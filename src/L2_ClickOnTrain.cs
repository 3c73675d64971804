/*
 * Loops the train animations and, on click, toggles them between paused and running by setting
 * every state's speed to 0 or 1, whistling and playing audio on resume. While running, the first
 * animation's loop position sets the draw order of front_objects: between 10% and 50% of each loop
 * they take queues from 3000 upward, otherwise their saved queues.
 */
using UnityEngine;

/// <summary>
/// Behaviour for trains.
/// </summary>
public class L2_ClickOnTrain : Privibex.ClickEventMobile {
	
	private const float front_frame = 0.10f;
	
	private const float back_frame = 0.50f;
	
	private bool temp_z;
	
	private int[] temp_queues;
	
	public Animation[] animations;
	
	public GameObject[] front_objects;
    public GameObject wistleSound;
	
	/// <summary>
	/// Each train keeps its own state: 0 is paused, 1 is running.
	/// </summary>
	private float animation_state = 1f;
	
	void Start ()
	{
		InitQueues();
		
		foreach(Animation animation in animations)
			animation.wrapMode = WrapMode.Loop;
		
		// Playing and then pausing leaves the trains stopped; the first click resumes them.
		StartAnimation();
		
		PauseAnimation();
		
	}
	
	void Update ()
	{
	base.Update ();
		
		if(animation_state == 0)
			return;
		
		float frame = 0;
		foreach(Animation animation in animations) {
			foreach(AnimationState state in animation) {
				frame = state.normalizedTime;
				break;	
			}
			break;
		}
		
		// Only the fractional part is kept, since looping time keeps growing: 2.3 becomes 0.3,
		// inside the front window.
		frame -= Mathf.Floor(frame);
		
		bool z = (frame > front_frame && frame < back_frame);
		
		// Queues are rewritten only when the window is entered or left.
		if(z != temp_z) {
			
			if(z) {
				for(int i = 0; i < front_objects.Length; ++i) {
					front_objects[i].GetComponent<Renderer>().material.renderQueue = 3000 + i;
				}
			}
			else {
				for(int i = 0; i < front_objects.Length; ++i) {
					front_objects[i].GetComponent<Renderer>().material.renderQueue = temp_queues[i];
				}
			}
			
		}
		
		temp_z = z;
		
	}
	
	public override void Click (GameObject myGO)
	{
            PauseAnimation();		
	}
	
	private void StartAnimation ()
	{
		foreach(Animation animation in animations) {
			animation.Play();
			animation_state = 1f;
		}
	}
	
	private void PauseAnimation ()
	{
		if(animation_state == 0) {
			animation_state = 1f;
            wistleSound.GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().Play();
		foreach(Animation animation in animations) {
				foreach(AnimationState state in animation) {
					state.speed = animation_state;
				}
		}
		}
		else
		{
			animation_state = 0f;
            GetComponent<AudioSource>().Stop();
            foreach (Animation animation in animations)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = animation_state;
                }
            }
		}
		
	}
	
	private void InitQueues ()
	{
		
		if(temp_queues != null)
			return;
		
		int count = front_objects.Length;
		temp_queues = new int[count];
		
		for(int i = 0; i < front_objects.Length; ++i) {
			// Each object gets 3007 minus its index, saved for outside the window: three objects
			// get 3007, 3006 and 3005.
			temp_queues[i] = (front_objects[i].GetComponent<Renderer>().material.renderQueue = 3007 - i);
		}		
		
	}
	
}
