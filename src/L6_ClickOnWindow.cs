/*
 * Alternates direction on each click. Before calling the base Click, it sets every animation state
 * either forward from the start or backward from the end.
 */
using UnityEngine;

public class L6_ClickOnWindow : ClickAndPlayAnimation {

	bool direction = true;

	
	public override void Click (GameObject myGO){
		
	
		float speed = (direction) ? 1f : -1f;
		float time = (direction) ? 0f : 1f;
	
		foreach (Animation a in anm)
			foreach (AnimationState state in a) {
				state.speed =  speed;
				state.normalizedTime = time;
			}
		

		direction = !direction;

		base.Click(myGO);
	}
}
