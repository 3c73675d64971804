/*
 * The first click activates kPart1 and hides kPart11; later clicks activate kPart2, hide kPart22
 * and set isPlaying. Both particle objects start inactive and are set to autodestruct when shown.
 */
using UnityEngine;

public class MommyController : Privibex.ClickEventMobile {
	
	
	public GameObject kPart1;
	public GameObject kPart11;
	public GameObject kPart2;
	public GameObject kPart22;
	private bool isFirstDroped;
	
	
	public override void Click (GameObject myGO)
	{
		if(!isFirstDroped)
		{
			kPart1.active=true;
			kPart11.active=false;
			kPart1.GetComponent<ParticleAnimator>().autodestruct=true;
			isFirstDroped=true;
		}
		else
		{
			kPart2.active=true;
			kPart22.active=false;	
			kPart2.GetComponent<ParticleAnimator>().autodestruct=true;
			isPlaying=true;
		}
	}
	
	// Use this for initialization
	void Start () {
	kPart1.active=false;
	kPart2.active=false;
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
	}
}
