/*
 * Each click toggles the water emission and toggles this object's sound between playing and
 * stopped, then sets isPlaying.
 */
using UnityEngine;

public class L8_ClickOnBoy : ClickAndPlayAnimation {
	public ParticleEmitter water;
	
	public override void Click (GameObject myGO){
		water.emit = !water.emit;
		
		if (GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Stop();	
		} else {
			GetComponent<AudioSource>().Play();	
		}
		
		isPlaying = true;
	}
}
