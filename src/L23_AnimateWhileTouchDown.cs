/*
 * While the pointer is held on this object, plays the dr clip and audio and, each frame, destroys
 * at most one BloorMaker object within bloorDistance. On release it either stops at once or, with
 * AnimateSecond, cross-fades to move and stops collecting after that clip's length.
 */
using UnityEngine;
using System.Collections;

public class L23_AnimateWhileTouchDown : Privibex.ClickEventMobile {

	public Animation[] anm;
	public bool AnimateSecond;
	private GameObject tmpGO;
	public bool collect;
	public BloorMaker bm;
	public float bloorDistance=0.3f;
	
	public override void Down (GameObject myGO)
	{
		tmpGO = myGO;
		GetComponent<AudioSource>().Play();
		GetComponent<Animation>().CrossFade("dr");
		collect=true;
	}
	
	public override void UpWithoutCheck ()
	{
		// A release whose press did not start on this object is ignored.
		if (tmpGO != gameObject)
			return;
		
		if (AnimateSecond) {
			GetComponent<Animation>().clip=GetComponent<Animation>().GetClip("move");
			GetComponent<Animation>().CrossFade("move");
			isPlaying = true;
			StartCoroutine("stop");
		} else {
			GetComponent<AudioSource>().Stop();
			collect=false;
			tmpGO = null;
		}
	}
	
	IEnumerator stop()
	{
		yield return new WaitForSeconds(GetComponent<Animation>().clip.length);
		isPlaying = false;
		GetComponent<Animation>().clip = GetComponent<Animation>().GetClip("dr");
		GetComponent<AudioSource>().Stop();
		collect=false;
		tmpGO = null;
	}
	
	// Update is called once per frame
	void Update ()
	{
		base.Update ();
		
		if(collect)
		{
			for(int i=0;i<bm.Bloors.Count;i++)
			{
				if(Vector3.Distance(transform.position,bm.Bloors[i].transform.position)<=bloorDistance)
				{
					DestroyImmediate(bm.Bloors[i]);
					bm.Bloors.Remove(bm.Bloors[i]);
					// Only one is removed per frame, since Remove shifts the later indices.
					break;
				}
			}
		
		}
	}

}
