/*
 * Each click sets three emitters to the opposite of isActive and plays the moon animation. After
 * the clip's length it is stopped and primed to run the other way next time, and isActive flips.
 */
using UnityEngine;
using System.Collections;

public class L27_ClickSwitchOnOff : Privibex.ClickEventMobile {
	
	public GameObject moon;
	
	// particles
	public ParticleEmitter p1;
	public ParticleEmitter p2;
	public ParticleEmitter p3;
	private bool isActive=false;
	
	// Use this for initialization
	void Start () {
	p1.emit=p2.emit=p3.emit=false;
	}
	
	public override void Click (GameObject myGO)
	{
		p1.emit=p2.emit=p3.emit=!isActive;
		isPlaying=true;
		moon.GetComponent<Animation>().Play();
		StartCoroutine("TimeLock");
	}
	
	IEnumerator TimeLock()
	{
		yield return new WaitForSeconds(moon.GetComponent<Animation>().clip.length);
		isPlaying=false;
		moon.GetComponent<Animation>().Stop();
		// Turning active primes reverse playback from the end; turning inactive primes forward
		// playback from the start.
		if(!isActive)
		{
			moon.GetComponent<Animation>().SetSpeed(-1);
			moon.GetComponent<Animation>().SetNormalizedTime(1);
		}
		else
		{
			moon.GetComponent<Animation>().SetSpeed(1);
			moon.GetComponent<Animation>().SetNormalizedTime(0);
		}
		
		isActive=!isActive;
	}
}
