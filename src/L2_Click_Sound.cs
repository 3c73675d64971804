/*
 * On a click of this object with backAnim set, alternates all animation states between forward
 * from the start and backward from the end, tracked by isOpened. Without it, plays the animations
 * forward and the aud clip. isPlaying is recomputed each frame.
 */
using UnityEngine;

public class L2_Click_Sound : Privibex.ClickEventMobile {

	public Animation[] anm;
	public AudioClip aud;
	public bool backAnim;
	private bool isOpened;
	
	void Start(){
	// An AudioSource is added only when missing, and only then is aud assigned; an existing source
	// keeps its own clip.
	if(GetComponent<AudioSource>()==null)
	{
		gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().playOnAwake=false;
		if(aud!=null)
		{
			GetComponent<AudioSource>().clip=aud;
		}
	}	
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
				}
			}
			else
			{
				// Each pass stops at the first animation already playing.
				if(anm.Length!=0)
				{
					foreach (Animation a in anm)
					{
						if(a.isPlaying)
							break;
						a.Play();
					}
				}
				if(aud!=null)
				{
					GetComponent<AudioSource>().Play();
				}
			}
		}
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
