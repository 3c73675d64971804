/*
 * Along with the base click, starts every fire animation group, turns on particle emission and
 * plays the fire sound. Update then turns emission off on the first frame isPlaying reads false.
 */
using UnityEngine;

public class L8_ClickOnAnimals : ClickAndPlayAnimation {
	public GameObject FireSound;
	public L8_FireAnimations[] animations;
	public ParticleEmitter particles;
	private bool should_stop_particles;

	public override void Click (GameObject myGO) {
		base.Click(myGO);

		foreach(L8_FireAnimations fa in animations) {
			fa.start();
		}

		if (particles != null) particles.emit = true;
		should_stop_particles = true;

		FireSound.GetComponent<AudioSource>().Play();
	
	}

	public void Update() {
		base.Update();

		// The flag limits the emission shutoff to once per click rather than every idle frame.
		if (!should_stop_particles) return;

		if (!isPlaying) {
			if (particles != null) {
				particles.emit = false;
			}
			should_stop_particles = false;
		}
	}

}
