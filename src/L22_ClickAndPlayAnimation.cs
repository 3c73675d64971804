/*
 * On click, starts the particle emitter, swaps propOff for propOn and plays the first animation.
 * Its callback stops the particles and restores the props. Audio plays if HasAudio is set.
 */
using UnityEngine;

public class L22_ClickAndPlayAnimation : Privibex.ClickEventMobile {

	public Animation[] anm;
	
	public bool HasAudio;
	public bool PlayOnce;
	
	public GameObject parts;
    public GameObject propOn;
	public GameObject propOff;
	
	
	// Use this for initialization
	void Start () {
		// Particles start off, and propOff shows until the first click.
		parts.GetComponent<ParticleEmitter>().emit=false;
		
		if(propOff!=null)
			propOff.active=true;
        if (propOn != null)
            propOn.active = false;
	}
	
	public override void Click (GameObject myGO) {
		parts.GetComponent<ParticleEmitter>().emit=true;
		if(propOff!=null)
			propOff.active=false;
        if (propOn != null)
            propOn.active = true;
		StartCoroutine(anm[0].PlayWithCallBack(()=>{
			parts.GetComponent<ParticleEmitter>().emit=false;
			if(propOff!=null)
				propOff.active=true;
		 	if (propOn != null)
                            propOn.active=false;
			
		},1f));
	
		if(HasAudio)
		{
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	public void Update () {
	                        	base.Update ();
		
        // Without PlayOnce, isPlaying is recomputed every frame from the animations; with
        // PlayOnce, once true it is never cleared here.
        if (!PlayOnce)
            isPlaying = false;
        else
        {
            if (isPlaying) return;
        }
		foreach (Animation a in anm)
		{
			if(a.isPlaying)
			{
				isPlaying=true;
				break;
			}
		}
        
	}
}
