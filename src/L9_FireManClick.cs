/*
 * Hides every object in parts at start and toggles each one's active state on every click.
 */
using UnityEngine;

public class L9_FireManClick : Privibex.ClickEventMobile
{
	public GameObject[] parts;
	
	// Use this for initialization
	void Start () {
		foreach (GameObject go in parts) {
			go.active = false;
		}
	}
	
	public override void Click (GameObject myGO) {
		
		//switch active
		foreach (GameObject go in parts) {
			go.active = !go.active;
		}
	}
}
