/*
 * Quits the application when the clicked object is this one.
 */
using UnityEngine;
using Privibex;

public class TerminateApp : ClickEventMobile {
	public override void Click(GameObject myGO){
		if(myGO == gameObject)Application.Quit();	
	}
	
	void Update() {
		base.Update();
	}
}
