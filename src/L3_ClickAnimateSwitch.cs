/*
 * A two-state switch driven by one set of animations. From inactive, a click plays every animation
 * and both sounds; Done then waits AnimationEnd seconds, freezes the animations at speed 0 and
 * marks the switch active. From active, a click resumes the animations at speed 1, and Done waits
 * out the rest of the first clip before marking it inactive. isPlaying blocks clicks during both
 * waits.
 */
using UnityEngine;
using System.Collections;

public class L3_ClickAnimateSwitch : Privibex.ClickEventMobile {
	
	public GameObject sound;
	public bool Active = false;
	public Animation[] animations;
	public float AnimationEnd=1.0f;
	
	// Update is called once per frame
	void Update () {
		//super
		base.Update();
	}

	public override void Click (GameObject myGO) {
		isPlaying = true;
			if (!Active)
			{
				foreach (Animation a in animations)
				{
					a.Play();
				}	
				
				GetComponent<AudioSource>().Play();
				sound.GetComponent<AudioSource>().Play();
				
				
			}	
			else
			{	
				PauseAnimation(1.0f);
			}
			
			// Done reads Active when it starts, so it sees the state from before this click.
			StartCoroutine("Done");
	}
	
	IEnumerator Done()
	{
		if (!Active)
		{	
		  yield return new WaitForSeconds(AnimationEnd);
			//first state
			   Active=true;			
			   isPlaying=false;
			   PauseAnimation(0.0f);
		}
		else
		{
			//last state
			   yield return new WaitForSeconds(animations[0].clip.length-AnimationEnd);
				Active=false;
				isPlaying=false;
		}
		
		
	}
	
	void PauseAnimation(float speed)
	{
		foreach (Animation a in animations)
		{
			foreach (AnimationState state in a)  {
           		state.speed = speed;
			}	
		}
		
	}
}
