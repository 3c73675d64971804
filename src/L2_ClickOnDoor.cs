/*
 * Handles clicks on this door. With backAnim, all animation states alternate between forward from
 * the start and backward from the end, tracked by isOpened, with an open or close sound. Opening
 * also shows MomBubble and plays mommy's audio after the CB_02 clip ends. Without backAnim the
 * animations simply play forward. isPlaying mirrors whether any animation runs.
 */
using UnityEngine;
using System.Collections;

public class L2_ClickOnDoor : Privibex.ClickEventMobile {

	public Animation[] anm;
	public bool backAnim;
	private bool isOpened;
	public GameObject mommy;

	public AudioClip doorOpen;
	public AudioClip doorClose;

	public GameObject MomBubble;

	void Start(){
		MomBubble.active = false;
	}

	public override void Click(GameObject myGO)
	{
		if (myGO == gameObject)
		{
		if(backAnim==true)
		{
			if (!isOpened)
			{
				foreach (Animation a in anm)
				{

					// Iteration stops at the first animation still running, so later entries keep
					// their current motion.
					if (a != null && a.isPlaying)
						break;
					if (a != null)
					{
						foreach (AnimationState state in a)
						{
							state.speed = 1;
							state.normalizedTime = 0;
							a.Play();
							isOpened = true;
						}
					}
					else
						Debug.LogError("Animation Not Found On: " + gameObject.name);
				}
			GetComponent<AudioSource>().clip=doorOpen;
				GetComponent<AudioSource>().Play();
			StartCoroutine("playSound",anm[0]);
			}
			else
				{
					foreach (Animation a in anm)
					{
						
						if (a != null && a.isPlaying)
							break;
						if (a != null)
						{
							foreach (AnimationState state in a)
							{
								state.speed = -1;
								state.normalizedTime = 1;
								a.Play(PlayMode.StopSameLayer);
								isOpened = false;
							}
						}
						else
							Debug.LogError("Animation Not Found On: " + gameObject.name);
				
					
				}
				GetComponent<AudioSource>().clip=doorClose;
				GetComponent<AudioSource>().Play();
				}
			}
			else
			{
				foreach (Animation a in anm)
				{
				if(a.isPlaying)
					break;
				a.Play();
				}
			}
		}
	}
	IEnumerator playSound(Animation an)
	{
			yield return new WaitForSeconds(an["CB_02"].length);
		// The bubble stays 2 seconds when mommy has no clip, otherwise for that clip's length.
		float waittime=2;
		if(mommy.GetComponent<AudioSource>().clip!=null)
		{
		 mommy.GetComponent<AudioSource>().Play();
		waittime=mommy.GetComponent<AudioSource>().clip.length;
		}
			MomBubble.active=true;
			yield return new WaitForSeconds(waittime);
		MomBubble.active=false;
	}
	public void Update(){
		base.Update ();
		isPlaying = false;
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
