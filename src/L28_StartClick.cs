/*
 * On click, cross-fades to the second clip and queues the first after it, holding isPlaying true
 * for the second clip's length.
 */
using UnityEngine;
using System.Collections;

public class L28_StartClick : Privibex.ClickEventMobile {

	public AnimationClip first;
	public AnimationClip second;
	

public override void Click (GameObject myGO)
	{
		isPlaying=true;
		// second becomes the component's default clip as well.
		GetComponent<Animation>().clip=second;
GetComponent<Animation>().Stop();
		GetComponent<Animation>().CrossFade(second.name);
		
		GetComponent<Animation>().CrossFadeQueued(first.name);
	
		
		StartCoroutine("end");
	}
	
	IEnumerator end()
	{
		yield return new WaitForSeconds(second.length);
		isPlaying=false;
	}
	
	// Update is called once per frame
	void Update () {
	base.Update ();
	}
}
