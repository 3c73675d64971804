/*
 * Each click moves two animations through three states: first plays forward; then second plays
 * forward while first reverses; then second reverses, back to state 0.
 */
using UnityEngine;
using System.Collections;

public class DayLightSwitch : Privibex.ClickEventMobile {
	
	
	public Animation first;
	public Animation second;
	private int state=0;
	
	
	public override void Click (GameObject myGO)
	{
		isPlaying=true;
		StartCoroutine("stop");
		switch(state)
		{
		case 0:
			first.SetSpeed(1);
			first.Play();
			state=1;
		break;
		case 1:
			second.SetSpeed(1);
			first.SetSpeed(-1);
			first.SetNormalizedTime(1);
			second.Play();
			first.Play();
			state=2;
		break;
		case 2:
			second.SetSpeed(-1);
			second.SetNormalizedTime(1);
			second.Play();
			state=0;
		break;
		}
	}
	
	
	IEnumerator stop()
	{
		// isPlaying clears after the first clip's length, whatever state ran.
		yield return new WaitForSeconds(first.clip.length);
		isPlaying=false;
	}
	
	void Update()
	{
		base.Update();
	}
}
