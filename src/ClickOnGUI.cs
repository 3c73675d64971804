/*
 * Forwards each click to all subscribers of the static ButtonCallEvent, tagged with this object's
 * buttonID.
 */
using UnityEngine;
using Privibex;


public class ClickOnGUI : ClickEventMobile {
	
	public int buttonID;
	public delegate void ButtonCall(int id, GameObject myGO);
	public static event ButtonCall ButtonCallEvent;
	
	public override void Click(GameObject myGO){
		if(ButtonCallEvent != null) ButtonCallEvent(buttonID,myGO);
	}
	
	void Update() {
		base.Update();
	}
}
