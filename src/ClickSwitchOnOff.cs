/*
 * Hides every listed object at start and toggles each one on every click. With HasTimeLock, a
 * click shows them all instead and sets isPlaying so clicks are ignored. The TimeLock coroutine
 * then hides them again after DeltaTime seconds and clears the flag.
 */
using UnityEngine;
using System.Collections;

public class ClickSwitchOnOff : Privibex.ClickEventMobile
{
	public GameObject[] go;
	public bool Once = false;
	public bool HasTimeLock;
	public float DeltaTime;

	// Use this for initialization
	void Start () {
		foreach (GameObject c in go) {
			c.active = false;
		}

	}	

	public override void Click (GameObject myGO) {
		
		//switch active
		foreach (GameObject c in go) {
			if(HasTimeLock) c.active = true;
			else c.active = !c.active;
		}
		
		if (HasTimeLock) {
			isPlaying = true;
			StartCoroutine("TimeLock");
		}
	}
	
	IEnumerator TimeLock () {
		yield return new WaitForSeconds(DeltaTime);
		isPlaying = false;
		
		foreach (GameObject c in go) {
			c.active = false;
		}
	}
	
}
