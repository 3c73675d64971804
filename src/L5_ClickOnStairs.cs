/*
 * The first click goes to the base Click. Later clicks only replay the second animation in anm,
 * and only when isPlaying is false.
 */
using UnityEngine;

public class L5_ClickOnStairs : ClickAndPlayAnimation {

	bool _is_first_time = true;

	//stairs cotrolls only boy
	public override void Click (GameObject myGO) {

		if(_is_first_time) {
			base.Click(myGO);
			_is_first_time = false;
		} 
		else {

			if (isPlaying) return;
			anm[1].Play();
		}
	}
}
